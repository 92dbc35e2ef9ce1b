/*
 * Holds a model's bundle name, animation group names, size and five animation entries parsed from
 * one text row. Each entry pairs a length with its key-frame list.
 */
using System.Collections.Generic;
using System.Globalization;
using System;

public class ModelData : BaseData
{
    public ModelData() { }

    public ModelData(string[] itemInfoList)
        : base()
    {
        ParseData(itemInfoList);
    }

    public int Id { get; private set; }

    public string BundleName { get; private set; }
    public string WeaponSoundBundle { get; private set; }
    public string VOSoundBundle { get; private set; }

    public float YOffset { get; private set; }
    public float YRotation { get; private set; }
    public float Scale { get; private set; }

    public float YOffset02 { get; private set; }
    public float YRotation02 { get; private set; }
    public float Scale02 { get; private set; }

    public string PersonalGroup { get; private set; }
    public string PublicGroup { get; private set; }

    public float ModelSize { get; private set; }

    public List<AnimationData> AnimData { get; private set; }

    /// <summary>
    /// Reads columns 0 to 14, so the row needs at least 15 entries. The offset, rotation, scale and
    /// sound bundle properties are not assigned here and keep their defaults.
    /// </summary>
    public override void ParseData(string[] itemInfoList)
    {
        Id = int.Parse(itemInfoList[0]);
        BundleName = itemInfoList[1];

        PersonalGroup = itemInfoList[2];
        PublicGroup = itemInfoList[3];

        ModelSize = float.Parse(itemInfoList[4], CultureInfo.InvariantCulture);

        AnimData = new List<AnimationData>();
        // Animation i takes its length from column 5 + 2i and its key frames from column 6 + 2i;
        // for example, i = 2 reads columns 9 and 10.
        for (int i = 0; i < 5; ++i)
        {
            AnimData.Add(new AnimationData(int.Parse(itemInfoList[5 + i * 2]), itemInfoList[6 + i * 2]));
        }

        _id = Id;
    }

    public override string ToString()
    {
        return "Id: " + Id.ToString() + " Name " + BundleName;
    }
}

public class AnimationData
{
    public AnimationData(int length, string keys)
    {
        Length = length;

        KeyFrames = new List<int>();

        // An empty string gives an empty KeyFrames list. Otherwise "3+7+12" gives [3, 7, 12], and
        // an empty part such as the one in "3++7" makes int.Parse throw.
        if (keys == string.Empty)
            return;

        string[] tmpKeys = keys.Split('+');

        foreach (string subKey in tmpKeys)
            KeyFrames.Add(int.Parse(subKey));
    }

    public int Length { get; private set; }

    public List<int> KeyFrames { get; private set; }
}
