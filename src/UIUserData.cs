/*
 * Holds one unserialized integer per GameObject, starting at -1.
 */
using UnityEngine;

public class UIUserData : MonoBehaviour {
    [System.NonSerialized]
    public int UserDataInt = -1;
}
