/*
 * Once loaded, hands the shared report from BattleInfoViewCtr's model, with the sharing message's
 * user id and name, to a new BattleReportInfoComponent in the middle panel. The back button pops
 * this scene and reopens the chat view.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 分享战报详情界面 (Scene_BattleReportInfo): BattleInfoViewCtr.Model 的战报, 以分享者的视角; 关闭后回到聊天
/// </summary>
public class BattleInfoView : UIView<BattleInfoView>
{
	public Button ui_BackButton;
	public Transform ui_MiddleReportInfoPanel;

	protected override void OnLoadCompleted()
	{
		base.OnLoadCompleted();
		AutoSetGoProperty(this);
		RootObject.SetActive(true);
		// The model must already be filled, because model.userData is read without a null check.
		BattleInfoViewModel model = SingletonEx<BattleInfoViewCtr>.instance.Model;
		new BattleReportInfoComponent().DoStart(ui_MiddleReportInfoPanel.gameObject, model.battleReport, model.userData.userId, model.userData.userName);
	}

	protected override void AddListener()
	{
		base.AddListener();
		ui_BackButton.onClick.AddListener(onBackClick);
	}

	private void onBackClick()
	{
		Singleton<SceneManagerEx>.instance.PopScene();
		SingletonEx<ChatCtr>.instance.openChatView();
	}
}
