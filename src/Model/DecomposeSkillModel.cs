/*
 * Gives the decompose screen the selected hero and the skill that hero can yield. An id of zero or
 * less, or a hero whose list entry has no makeSkill, leaves skillMode null.
 */
using Data;
using Data.Beans;
using Message;

public class DecomposeSkillModel
{
	public long heroId;

    public SkillModel skillMode;

	public void setModel(long heroId = -1)
    {
        this.heroId = heroId;
        skillMode = null;

		if (heroId > 0)
		{
			t_herolistBean herolistBean = BeanFactory.getHerolistBean(SingletonEx<DataMgr>.instance.getHero(heroId).cId);
			if (herolistBean != null && herolistBean.makeSkill > 0)
			{
                skillMode = new SkillModel(herolistBean.makeSkill, -1);
			}
		}
		else
		{
            skillMode = null;
		}
    }
}
