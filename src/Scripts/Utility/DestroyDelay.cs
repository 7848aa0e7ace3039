using UnityEngine;

public class DestroyDelay : MonoBehaviour {
	/// <summary>
	/// Seconds after Awake before the whole GameObject is destroyed.
	/// </summary>
	public float delay = 1.5f;
	// Use this for initialization
	void Awake () {
	
		Destroy (gameObject, delay);						//get rid of particle - if it doesn't do this it will just keep on going through the levels

	}
}
