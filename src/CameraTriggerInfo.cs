/*
 * Stores one public integer index, 3 by default, set per object.
 */
using UnityEngine;

public class CameraTriggerInfo : MonoBehaviour {
    public int index=3;
}
