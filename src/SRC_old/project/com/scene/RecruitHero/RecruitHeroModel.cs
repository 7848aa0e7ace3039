/*
 * Data types for the recruit screen. FjLevModel describes one break option;
 * RecruitHeroModel.getlevDataById builds it from a BreakHeroMode value using the language, icon
 * and config tables. ZhaomuHeroMode wraps a hero shown in a recruit result. It refers to the hero
 * by instance id, or by config id when the hero was broken down. BreakHeroMode lists eight break
 * options paid in gold or diamond.
 */
using Data.Beans;
using Message;

public class FjLevModel
{
    /// <summary>
    /// Filled only by getlevDataById. levId holds the BreakHeroMode value as an int.
    /// </summary>
    public int levId;
    public string levName;
    public string imageName;
    public EnumPayType moneyType;
    public int rankId;
    public int moneyNum;
}

public class ZhaomuHeroMode
{
    /// <summary>
    /// Set to 0 when the entry was created from a config id.
    /// </summary>
    public long heroId;
    public c_HeroData cHeroData;
    public bool isFJ;

    /// <summary>
    /// A long argument builds the entry from a hero instance id. An int argument picks the other
    /// constructor, so the argument's type decides which path runs.
    /// </summary>
    public ZhaomuHeroMode(long heroId)
    {
        this.heroId = heroId;
        cHeroData = new c_HeroData();
        cHeroData.initUId(heroId);
        isFJ = false;
    }

    /// <summary>
    /// Config-id path: there is no instance id, and the entry is marked as broken down.
    /// </summary>
    public ZhaomuHeroMode(int herpCid)
    {
        heroId = 0;
        cHeroData = new c_HeroData();
        cHeroData.initCId(herpCid);
        isFJ = true;
    }

    /// <summary>
    /// Resets an existing entry the same way the int constructor builds one, replacing cHeroData
    /// with a new object.
    /// </summary>
    public void setHeroFjinfo(int herpCid)
    {
        heroId = 0;
        cHeroData = new c_HeroData();
        cHeroData.initCId(herpCid);
        isFJ = true;
    }
}

public class RecruitHeroModel
{
    public enum RecruitTypeEnum
    {
        once=0, // 单抽
        /// <summary>
        /// Takes the value 1 implicitly.
        /// </summary>
        mult    // 多抽
    }

    /// <summary>
    /// Builds a new FjLevModel on every call. Gold modes use icon row 6 and take their cost from
    /// config row 104. Diamond modes use icon row 7 and row 105. The three non-auto tiers set
    /// rankId 3, 2 and 1. An id outside the enum falls to default and returns an empty model with
    /// levId 0 and null strings.
    /// </summary>
    public static  FjLevModel  getlevDataById (int levId)
    {
        FjLevModel newModel = new FjLevModel();

        switch (levId)
        {
            case ((int)BreakHeroMode.gaojifenjie):
                newModel.levId = (int)BreakHeroMode.gaojifenjie;
                newModel.levName = BeanFactory.getLanguageContent(20254);
                newModel.imageName = BeanFactory.getIconNameBeanById(6).pic;
                newModel.moneyType = EnumPayType.gold;
                newModel.rankId = 3;
                newModel.moneyNum = BeanFactory.getAnythingBean(104).value;
                break;

            case ((int)BreakHeroMode.zhongjifenjie):
                newModel.levId = (int)BreakHeroMode.zhongjifenjie;
                newModel.levName = BeanFactory.getLanguageContent(20255);
                newModel.imageName = BeanFactory.getIconNameBeanById(6).pic;
                newModel.moneyType = EnumPayType.gold;
                newModel.rankId = 2;
                newModel.moneyNum = BeanFactory.getAnythingBean(104).value;
                break;

            case ((int)BreakHeroMode.chujifenjie):
                newModel.levId = (int)BreakHeroMode.chujifenjie;
                newModel.levName = BeanFactory.getLanguageContent(20256);
                newModel.imageName = BeanFactory.getIconNameBeanById(6).pic;
                newModel.moneyType = EnumPayType.gold;
                newModel.rankId = 1;
                newModel.moneyNum = BeanFactory.getAnythingBean(104).value;
                break;

            case ((int)BreakHeroMode.diamondgaojifenjie):
                newModel.levId = (int)BreakHeroMode.diamondgaojifenjie;
                newModel.levName = BeanFactory.getLanguageContent(20254);
                newModel.imageName = BeanFactory.getIconNameBeanById(7).pic;
                newModel.moneyType = EnumPayType.diamond;
                newModel.rankId = 3;
                newModel.moneyNum = BeanFactory.getAnythingBean(105).value;
                break;

            case ((int)BreakHeroMode.diamondzhongjifenjie):
                newModel.levId = (int)BreakHeroMode.diamondzhongjifenjie;
                newModel.levName = BeanFactory.getLanguageContent(20255);
                newModel.imageName = BeanFactory.getIconNameBeanById(7).pic;
                newModel.moneyType = EnumPayType.diamond;
                newModel.rankId = 2;
                newModel.moneyNum = BeanFactory.getAnythingBean(105).value;

                break;

            case ((int)BreakHeroMode.diamondchujifenjie):
                newModel.levId = (int)BreakHeroMode.diamondchujifenjie;
                newModel.levName = BeanFactory.getLanguageContent(20256);
                newModel.imageName = BeanFactory.getIconNameBeanById(7).pic;
                newModel.moneyType = EnumPayType.diamond;
                newModel.rankId = 1;
                newModel.moneyNum = BeanFactory.getAnythingBean(105).value;
                break;

            case ((int)BreakHeroMode.autogaojifenjie):
                newModel.levId = (int)BreakHeroMode.autogaojifenjie;
                // Auto modes put the cost into the label text instead of moneyNum, and carry
                // rankId 0 and moneyNum 0.
                newModel.levName = string.Format(BeanFactory.getLanguageContent(20257), BeanFactory.getAnythingBean(104).value.ToString());
                newModel.imageName = BeanFactory.getIconNameBeanById(6).pic;
                newModel.moneyType = EnumPayType.gold;
                newModel.rankId = 0;
                newModel.moneyNum = 0;
                break;

            case ((int)BreakHeroMode.autodiamondgaojifenjie):
                newModel.levId = (int)BreakHeroMode.autodiamondgaojifenjie;
                newModel.levName = string.Format(BeanFactory.getLanguageContent(20257), BeanFactory.getAnythingBean(105).value.ToString());
                newModel.imageName = BeanFactory.getIconNameBeanById(7).pic;
                newModel.moneyType = EnumPayType.diamond;
                newModel.rankId = 0;
                newModel.moneyNum = 0;
                break;

            default:
                break;
        }


        return newModel;
    }

}



/// <summary>
/// 卡包分解相关
/// </summary>
public enum BreakHeroMode
{
    gaojifenjie = 1, //金币高级
    zhongjifenjie = 2, //金币中级
    chujifenjie = 3, //金币初级
    diamondgaojifenjie = 4, //钻石高级
    diamondzhongjifenjie = 5, //钻石中级
    diamondchujifenjie = 6, //钻石初级
    autogaojifenjie = 7, //金币自动高级
    /// <summary>
    /// Takes the value 8 implicitly, following the 7 above.
    /// </summary>
    autodiamondgaojifenjie, //钻石自动高级
}
