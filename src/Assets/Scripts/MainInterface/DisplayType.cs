/// <summary>行军路线上部队模型的显示方式: 不显示 / 全部 / 只显示一个 ...</summary>
public enum DisplayType
{
    none,
    all,
    one,
    two,
    three,
}
