/*
 * Holds which tab, hero or skill, the hero card screen opens on.
 */
using UnityEngine;
using UnityEngine.UI;

//武将卡牌txt数据类
public class HeroCardModel
{
    public HeroCardShowTypeEnum showType = HeroCardShowTypeEnum.heroView;
}
