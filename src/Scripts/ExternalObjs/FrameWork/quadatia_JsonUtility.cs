/*
 * Parses a JSON array by wrapping it as the array field of an object, because Unity's JsonUtility
 * cannot parse a top-level array.
 */
using System;
using UnityEngine;

public class JsonUtilityEx
{
    [Serializable]
    private class Wrapper<T>
    {
	    public T[] array;
    }

	public static T[] getJsonArray<T>(string json) {
		string newJson = "{ \"array\": " + json + "}";
		Wrapper<T> wrapper = UnityEngine.JsonUtility.FromJson<Wrapper<T>>(newJson);
		return wrapper.array;
	}
}
