/*
 * Binds a small hint panel to a GameObject: an action label, tip text and an optional icon.
 * DoStart activates the panel, and updateData fills it in and returns the view for chaining.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
//确认提示文本
public class SureHintView: ComponentEx {
    //共用组件命名
	public Text ui_sureText;
	public Text ui_tipText;
	public Image ui_tipImage;

	public SureHintView() { }

	//组件 构造函数
	public void DoStart(GameObject go) {
		this.AutoSetGoProperty<SureHintView>(this, go);
		go.SetActive(true);
	}
    /// <summary>
    /// 更新确认提示文本
    /// </summary>
    /// <param name="sureStr">按钮名称</param>
    /// <param name="tipStr">提示文本</param>
    /// <param name="tipImageName">小图片名称</param>
    /// <param name="isShow">是否显示小图片</param>
    public SureHintView updateData(string sureStr, string tipStr, string tipImageName = "chuzheng_jinshi", bool isShow = true) {
		this.ui_sureText.text = sureStr;
		this.ui_tipText.text = tipStr;
        // The sprite is loaded even when isShow is false and the icon stays hidden.
        SingletonTemplate<Res>.Singleton.SetImageSprite(this.ui_tipImage, tipImageName);
        this.isShowTipImage(isShow);
        return this;
	}

	public SureHintView isShowTipImage(bool isShow) {
		// SetActive is called only when the state actually changes.
		if(isShow != this.ui_tipImage.gameObject.activeSelf)
			this.ui_tipImage.gameObject.SetActive(isShow);
		return this;
	}
}
