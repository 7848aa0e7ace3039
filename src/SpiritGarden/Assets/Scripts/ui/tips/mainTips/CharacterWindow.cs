/*
 * Character attribute window that adds nothing beyond its base window's behaviour.
 */
using UnityEngine;

// 查看角色属性界面
internal class CharacterWindow : BaseWindow
{
    public CharacterWindow(string name) : base(name)
    {
    }

    protected override void unloadRes()
    {
        base.unloadRes();
    }
}
