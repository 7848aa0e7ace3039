/*
 * Serializable record pairing a string key with a type and a Unity object reference.
 */
using UnityEngine;

[System.Serializable()]
public class RefDataPair
{
    public string key;

    public System.Type type;

    public Object value;
}
