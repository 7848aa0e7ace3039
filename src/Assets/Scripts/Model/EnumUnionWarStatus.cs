/// <summary>
/// 联盟战状态 (UserModel.unionWarStatus, 由 UnionWarNotice 更新): 没有战争时为 invalid (= None)
/// </summary>
public enum EnumUnionWarStatus
{
    invalid = 0,
    None = 0,
    declaring = 1,  //宣战中
    combating = 2,  //战争中
}
