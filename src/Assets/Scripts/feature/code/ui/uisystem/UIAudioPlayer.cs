/*
 * Plays the named sound through AudioManager whenever the object is clicked; with an empty name it
 * logs an error and plays nothing.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class UIAudioPlayer : MonoBehaviour, IPointerClickHandler
{
    public string audioName;

    public void OnPointerClick(PointerEventData eventData)
    {
        if (audioName == string.Empty)
        {
            Logger.err("UI audio has not wrote but used !");
            return;
        }
        SingletonBehaviour<AudioManager>.Singleton.play(audioName, false, null, null);
    }
}
