/*
 * Opens the buy-energy scene by pushing it onto the scene stack as a normal scene, and sends a
 * bare decree purchase request to the server; the model class holds nothing.
 */
using Message;

using UnityEngine;
using DG.Tweening;
public class BuyEnergyCtr:Controller<BuyEnergyCtr>
{
    public BuyEnergyView view;
	public override void initService()
	{
		base.initService();
	}

	public void openBuyEnergyView()
	{
		Singleton<SceneManagerEx>.instance.PushScene(StrFixedScene.Scene_BuyEnergy,typeof(SceneNormal));
	}

	public void reqBuyDecree()
	{
		ReqBuyDecree _sender = new ReqBuyDecree ();
		this.sendMessage (_sender);
	}
}

public class BuyEnergyModel
{
	public BuyEnergyModel()
	{
	}
}
