/*
 * Marker attributes for field binding. Every one derives from BindPathAttribute, whose only state
 * is Path. A null Path means lookup by field name, otherwise the path is used. So the constructors
 * differ only in the path they pass, and they drop their other arguments.
 */
using System;

/// <summary>
/// 字段绑定标记: 绑定器(AutoSetGoProperty)按字段名或给出的路径在界面节点里查找
/// 无路径时按字段名去掉前缀 "ui_" 查找同名子节点; 有路径时按 Transform.Find(路径) 查找 (可以 "./" 开头)
/// </summary>
public abstract class BindPathAttribute : Attribute
{
	/// <summary>
	/// Null for the attributes that bind by field name.
	/// </summary>
	public readonly string Path;

	protected BindPathAttribute(string path)
	{
		Path = path;
	}
}

/// <summary>按字段名自动赋值</summary>
[AttributeUsage(AttributeTargets.Field)]
public class AutoAssignAttribute : BindPathAttribute
{
	public AutoAssignAttribute() : base(null)
	{
	}
}

public enum AutoSetType
{
	Node,	// 按字段名查找节点
}

/// <summary>[AutoSet(AutoSetType.Node)] 按字段名, [AutoSet("a/b/c")] 按路径</summary>
[AttributeUsage(AttributeTargets.Field)]
public class AutoSetAttribute : BindPathAttribute
{
	/// <summary>
	/// The type argument is not kept, so this behaves the same as AutoAssign.
	/// </summary>
	public AutoSetAttribute(AutoSetType type) : base(null)
	{
	}

	public AutoSetAttribute(string path) : base(path)
	{
	}
}

/// <summary>[AutoBind("a/b")] 按路径 (其余参数不影响绑定)</summary>
[AttributeUsage(AttributeTargets.Field)]
public class AutoBindAttribute : BindPathAttribute
{
	public enum InitState
	{
		Init,
		NotInit,
	}

	public AutoBindAttribute(string path) : base(path)
	{
	}

	public AutoBindAttribute(string path, InitState state, bool active) : base(path)
	{
	}
}

/// <summary>[UI_Widget("a/b", false)] 按路径</summary>
[AttributeUsage(AttributeTargets.Field)]
public class UI_WidgetAttribute : BindPathAttribute
{
	/// <summary>
	/// optional is not stored, so nothing reading Path can see it.
	/// </summary>
	public UI_WidgetAttribute(string path, bool optional) : base(path)
	{
	}
}

/// <summary>[AutoSetGoProperty] 按字段名绑定</summary>
[AttributeUsage(AttributeTargets.Field)]
public class AutoSetGoPropertyAttribute : BindPathAttribute
{
	public AutoSetGoPropertyAttribute() : base(null)
	{
	}
}
