/*
 * A DataSet row keyed by Id, holding a bundle name, sound bundle names, and two sets of float Y
 * offset, Y rotation and scale values from columns 3 to 5 and 6 to 8. ToString prints the Id and
 * BundleName, and there is no post-parse step.
 */
using UnityEngine;

public class ModelClientData : DataSet
{
    public ModelClientData() { }
    [Parse(0, true)]
    public int Id { get; private set; }
    [Parse(1)]
    public string BundleName { get; private set; }
    [Parse(2)]
    public string WeaponSoundBundle { get; private set; }
    [Parse(2)]
    public string VOSoundBundle { get; private set; }
    [Parse(3)]
    public float YOffset { get; private set; }
    [Parse(4)]
    public float YRotation { get; private set; }
    [Parse(5)]
    public float Scale { get; private set; }
    [Parse(6)]
    public float YOffset02 { get; private set; }
    [Parse(7)]
    public float YRotation02 { get; private set; }
    [Parse(8)]
    public float Scale02 { get; private set; }


    public override string ToString()
    {
        return "Id: " + Id.ToString() + " Name " + BundleName;
    }
}
