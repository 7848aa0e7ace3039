/// <summary>
/// Builds EffectData objects from t_battle_effectBean configs fetched through BeanFactory, by id or
/// by name. GetEffectByBean returns null for a missing bean, and otherwise a fresh EffectData on
/// each call. That object is filled by init, which copies the bean's fields and scales its time and
/// size values.
/// </summary>
public class EffectDataList
{
    public EffectDataList()
    {
    }

    public static EffectData GetEffectByID(int id)
    {
        return GetEffectByBean(BeanFactory.getEffectBean(id));
    }

    public static EffectData GetEffectByID(string eftName)
    {
        return GetEffectByBean(BeanFactory.getEffectBean(eftName));
    }

    public static EffectData GetEffectByBean(Data.Beans.t_battle_effectBean bean)
    {
        // Nothing is cached: two calls with the same id give two separate EffectData instances.
        EffectData e = null;
        if (bean != null)
        {
            e = new EffectData();
            e.init(bean);
        }
        return e;
    }
}

public class EffectData
{
    public int id;
    /**名称 */
    public string name;
    /**挂点,1父节点，0自身节点 */
    public int hangType;
    /**飞行时的表现手法 0直线前进 1自位置1m开外生成跟随*/
    public int handleType;
    /**存在时间,0或-1一直存在,秒 */
    public double liveTime;
    /**创建后命中的动作时间,秒 */
    public float skillShowTime;
    /**碰撞是否删除,0删除，1不删除 */
    public int isdelete;
    /**hitType 命中类型: 1瞬时无飞行物 2瞬时带飞行物 3子弹型：飞行+命中特效 */
    public int hitType;
    /**hitEftId 命中特效：1/飞行物，2/命中后特效 */
    public int hitEftId;
    /**flyAction 飞行动作 0无动作 1向前飞行*/
    public int flyAction;
    /**飞行速度 米/秒*/
    public double flySpeed;
    /**刚生成时 x轴 方向缩放量 */
    public double scalex;
    /**刚生成时 y轴 方向缩放量 */
    public double scaley;
    /**刚生成时 z轴 方向缩放量 */
    public double scalez;

    /// <summary>
    /// The bean last passed to init, stored even when it is null.
    /// </summary>
    private Data.Beans.t_battle_effectBean config;

    /// <summary>
    /// Both overloads resolve a bean through BeanFactory and delegate to init(bean), so an unknown
    /// id or name ends in the null-config path.
    /// </summary>
    public void init(int cId)
    {
        init(BeanFactory.getEffectBean(cId));
    }
    public void init(string eftName)
    {
        init(BeanFactory.getEffectBean(eftName));
    }
    /// <summary>
    /// A null config leaves every public field at its prior value, so reusing an instance with a
    /// bad id keeps the old data.
    /// </summary>
    public void init(Data.Beans.t_battle_effectBean config)
    {
        this.config = config;
        if (null != config)
        {
            id = config.t_id;
            name = config.name;
            if (name.Equals("eft_missile_hit"))
            {

            }
            hangType = config.hangType;
            handleType = config.handleType;
            //存在时间0表示一直存在 
            liveTime = (double)(config.liveTime / 1000.0d);
            // Times are divided by 1000: a config value of 1500 becomes 1.5, and 0 stays 0.
            skillShowTime = (float)((float)config.skillShowTime / 1000f); ;
            isdelete = config.isdelete;
            hitType = config.hitType;
            flyAction = config.flyAction;
            flySpeed = config.flySpeed;
            // Scales are divided by 100, so a config value of 150 gives a factor of 1.5 and 100
            // gives 1.
            scalex = config.scalex / 100f;
            scaley = config.scaley / 100f;
            scalez = config.scalez / 100f;
            hitEftId = config.hitEft;
        }
    }

}
