using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Serializable so Unity's serializer can fill it. The list sits in a field because JsonUtility
/// cannot read a bare top-level array.
/// </summary>
[System.Serializable]
public class SkillBaseDataTL {
    public List<SkillBaseData> tl;
}
/// <summary>
/// Unity serialization matches field names to the data keys, including the spelling of damgeType,
/// so renaming a field stops it from loading.
/// </summary>
[System.Serializable]
public class SkillBaseData
{
        public int id;
        public string name;
        public int quality;
        public int isDefault;
        public int showtype;
        public int preSkillID;
        public string icon;
        /*技能类型：1施法，2瞬发，3蓄力*/
        public int type;
        /*1消蓝2消气*/
        public int costType;
        /*
        releaseTpye值:0.始终用软件判断英雄释放动作和动作时间 
        spriteList：动作队列/behaviorTime：动作耗时 //原idle需要5/0,原走：10;原跑：0；
                          ====》经过一下判断：字符串type相同（转换小写包括后缀）即为该动作表现 
        100=跑 101攻击1 102攻击2 103攻击3 104施法开始 105施法结束 106死（已弃用） 107受击 108蓄力 109眩晕
        110.hurryOut.sdg走到指定点坐标后切换状态跑=》移动速度4
        1xx=》idle动作 10,=》走 

        1:用SpriteConfig-》BehaviorQueue-》action-》orderType时间（剩余c） 
        20xx xx动作：t_spriteConfig-》behaviorQueue-》action-》orderType时间（剩余c）

        2剩余c  3循环0 次数x          
                */
        public int releaseType;
        /*
                    damageType:伤害类型：1,物伤 2,法伤 3,不减仇恨的无伤害，4加仇恨的无伤害型 
                    */
        public int damgeType;
        public int invincible;

        public int releaseEftid;
        /*飞行期间特效*/
        public int flyEftid;
        /*命中特效*/
        public int hitEftid;
        /*播放技能动作相对应配置t_spriteConfig里面的孩子节点orderType 
        animState = action.ordertype;"eft_idle_run";*/
        public int animState;
        public string desc;
        /*funType:10:普攻连击数 20召唤0 50无限连击 
        funtypeVal:表示该种方法所对应的参数*/
        public int funtype;
        public string funtypeval;
}
