/// <summary>触发页签选中/取消选中的指针事件 (ZUITableTitle)</summary>
public enum ButtonTrigger
{
	/// <summary>
	/// Raised when press and release both happen over the same element.
	/// </summary>
	PointerClick,
	PointerEnter,
	PointerExit,
	PointerDown,
	PointerUp,
}
