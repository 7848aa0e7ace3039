using Message;

/// <summary>
/// 从聊天里打开的分享战报: 战报与分享它的聊天消息
/// </summary>
public class BattleInfoViewModel
{
	public WarReport battleReport;
	public ChatItemData userData;
}

/// <summary>
/// 分享战报详情界面 (Scene_BattleReportInfo) 的控制器, ChatCtr 放入数据后打开界面
/// </summary>
public class BattleInfoViewCtr : Controller<BattleInfoViewCtr>
{
	private BattleInfoViewModel _model;

	public BattleInfoViewModel Model
	{
		get
		{
			if (_model == null)
				_model = new BattleInfoViewModel();
			return _model;
		}
		set { _model = value; }
	}
}
