/*
 * Holds a battle id and a list of wave ids that starts empty and is filled by the caller; ToString
 * shows only the id.
 */
using System.Collections.Generic;

public class BattleData
{
    public BattleData(int _id)
    {
        Id = _id;
        Waves = new List<int>();
    }

    public int Id { get; private set; }

    public List<int> Waves { get; private set; }

    public override string ToString()
    {
        return "Id: " + Id.ToString();
    }
}
