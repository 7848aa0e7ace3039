/// <summary>
/// Fills one hero slot of the troop detail list. It binds the slot's UI and labels the position
/// from the zero-based index (0 to 2; any other value shows "error"). It then draws the hero with a
/// TroopHeroInfoComponent in detail mode, so the card shows status and tag and is never greyed.
/// </summary>
public class TroopItemDetailInfoSquadItem : ComponentEx {

	public UnityEngine.Transform ui_HeroItem = null;
	public UnityEngine.UI.Text ui_weizhiText = null;
	
	public c_HeroData squadData = null;
	public int index = 0;

	public void  DoStart(UnityEngine.GameObject go, int index, c_HeroData squadData) {
		this.AutoSetGoProperty(this, go);
		
		this.squadData = squadData;
		this.index = index;

		setWeizhiText(index);
		
		TroopHeroInfoComponent component = new TroopHeroInfoComponent();
		component.DoStart(ui_HeroItem.gameObject,squadData,TroopHeroInfoComponent.TroopHeroInfoType.detail);
	}

	public void setWeizhiText(int index)
	{
		switch(index)
		{
		case 0:
			ui_weizhiText.text = BeanFactory.getLanguageContent(10015);
			break;
		case 1:
			ui_weizhiText.text = BeanFactory.getLanguageContent(10016);
			break;
		case 2:
			ui_weizhiText.text = BeanFactory.getLanguageContent(10017);
			break;
		default:
			ui_weizhiText.text = "error";
			break;
		}		
	}		
}
