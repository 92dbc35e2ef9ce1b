/*
 * At `Awake`, gathers this object's direct children and hands them to Unity static batching, with
 * this object as the batch root; with no children it does nothing.
 */
using UnityEngine;

[AddComponentMenu("Mesh/Combine Children")]
public class CombineChildren : MonoBehaviour
{
    void Awake()
    {
        int num_children = transform.childCount;
        if (num_children > 0)
        {
            GameObject[] children = new GameObject[num_children];
            for (int i = 0; i < num_children; i++)
            {
                children[i] = transform.GetChild(i).gameObject;
            }
            StaticBatchingUtility.Combine(children, gameObject);
        }
    }
}
