/// <summary>
/// 武将图鉴数据: bagId 为打开图鉴的招募包 (RecruitInfo.UId)
/// </summary>
public class HeroTujianModel
{
	public long bagId;
}

//武将图鉴控制器 (招募界面打开 Scene_HeroTujian 前设置 Model.bagId)
public class HeroTujianCtr : Controller<HeroTujianCtr>
{
	private HeroTujianModel _model;
	public HeroTujianModel Model
	{
		get
		{
			if (_model == null)
			{
				_model = new HeroTujianModel();
			}
			return _model;
		}
		set { _model = value; }
	}
}
