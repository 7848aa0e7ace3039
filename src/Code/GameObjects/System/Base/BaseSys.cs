/// <summary>战斗子系统基类: 每帧 Update, 结束 Destory</summary>
public class BaseSys
{
    public virtual void Update()
    {
    }

    public virtual void Destory()
    {
    }
}
