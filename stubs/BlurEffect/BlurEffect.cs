// Stand-in for Unity's Standard Assets BlurEffect image effect: a camera component that is switched on and off and draws nothing.
using UnityEngine;

public class BlurEffect : MonoBehaviour
{
}
