using UnityEngine;

/// <summary>
/// Player settings: the value saved in PlayerPrefs, else the default from _config.txt (key=value), else 0.
/// </summary>
public class GameConfig
{
    public const string KEY_MusicOnOff = "MusicOnOff";
    public const string KEY_SoundOnOff = "SoundOnOff";

    public static int GetConfigInt(string key)
    {
        if (PlayerPrefs.HasKey(key))
        {
            return PlayerPrefs.GetInt(key);
        }
        foreach (string line in ResourceManager.LoadText("_config"))
        {
            string[] keyValue = line.Split('=');
            if (keyValue.Length == 2 && keyValue[0] == key)
            {
                return int.Parse(keyValue[1]);
            }
        }
        return 0;
    }
}
