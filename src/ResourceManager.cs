using System;
using UnityEngine;

/// <summary>
/// Loads the game's assets. Text tables are the text assets Resources/&lt;name&gt;.txt, one row a line.
/// </summary>
public partial class ResourceManager
{
    /// <summary>
    /// For callers that do not need the checksum, which is dropped.
    /// </summary>
    public static string[] LoadText(string name)
    {
        int version = 0;
        return LoadText(name, ref version);
    }

    /// <param name="version">the CRC32 of the text</param>
    public static string[] LoadText(string name, ref int version)
    {
        TextAsset textAsset = Resources.Load(name) as TextAsset;
        // A missing asset logs, yields an empty array and sets version to 0, so callers can loop
        // over the result without a null check.
        if (textAsset == null)
        {
            Debug.LogError("ResourceManager.LoadText: no text asset " + name);
            version = 0;
            return new string[0];
        }
        // Taken over the whole text before splitting, so line endings and blank lines change the
        // version.
        version = CRC(textAsset.text);
        // Splitting on both '\r' and '\n' and dropping empty entries means CRLF files and blank
        // lines never give empty rows.
        return textAsset.text.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
    }

    /// <summary>
    /// Reflected CRC-32 (polynomial 0xEDB88320, start and final XOR all ones) over the UTF-8 bytes,
    /// returned as a signed int. Equal text always gives an equal version.
    /// </summary>
    private static int CRC(string text)
    {
        uint crc = 0xFFFFFFFF;
        foreach (byte b in System.Text.Encoding.UTF8.GetBytes(text))
        {
            crc ^= b;
            for (int k = 0; k < 8; k++)
            {
                crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
            }
        }
        return (int)~crc;
    }
}
