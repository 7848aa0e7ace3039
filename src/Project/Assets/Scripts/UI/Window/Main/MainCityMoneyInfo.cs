/*
 * Shows the character's gold and diamond counts and opens the store from the add buttons. Start
 * subscribes to event 101030 and also calls the handler once, so the texts are filled before any
 * event arrives. OnDestroy removes that same subscription.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 主城货币信息显示
/// </summary>
public class MainCityMoneyInfo : BaseBehaviour
{
    /// <summary>
    /// 金币
    /// </summary>
    public Text TxtCoin;

    /// <summary>
    /// 钻石
    /// </summary>
    public Text TxtCrystal;

	// Use this for initialization
	void Start ()
    {
        SingletonTemplate<GlobalED>.Singleton.ED.addListener(101030, onPlayerPropertyChange);
        onPlayerPropertyChange();
	}

    private void onPlayerPropertyChange(BaseEvent evt = null)
    {
        TxtCoin.text = SingletonTemplate<CharacterService>.Singleton.mGold.ToString();
        TxtCrystal.text = SingletonTemplate<CharacterService>.Singleton.mDiamond.ToString();
    }

    void OnDestroy()
    {
        SingletonTemplate<GlobalED>.Singleton.ED.removeListener(101030, onPlayerPropertyChange);
    }
	public void OnAddCoin()
	{
        GameStoreCaller.openStore(null, 2);
	}

    public void OnAddCrystal()
    {
        GameStoreCaller.openStore(null, 0);
    }
}
