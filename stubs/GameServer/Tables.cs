// Stand-in for the game's servers: reads the same shipped data tables as the client (tab-separated,
// row 0 the column names, rows 1-2 more header rows), by column name.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

public class Table
{
    private readonly Dictionary<string, int> m_Cols = new Dictionary<string, int>();
    public readonly List<string[]> Rows = new List<string[]>();

    public Table(string[] lines)
    {
        string[] names = lines[0].Split('\t');
        for (int i = 0; i < names.Length; ++i) m_Cols.TryAdd(names[i].Trim(), i);
        foreach (string line in lines.Skip(3))
        {
            if (line.Trim().Length > 0) Rows.Add(line.TrimEnd('\r').Split('\t'));
        }
    }

    public string Get(string[] row, string col)
    {
        int i = m_Cols[col];
        return i < row.Length ? row[i] : string.Empty;
    }

    public int Int(string[] row, string col)
    {
        int v;
        return int.TryParse(Get(row, col), out v) ? v : 0;
    }

    public float Float(string[] row, string col)
    {
        float v;
        return float.TryParse(Get(row, col), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out v) ? v : 0;
    }

    public string[] Find(int id)
    {
        return Rows.FirstOrDefault(r => r[0] == id.ToString());
    }

    public string[] Find(string col, int value)
    {
        return Rows.FirstOrDefault(r => Int(r, col) == value);
    }

    // "id+n|id+n" cells
    public static List<KeyValuePair<int, int>> Pairs(string cell)
    {
        List<KeyValuePair<int, int>> list = new List<KeyValuePair<int, int>>();
        foreach (string item in cell.Split('|', StringSplitOptions.RemoveEmptyEntries))
        {
            string[] p = item.Split('+');
            if (p.Length == 2) list.Add(new KeyValuePair<int, int>(int.Parse(p[0]), int.Parse(p[1])));
        }
        return list;
    }
}

public static class Tables
{
    public static string Folder;
    private static readonly Dictionary<string, Table> s_Tables = new Dictionary<string, Table>();

    public static Table Get(string name)
    {
        lock (s_Tables)
        {
            Table t;
            if (!s_Tables.TryGetValue(name, out t))
            {
                t = new Table(File.ReadAllLines(Path.Combine(Folder, name + ".txt")));
                s_Tables[name] = t;
            }
            return t;
        }
    }

    // _config.txt: key=value lines
    public static int Config(string key)
    {
        foreach (string line in File.ReadAllLines(Path.Combine(Folder, "_config.txt")))
        {
            string[] kv = line.Split('=', 2);
            if (kv.Length == 2 && kv[0].Trim() == key) return int.Parse(kv[1].Trim());
        }
        return 0;
    }

    // the oldest client version the server accepts: the shipped version.txt
    public static bool VersionAccepted(string version)
    {
        Version have, need;
        return Version.TryParse((version ?? string.Empty).Trim(), out have)
            && Version.TryParse(File.ReadAllText(Path.Combine(Folder, "version.txt")).Trim(), out need)
            && have >= need;
    }
}
