/*
 * Holds recruit settings: isAutoFJ starts false, autoLev starts at 1, and infoDic starts empty and
 * maps long keys to RecruitInfo.
 */
using System.Collections.Generic;
using Message;

public class RecruitHeroInfoModel
{
    public bool isAutoFJ;
    public int autoLev;
    public Dictionary<long, RecruitInfo> infoDic;

    public RecruitHeroInfoModel()
    {
        isAutoFJ = false;
        autoLev = 1;
        this.infoDic = new Dictionary<long, RecruitInfo>();
    }
}
