/*
 * Builds random names from three pools of parts read from tab-separated rows. It joins one random
 * part from each pool using the format text that StringLoc.Loc returns for "UI_RandomName1".
 */
using System.Collections.Generic;
using UnityEngine;

public class RandomNameData
{
    private List<string> firstA = new List<string>();
    private List<string> firstB = new List<string>();
    private List<string> firstC = new List<string>();

    public RandomNameData()
    {
    }

    public RandomNameData(string[] itemRowsList)
    {
        // Rows 0 to 2 are skipped, as in DataDict.ParseData. Rows with fewer than four cells are
        // logged and skipped, and blank cells are not added to their pool.
        for (int r = 3; r < itemRowsList.Length; ++r)
        {
            string[] itemList = itemRowsList[r].Split(new[] { '\t' });
            if (itemList.Length < 4)
            {
                LogManager.Log_Warn("The source data seems to have an inconsistent number of columns: " + itemList.Length);
            }
            else
            {
                if (itemList[1].Trim().Length > 0)
                {
                    firstA.Add(itemList[1]);
                }

                if (itemList[2].Trim().Length > 0)
                {
                    firstB.Add(itemList[2]);
                }

                if (itemList[3].Trim().Length > 0)
                {
                    firstC.Add(itemList[3]);
                }
            }
        }
        Debug.Log("A:" + firstA.Count + " B" + firstB.Count + " C" + firstC.Count);
    }

    public string RandomNewName()
    {
        string result = string.Empty;
        try
        {
            // Each index is Random.value times the pool's Count, truncated to int. If any pool is
            // empty the lookup throws, and the catch leaves the result as an empty string.
            int a = (int)(Random.value * firstA.Count);
            int b = (int)(Random.value * firstB.Count);
            int c = (int)(Random.value * firstC.Count);

            result = string.Format(StringLoc.Loc("UI_RandomName1"), firstA[a], firstB[b], firstC[c]);
        }
        catch (System.Exception)
        {
        }
        return result;
    }
}
