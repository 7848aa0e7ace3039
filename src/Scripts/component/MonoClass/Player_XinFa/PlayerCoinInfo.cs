/*
 * Shows three currency amounts from CharacterService, refreshed on event 101030, and two buttons
 * that open the store on tab 0 or tab 2. The listener added in Start is removed in OnDestroy.
 */
using UnityEngine;
using UnityEngine.UI;
using Message;

public class PlayerCoinInfo
	: BaseWindowBehavior
{
	public Text TxtGouyu;
	public Button BtnGouyu;
	public Text TxtJinbi; 
	public Button BtnJinbi;
	public Text TxtXueShi;
	// Use this for initialization

	private void Start()
	{
		refresh();
		GlobalED.Singleton.ED.addListener(101030, refresh);
		BtnGouyu.onClick.RemoveAllListeners();
		BtnGouyu.onClick.AddListener(onGouyu);
		BtnJinbi.onClick.RemoveAllListeners();
		BtnJinbi.onClick.AddListener(onJinbi);
	}

	/// <summary>
	/// Each text is checked for null, so a prefab may leave out any of the three.
	/// </summary>
	private void refresh(BaseEvent evt = null)
	{
		if (TxtGouyu != null)
		{
			TxtGouyu.text = CharacterService.Singleton.mDiamond.ToString();
		}
		if (TxtJinbi != null)
		{
			TxtJinbi.text = CharacterService.Singleton.mGold.ToString();
		}
		if (TxtXueShi != null)
		{
			TxtXueShi.text = CharacterService.Singleton.mJingshi.ToString();
		}
	}

	private void onGouyu()
	{
		GameStoreCaller.openStore(null, 0);
	}

	private void onJinbi()
	{
		GameStoreCaller.openStore(null, 2);
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		// Removing the listener stops the event from refreshing texts on a destroyed view.
		GlobalED.Singleton.ED.removeListener(101030, refresh);
	}

	public void onHelp()
	{

	}
}
