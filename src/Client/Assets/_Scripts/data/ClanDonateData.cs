/// <summary>
/// 幫會捐贈配置表
/// </summary>
public  class ClanDonateData:DataSet
{
    public ClanDonateData(){
    }
    [Parse(0, true)]
    public int ID { get; private set; } 

    /// <summary>
    /// Columns 1 and 2 give the donation's required id and its count.
    /// </summary>
    [Parse(1)]
    public int DonateNeedID { get; private set; }

    [Parse(2)]
    public int DonateNeedCount { get; private set; }

    [Parse(3)]
    public int GuildExpAdd { get; private set; }

    [Parse(4)]
    public int GuildCoinAdd { get; private set; }

    [Parse(5)]
    public int GuildControAdd { get; private set; }

    /// <summary>
    /// Columns 6 and 7 give the reward id and its count.
    /// </summary>
    [Parse(6)]
    public int Reward { get; private set; }

    [Parse(7)]
    public int RewardCount { get; private set; }

    /// <summary>
    /// Formats as Id: followed by ID, for example Id: 5.
    /// </summary>
    public override string ToString()
    {
        return "Id: " + ID.ToString();
    }
}
