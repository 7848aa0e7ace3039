/// <summary>通用弹窗标题 (PopUpView.setTitle 转成语言表 id)</summary>
public enum EnumPopupTitleType
{
	tip,
	sure,
	pay,
}
