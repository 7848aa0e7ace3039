using UnityEngine;

public class ZUISound : MonoBehaviour {
	public AudioClip Snd = null;	// audio clip to play
	public float Volume = 1f;  // playback volume
	public Vector3 Position = new Vector3();   // world position

	public void Play() {
		// An AudioSource must be attached for anything to play. PlayClipAtPoint itself spawns a
		// temporary source at Position.
		if (GetComponent<AudioSource>() != null) {
			AudioSource.PlayClipAtPoint(Snd, Position, Volume);
		}
	}
}
