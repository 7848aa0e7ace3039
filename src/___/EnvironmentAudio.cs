/*
 * Plays the named clip at this object's position every intervalTime seconds, starting one second
 * after Start.
 */
using UnityEngine;

public class EnvironmentAudio : MonoBehaviour {
    public string audioName;
    public int intervalTime;
    void Start () {
        InvokeRepeating("play", 1, intervalTime);
    }
    private void play() {
        AudioManager.Singleton.play(audioName, transform:transform);
    }
}
