/*
 * Each click while enabled calls PlayUIMusicById(soundId), which itself does nothing when the
 * sound-effect switch is off.
 */
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>点击时播放界面音效 (AudioManager 的界面音效 id; 组件禁用时不播放)</summary>
public class ZUIButtonSound : MonoBehaviour, IPointerClickHandler
{
	public int soundId = 1;

	public void OnPointerClick(PointerEventData eventData)
	{
		if (enabled)
		{
			SingletonBehaviour<AudioManager>.Singleton.PlayUIMusicById(soundId);
		}
	}
}
