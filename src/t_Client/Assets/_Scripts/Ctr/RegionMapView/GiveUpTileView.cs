/*
 * Asks for confirmation before giving up a map tile and, on OK, sends the request for the stored
 * coordinate. giveUpTile picks a language string by element type and opens a two-button popup
 * through CommonCtr. The body is either plain text or a cloned SureHintView showing the
 * coordinate. OkGiveUp closes the popup and calls ReqGiveUpTile, and some element types open
 * nothing at all.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// 弃地确认界面
/// </summary>
public class GiveUpTileView: ComponentEx {

	private Vector2 coord;

	public GiveUpTileView() { }

	//组件 构造函数
	public void DoStart(GameObject go) {
		this.AutoSetGoProperty<GiveUpTileView>(this, go);
		go.gameObject.SetActive(false);
	}
	/// <summary>
	/// 弃地 
	/// </summary>
	/// <param name="type">类型</param>
	/// <param name="coord">坐标</param>
	public void giveUpTile(EnumMapElementType type, Vector2 coord) {
		// Stored for OkGiveUp, which runs later from the popup. A second call before confirming
		// replaces it.
		this.coord = coord;
		string titleStr = BeanFactory.getLanguageContent(10066);//确认标题
		string tipStr = string.Empty;
		// Language template 30024 is filled with coord.x and coord.y.
		string coordStr = string.Format(BeanFactory.getLanguageContent(30024), coord.x, coord.y);

		switch(type) {
			case EnumMapElementType.res://城市地块
				tipStr = BeanFactory.getLanguageContent(30025);
				GameObject goText1 = this.CreateHintConentViwe(coordStr, tipStr);
				// These tile types get a composite body, and the popup receives the clone's
				// Transform.
				SingletonEx<CommonCtr>.instance.ShowThirdView<Transform>(titleStr,goText1.transform , PopupType.DoubleBtn,null,this.OkGiveUp);
				break;
			// TaiKongYaoSai and YueQianZhan open no popup, but the coordinate is still stored.
			case EnumMapElementType.TaiKongYaoSai://太空要塞
				break;
			case EnumMapElementType.BingZhan://哨卡
				tipStr = BeanFactory.getLanguageContent(30026);
				GameObject goText2 = this.CreateHintConentViwe(coordStr, tipStr);
				SingletonEx<CommonCtr>.instance.ShowThirdView<Transform>(titleStr, goText2.transform, PopupType.DoubleBtn, null, this.OkGiveUp);
				break;
			case EnumMapElementType.ShaoSuo://烧毁光柱
				tipStr = BeanFactory.getLanguageContent(30027);
				SingletonEx<CommonCtr>.instance.ShowThirdView(titleStr, tipStr, PopupType.DoubleBtn, null, this.OkGiveUp);
				break;
			case EnumMapElementType.BaoLei:
				tipStr = BeanFactory.getLanguageContent(30028);
				SingletonEx<CommonCtr>.instance.ShowThirdView(titleStr, tipStr, PopupType.DoubleBtn, null, this.OkGiveUp);
				break;
			case EnumMapElementType.YueQianZhan://月球军事基地
				break;
		}
	}

	public void OkGiveUp() {
		SingletonEx<CommonCtr>.instance.hidePopUpView();
		SingletonEx<RegionMapviewCtr>.instance.ReqGiveUpTile(false, coord);
	}

	public GameObject CreateHintConentViwe(string sureStr, string tipStr) {
		// Clones this view's own GameObject, which DoStart left inactive. SureHintView.DoStart
		// then activates the clone. The clone has no parent, so if a PopUpView later releases it,
		// resetCustomView destroys it rather than returning it.
		GameObject go =  GameObject.Instantiate(this.gameObject);
		SureHintView hv = new SureHintView();
		hv.DoStart(go);
		hv.updateData(sureStr, tipStr);
		return go;
	}
}
