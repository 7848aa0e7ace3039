/*
 * Serves game tuning numbers from a static table of DiscreteData records, each an id with an int
 * array. Most getters look up one fixed id through GetDiscreteDataByID and pass the record to
 * CheckData. They return element 0 when the record is usable, or a hardcoded fallback otherwise.
 * The quality getters instead pick an element by the ItemQualityEnum value and fall back per
 * quality when the array is too short. discretelist has to be assigned before the first lookup,
 * since the scan reads its Count; two getters return constants without touching it.
 */
using System.Collections.Generic;
using UnityEngine;

public class DiscreteData
{
    /// <summary>
    /// The key GetDiscreteDataByID compares against the fixed id hardcoded in each getter.
    /// </summary>
    public int id;
    /// <summary>
    /// Values stored under the key. Most getters read only index 0, the quality getters read
    /// indexes 0 to 3, and GetSeriesCheckin copies the whole array.
    /// </summary>
    public int[] data;
}


public class DiscreteDataList
{
    public static List<DiscreteData> discretelist;
    /// <summary>
    /// These two are plain constants held here rather than read from discretelist, so editing the
    /// table does not change them.
    /// </summary>
    public static float SkillCommonCD = 1f;//CD原来为0.2 
    public static float AISplitSkillCD = 2.5f;
    /// <summary>
    /// Linear scan that returns the first record whose id matches, so with duplicate ids the
    /// earlier entry wins. A miss logs an error and returns null. Callers hand that null to
    /// CheckData, which logs again and makes them use their fallback.
    /// </summary>
    public static DiscreteData GetDiscreteDataByID(int id)
    {
        for (int i = 0; i < discretelist.Count;i++ )
        {
            if (discretelist[i].id == id)
            {
                return discretelist[i];
            }
        }
        UnityEngine.Debug.LogError("can not get DisreteData by ID:" + id);
        return null;
    }
    /// <summary>
    /// 背包容量上限
    /// </summary>
    /// <returns></returns>
    public static int GetBackPackCapacityLimit()
    {
        // Example: a record 1002 with data {300} gives 300. A missing record, a null array or an
        // empty array each give 200.
        DiscreteData data = GetDiscreteDataByID(1002);
        if (!CheckData(data)) return 200;

        return data.data[0];
    }
    /// <summary>
    /// 聊天限制次数
    /// </summary>
    /// <returns></returns>
    public static int GetChatLimitCount()
    {
        // Chat count and chat time read separate records, 1061 and 1060, with fallbacks 20 and 60.
        DiscreteData data = GetDiscreteDataByID(1061);
        if (!CheckData(data)) return 20;

        return data.data[0];
    }
    /// <summary>
    /// 聊天时间限制
    /// </summary>
    /// <returns></returns>
    public static int GetChatLimitTime()
    {
        DiscreteData data = GetDiscreteDataByID(1060);
        if (!CheckData(data)) return 60;
        return data.data[0];
    }
    /// <summary>
    /// 普通副本挑战次数上线
    /// </summary>
    /// <returns></returns>
    public static int GetNormalGateChanllenge()
    {
        // The normal and elite challenge and sweep getters use four distinct ids: 1049, 1048, 1050
        // and 1051. Their fallbacks are 20 and 5 for normal and 3 and 3 for elite.
        DiscreteData data = GetDiscreteDataByID(1049);
        if (!CheckData(data)) return 20;
        return data.data[0];
    }
    /// <summary>
    /// 扫荡普通门票数量
    /// </summary>
    /// <returns></returns>
    public static int GetNormalGateSweepCount()
    {
        DiscreteData data = GetDiscreteDataByID(1048);
        if (!CheckData(data)) return 5;
        return data.data[0];
    }
    /// <summary>
    /// 扫荡精英门票数量
    /// </summary>
    /// <returns></returns>
    public static int GetEliteGateSweepCount()
    {
        DiscreteData data = GetDiscreteDataByID(1050);
        if (!CheckData(data)) return 3;
        return data.data[0];
    }
    /// <summary>
    /// 精英门票上限 
    /// </summary>
    /// <returns></returns>
    public static int GetEliteGateChanllenge()
    {
        DiscreteData data = GetDiscreteDataByID(1051);
        if (!CheckData(data)) return 3;
        return data.data[0];
    }
    /// <summary>
    /// 额外强化消耗物品需要临界值
    /// </summary>
    /// <returns></returns>
    public static int GetObtainStoneID()
    {
        // Returns whatever id 1039 holds. Its fallback 690102 sits next to the 690101 fallback
        // that GetStrengthenStoneID uses for id 1038.
        DiscreteData data = GetDiscreteDataByID(1039);
        if (!CheckData(data)) return 690102;
        return data.data[0];
    }
    /// <summary>
    /// 强化公式（a*b+c）*d 废弃
    /// </summary>
    /// <returns></returns>
    public static int GetStrengthenFA()
    {
        // The strengthen factors A, B and C read ids 1019, 1020 and 1021 in that order.
        DiscreteData data = GetDiscreteDataByID(1019);
        if (!CheckData(data)) return 100;
        return data.data[0];
    }
    /// 强化公式（a*b+c）*d 废弃
    /// </summary>
    /// <returns></returns>
    public static int GetStrengthenFB()
    {
        DiscreteData data = GetDiscreteDataByID(1020);
        // The fallback is written as 100*10000, so a missing or empty record yields 1000000.
        if (!CheckData(data)) return 100*10000;
        return data.data[0];
    }
    /// 强化公式（a*b+c）*d 废弃
    /// </summary>
    /// <returns></returns>
    public static int GetStrengthenFCByQuality(int quality)
    {
        // The record is fetched once before the switch, so even an unknown quality triggers the
        // lookup and its error log on a miss. Normal reads index 0 without a length test because
        // CheckData has already ensured at least one element; Blue, Purple and Orange need 2, 3
        // and 4 elements. Example: Purple with data {1000, 1100} has length 2, so 1300 is
        // returned.
        DiscreteData data = GetDiscreteDataByID(1021);
        switch ((ItemQualityEnum)quality) {
            case ItemQualityEnum.Normal:
                if (!CheckData(data)) return 1000;
                return data.data[0];
            case ItemQualityEnum.Blue:
                if (!CheckData(data)) return 1000;
                if (data.data.Length < 2) return 1000;
                return data.data[1];
            case ItemQualityEnum.Purple:
                if (!CheckData(data)) return 1300;
                if (data.data.Length < 3) return 1300;
                return data.data[2];
            case ItemQualityEnum.Orange:
                if (!CheckData(data)) return 1500;
                if (data.data.Length < 4) return 1500;
                return data.data[3];
            // Any quality outside the four handled cases logs and returns the Normal fallback
            // 1000.
            default:
                UnityEngine.Debug.LogError("can not get discredata by quality:" + quality);
                return 1000;
        }
    }
    /// <summary>
    /// The fight-force factors use consecutive ids 1022 to 1028, with fallbacks 15, 13, 11, 10, 10,
    /// 10 and 5 in method order.
    /// </summary>
    public static int GetFightForceFHP() {
        DiscreteData data = GetDiscreteDataByID(1022);
        if (!CheckData(data)) return 15;
        return data.data[0];
    }
    public static int GetFightForceFAtt() {
        DiscreteData data = GetDiscreteDataByID(1023);
        if (!CheckData(data)) return 13;
        return data.data[0];
    }
    public static int GetFightForceFDef() {
        DiscreteData data = GetDiscreteDataByID(1024);
        if (!CheckData(data)) return 11;
        return data.data[0];
    }
    public static int GetFightForceFCrit() {
        DiscreteData data = GetDiscreteDataByID(1025);
        if (!CheckData(data)) return 10;
        return data.data[0];
    }
    public static int GetFightForceFCritInjure() {
        DiscreteData data = GetDiscreteDataByID(1026);
        if (!CheckData(data)) return 10;
        return data.data[0];
    }
    public static int GetFightForceFDefCrit() {
        DiscreteData data = GetDiscreteDataByID(1027);
        if (!CheckData(data)) return 10;
        return data.data[0];
    }
    public static int GetFightForceFHPR() {
        DiscreteData data = GetDiscreteDataByID(1028);
        if (!CheckData(data)) return 5;
        return data.data[0];
    }
    /// <summary>
    /// 强化每次都消耗的東西
    /// </summary>
    /// <returns></returns>
    public static int GetStrengthenFCion()
    {
        // Per-attempt cost under id 1033, fallback 100. GetObtainFCoin below uses a different id,
        // 1035, with the same fallback.
        DiscreteData data = GetDiscreteDataByID(1033);
        if (!CheckData(data)) return 100;
        return data.data[0];
    }
    /// <summary>
    /// 额外强化每次都消耗的材料数量
    /// </summary>
    /// <returns></returns>
    public static int GetStrengthenFStone()
    {
        // Ids 1040 and 1038 give the stone count and stone id. GetObtainFStone uses id 1036 with
        // the same fallback of 1.
        DiscreteData data = GetDiscreteDataByID(1040);
        if (!CheckData(data)) return 1;
        return data.data[0];
    }
    /// <summary>
    /// 获取额外强化的ID
    /// </summary>
    /// <returns></returns>
    public static int GetStrengthenStoneID()
    {
        DiscreteData data = GetDiscreteDataByID(1038);
        if (!CheckData(data)) return 690101;
        return data.data[0];
    }
    /// <summary>
    /// 获取消耗
    /// </summary>
    /// <returns></returns>
    public static int GetObtainFCoin()
    {
        DiscreteData data = GetDiscreteDataByID(1035);
        if (!CheckData(data)) return 100;
        return data.data[0];
    }
    /// <summary>
    /// 获取材料
    /// </summary>
    /// <returns></returns>
    public static int GetObtainFStone()
    {
        DiscreteData data = GetDiscreteDataByID(1036);
        if (!CheckData(data)) return 1;
        return data.data[0];
    }
    /// <summary>
    /// 祭祀技能消耗材料
    /// </summary>
    public static int GetSkillFPrayCoin()
    {
        // The pray coin and gem costs sit on ids 1042 and 1043, with fallbacks 1000 and 20. The
        // upgrade cost below uses id 1047.
        DiscreteData data = GetDiscreteDataByID(1042);
        if (!CheckData(data)) return 1000;
        return data.data[0];
    }
    /// <summary>
    /// 祭祀技能，消耗材料
    /// </summary>
    /// <returns></returns>
    public static int GetSkillFPrayGem()
    {
        DiscreteData data = GetDiscreteDataByID(1043);
        if (!CheckData(data)) return 20;
        return data.data[0];
    }
    /// <summary>
    /// 技能升级消耗
    /// </summary>
    /// <returns></returns>
    public static int GetSkillFUpgradeExp()
    {
        DiscreteData data = GetDiscreteDataByID(1047);
        if (!CheckData(data)) return 1000;
        return data.data[0];
    }

    /// <summary>
    /// 获取体力上限
    /// </summary>
    /// <returns></returns>
    public static int GetPlayerSpCeiling()
    {
        // Reads id 1012 and shares the fallback 200 with the backpack limit, but the two records
        // are independent.
        DiscreteData data = GetDiscreteDataByID(1012);
        if (!CheckData(data)) return 200;
        return data.data[0];
    }
    /// <summary>
    /// 获取强化货币消耗数值：1；2;4;6;8 颜色倍数
    /// </summary>
    /// <param name="quality"></param>
    /// <returns></returns>
    public static int GetStrengthenFCoinQualityByQuality(int quality) {
        // Same layout as GetStrengthenFCByQuality but on id 1034, with fallbacks 1, 2, 3 and 4 for
        // Normal through Orange; an unknown quality logs and returns 1. Example: Orange with data
        // {1, 2, 4} has fewer than 4 elements, so 4 is returned.
        DiscreteData data = GetDiscreteDataByID(1034);
        switch ((ItemQualityEnum)quality) {
            case ItemQualityEnum.Normal:
                if (!CheckData(data)) return 1;
                return data.data[0];
            case ItemQualityEnum.Blue:
                if (!CheckData(data)) return 2;
                if (data.data.Length < 2) return 2;
                return data.data[1];
            case ItemQualityEnum.Purple:
                if (!CheckData(data)) return 3;
                if (data.data.Length < 3) return 3;
                return data.data[2];
            case ItemQualityEnum.Orange:
                if (!CheckData(data)) return 4;
                if (data.data.Length < 4) return 4;
                return data.data[3];
            default:
                UnityEngine.Debug.LogError("can not get discredata by quality:" + quality);
                return 1;
        }
    }
    /// <summary>
    /// 额外强化材料增加的数值：1,2,3,4,5 颜色倍数
    /// </summary>
    /// <param name="quality"></param>
    /// <returns></returns>
    public static int GetStrengthenFStoneQualityByQuality(int quality)
    {
        // Same logic as the coin version above but reads id 1041, so the two tables can hold
        // different values even though their fallbacks match.
        DiscreteData data = GetDiscreteDataByID(1041);
        switch ((ItemQualityEnum)quality) {
            case ItemQualityEnum.Normal:
                if (!CheckData(data)) return 1;
                return data.data[0];
            case ItemQualityEnum.Blue:
                if (!CheckData(data)) return 2;
                if (data.data.Length < 2) return 2;
                return data.data[1];
            case ItemQualityEnum.Purple:
                if (!CheckData(data)) return 3;
                if (data.data.Length < 3) return 3;
                return data.data[2];
            case ItemQualityEnum.Orange:
                if (!CheckData(data)) return 4;
                if (data.data.Length < 4) return 4;
                return data.data[3];
            default:
                UnityEngine.Debug.LogError("can not get discredata by quality:" + quality);
                return 1;
        }

    }
    /// <summary>
    /// 获取好友上限
    /// </summary>
    /// <returns></returns>
    public static int GetFriendLimitCount()
    {
        DiscreteData data = GetDiscreteDataByID(1062);
        if (!CheckData(data)) return 20;

        return data.data[0];
    }
    /// <summary>
    /// 获取通天塔副本ID
    /// </summary>
    /// <returns></returns>
    public static int GetEndlessGateID()
    {
        // Gate-id fallbacks follow a 9xx999 pattern: 901999 here, 902999 and 903999 below, and
        // 904999 and 905999 returned as constants.
        DiscreteData data = GetDiscreteDataByID(1067);
        if (!CheckData(data)) return 901999;

        return data.data[0];
    }
    /// <summary>
    /// 获取完美膜拜消耗
    /// </summary>
    /// <returns></returns>
    public static int GetMutilWorshipGem()
    {
        // Worship values use ids 1073 to 1076: single reward 1073, multi reward 1074, single cost
        // 1075, multi cost 1076.
        DiscreteData data = GetDiscreteDataByID(1076);
        if (!CheckData(data)) return 190;

        return data.data[0];
    }
    /// <summary>
    /// 获取普通禁军消耗
    /// </summary>
    /// <returns></returns>
    public static int GetOnceWorshipGem()
    {
        DiscreteData data = GetDiscreteDataByID(1075);
        if (!CheckData(data)) return 20;

        return data.data[0];
    }
    /// <summary>
    /// 获取单词膜拜奖励
    /// </summary>
    /// <returns></returns>
    public static int GetOnceWorshipCoin()
    {
        DiscreteData data = GetDiscreteDataByID(1073);
        if (!CheckData(data)) return 9500;

        return data.data[0];
    }
    /// <summary>
    /// 获取多次膜拜奖励
    /// </summary>
    /// <returns></returns>
    public static int GetMutilWorshipCoin()
    {
        DiscreteData data = GetDiscreteDataByID(1074);
        if (!CheckData(data)) return 10000;

        return data.data[0];
    }
    /// <summary>
    /// 获取(1000名以上)精英关卡
    /// </summary>
    /// <returns></returns>
    public static int GetFirstBattleGateID()
    {
        DiscreteData data = GetDiscreteDataByID(1068);
        if (!CheckData(data)) return 902999;

        return data.data[0];
    }
    public static int GetPVPBattleGateID()
    {
        DiscreteData data = GetDiscreteDataByID(1066);
        if (!CheckData(data)) return 903999;

        return data.data[0];
    }
    /// <summary>
    /// This method and GetFaimilyTDGateID never consult discretelist, so their gate ids can change
    /// only in code.
    /// </summary>
    public static int GetPVP3BattleGateID() {
        return 904999;
    }
    /// <summary>
    /// 获取家族副本ID
    /// </summary>
    /// <returns></returns>
    public static int GetFaimilyTDGateID() {
        return 905999;
    }

    /// <summary>
    /// 获取竞技场消耗体力
    /// </summary>
    /// <returns></returns>
    public static int GetPVPBattleSpCosume()
    {
        // Reads id 1069, the same record and fallback as GetLocalBattleSpCosume, so the two costs
        // always match.
        DiscreteData data = GetDiscreteDataByID(1069);
        if (!CheckData(data)) return 20;

        return data.data[0];
    }
    /// <summary>
    /// 通天塔挑战消耗体力
    /// </summary>
    /// <returns></returns>
    public static int GetEndlessBattleSpCosume()
    {
        // The endless-tower cost has its own id, 1070, and so can differ from the arena cost.
        DiscreteData data = GetDiscreteDataByID(1070);
        if (!CheckData(data)) return 20;

        return data.data[0];
    }
    /// <summary>
    /// 本地竞技场消耗
    /// </summary>
    /// <returns></returns>
    public static int GetLocalBattleSpCosume()
    {
        DiscreteData data = GetDiscreteDataByID(1069);
        if (!CheckData(data)) return 20;

        return data.data[0];
    }
    /// <summary>
    /// 获取7连签到
    /// </summary>
    /// <returns></returns>
    public static List<int> GetSeriesCheckin() {
        // Returns a new list on each call. An unusable record yields an empty list rather than a
        // fallback value. Otherwise every element of the array is copied, so callers can edit the
        // list without touching the table.
        List<int> idlist = new List<int>();
        DiscreteData data = GetDiscreteDataByID(1072);
        if (!CheckData(data)) return idlist;
        idlist.AddRange(data.data);
        return idlist;
    }
    /// <summary>
    /// 检查数据
    /// </summary>
    /// <param name="data"></param>
    /// <returns></returns>
    private static bool CheckData(DiscreteData data)
    {
        // Rejects a record in three logged cases: missing record, null array, empty array. Passing
        // guarantees data.data[0] exists, which every getter relies on before reading index 0.
        if (data == null)
        {
            UnityEngine.Debug.LogError("data is null");
            return false;
        }
        if (data.data == null)
        {
            UnityEngine.Debug.LogError("discrete data is null ");
            return false;
        }
        if (data.data.Length == 0)
        {
            UnityEngine.Debug.LogError("discrete data length is 0 ");
            return false;
        }
        return true;
    }
}
