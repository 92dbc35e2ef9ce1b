/*
 * Holds an editable list of integer ids on a game object.
 */
using UnityEngine;
using System.Collections.Generic;

public class ExtendIDs : MonoBehaviour {

    public List<int> Ids;
}
