/*
 * A MonoBehaviour with only an empty constructor and no state.
 */
using UnityEngine;

[System.Serializable]
public class kySoundEnum : MonoBehaviour
{
    public kySoundEnum()
    {
    }
}
