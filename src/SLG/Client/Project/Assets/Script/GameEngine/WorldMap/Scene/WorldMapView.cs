using UnityEngine;
using UnityEngine.UI;
public class WorldMapView : UIView<WorldMapView>
{
	//////////////////////////////////////////////////////
	//Define The FengMian.prefab UI autobind variables.//
	//DO NOT CHANGE THE FOLLOWING.Unless you know what you are doing.//
	//////////////////////////////////////////////////////


	public Button ui_ButtonEnterGame;

	//////////////////////////////////////////////////////
	//END//
	//////////////////////////////////////////////////////

	public WorldMapView()
	{

	}

	protected override void OnLoadCompleted()
	{
		base.OnLoadCompleted();
		// Binds the ui_ fields from the prefab. This must run before ui_ButtonEnterGame is used
		// below.
		AutoSetGoProperty(this);
        // Registers this view on the controller singleton so other code can reach it.
        SingletonEx<WorldMapCtr>.instance.view = this;

        Debug.LogError("....................");
		RootObject.SetActive(true);
        ui_ButtonEnterGame.onClick.AddListener(onEnterBattle);
	}
    private void onEnterBattle()
    {

    }

}
