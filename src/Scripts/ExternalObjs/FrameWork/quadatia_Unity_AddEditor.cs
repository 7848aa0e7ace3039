/*
 * Carries a member name and a dirty flag on a field for an editor property drawer to read.
 */
using UnityEngine;

//可以让编辑器面板显示出私有变量
public class SetPropertyAttribute : PropertyAttribute {
	public SetPropertyAttribute(string name) {
		Name = name;
	}

	public string Name { get; private set; } // 需要设置的变量名
	public bool IsDirty { get; set; }//变量名是否已编辑但未在脚本赋值
}
