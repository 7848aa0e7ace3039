/*
 * Drives one cell of the store and recharge lists. A tab sets StoreType and then calls setItemData
 * with a payload. setItemData keeps the payload in dataObj and, by StoreType, runs initPay,
 * initVip or initItem; each casts the payload to Message.payItem or Message.MallItemInfo and fills
 * the texts, icon and button state. It then binds the buy button to onBuyClick, which uses the
 * same StoreType to pick a click handler that casts dataObj again. So StoreType must be set before
 * setItemData and must match the payload type, or the casts yield null. Item purchases read their
 * price back from the oCost text written by initItem.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 商城及充值窗口的单项
/// </summary>
public class StoreItem : MonoBehaviour
{

    #region 通用
    /// <summary>
    /// Read by both setItemData and onBuyClick, so it must be set before setItemData and must not
    /// change between fill and click.
    /// </summary>
    [Header("通用")]
    public StoreItemType StoreType = StoreItemType.Pay;

    public Text nTxtTip;
    public Image nImgIcon;
    public Button nBtnBuy;
    public Text nBuyDes; //购买或者已售罄

    #endregion

    #region 充值按键
    [Header("充值")]
    public Text czKaTitile;// vip5专享
    public Text czKaTitleValue; // 获得X钻石
    public Text czNorTitle;// 灰色字体 title
    public Text czKaDesTxt; // 礼包 及 送钻石的 txt
    public Text czKaDesValue; // 94 + 30
    public Text czNorDes; // 送钻石
    public Text czCostDes;
    public Text czCostValue; // 64元
    public ImgFont czFromVIP; // 从vip7
    public ImgFont czToVIP; // 变成vip9
    #endregion

    #region 福利和道具
    [Header("福利和道具")]
    public Text oTitle;
    public Text oDesItem;
    public Text fDesOld;
    public Text oDesCost;
    public Text oCost;
    #endregion

    /// <summary>
    /// 上级
    /// </summary>
    public BaseWindow owner;
    /// <summary>
    /// The payload from the last setItemData call: a Message.payItem for Pay, or a
    /// Message.MallItemInfo for VIP and Item. Each click handler casts it again instead of caching
    /// typed fields.
    /// </summary>
    private System.Object dataObj;
    /// <summary>
    /// 是否在InitComponent的时候，对控件进行了赋值初始化
    /// </summary>
    private bool inited = false;

    /// <summary>
    /// Pay goes to initPay/clickPay, VIP to initVip/clickVip, and Item to initItem/clickItem.
    /// </summary>
    public enum StoreItemType
    {
        Pay,
        VIP,
        Item
    }
    /// <summary>
    /// 在此处初始化
    /// </summary>
    private void initComponents()
    {

    }
    /// <summary>
    /// 设置数据
    /// </summary>
    /// <param name="data"></param>
    public void setItemData(object data)
    {
        initComponents();
        this.dataObj = data;
        switch (StoreType)
        {
            case StoreItemType.Pay:
                initPay();
                break;
            case StoreItemType.VIP:
                initVip();
                break;
            case StoreItemType.Item:
                initItem();
                break;
            default:
                break;
        }
        // Cells are reused by StoreTab.setupView, so setItemData runs many times on one object.
        // Without RemoveAllListeners each refresh would stack another onBuyClick, and one click
        // would send several purchase requests. This also runs after an init method returns early
        // on a null payload.
        nBtnBuy.onClick.RemoveAllListeners();
        nBtnBuy.onClick.AddListener(onBuyClick);
    }

    public System.Object getItemData()
    {
        return dataObj;
    }

    /// <summary>
    /// 点击购买按钮时的响应事件
    /// </summary>
    private void onBuyClick()
    {
        switch (StoreType)
        {
            case StoreItemType.Pay:
                clickPay();
                break;
            case StoreItemType.VIP:
                clickVip();
                break;
            case StoreItemType.Item:
                clickItem();
                break;
            default:
                break;
        }
    }

    #region 充值
    /// <summary>
    /// 初始化充值项
    /// </summary>
    private void initPay()
    {
        // A payload of the wrong type casts to null. The method then logs and returns, and the
        // cell keeps whatever it showed before.
        Message.payItem item = this.dataObj as Message.payItem;
        if (item == null)
        {
            Debug.LogError("充值项为空");
            return;
        }
        string[] nameStrIcon = new string[] { 
            "UI_HuoBi_TB_QL_01",
            "UI_HuoBi_TB_QL_02",
            "UI_HuoBi_TB_QL_03",
            "UI_HuoBi_TB_QL_04"
        };
        // Assumes type is at least 1. Types 1 to 4 pick their own sprite by index type - 1, so
        // type 3 gives the third name. Any higher type shares the gouyudai sprite.
        if (item.type <= 4)
        {
            SingletonTemplate<Res>.Singleton.SetImageSprite(nImgIcon, "EVDATO_Shangdian", nameStrIcon[item.type - 1]);
        }
        else
        {
            SingletonTemplate<Res>.Singleton.SetImageSprite(nImgIcon, "EVDATO_Shangdian", "UI_ShangDian_tb_gouyudai");
        }
        // The sprites differ in size, so the Image is resized to the sprite just assigned.
        nImgIcon.SetNativeSize();
        // States 1 and 2 enable the button, and state 2 shows lang_4870 instead of lang_4546.
        // Every other state disables it, and state 4 shows lang_4951.
        if (item.state == 1 || item.state == 2)
        {
            nBtnBuy.interactable = true;
            //购买按键能用时，去掉灰色mask
            ToolsExEVDATO.ImageGreyToggle(nBtnBuy.transform.GetChild(0).GetComponent<Image>(), !nBtnBuy.interactable);
            if (item.state == 2)//如果是补充状态
            {
                nBuyDes.text = BeanFactory.getLanguageContent(System.Convert.ToInt16(StrFixedLanguage.lang_4870));
            }
            else
            {
                nBuyDes.text = BeanFactory.getLanguageContent(System.Convert.ToInt16(StrFixedLanguage.lang_4546));
            }

        }
        else
        {
            nBtnBuy.interactable = false;
            //购买按键不能用时，加上灰色mask
            ToolsExEVDATO.ImageGreyToggle(nBtnBuy.transform.GetChild(0).GetComponent<Image>(), !nBtnBuy.interactable);
            if (item.state == 4)
            {
                nBuyDes.text = BeanFactory.getLanguageContent(System.Convert.ToInt16(StrFixedLanguage.lang_4951));
            }
            else
            {
                nBuyDes.text = BeanFactory.getLanguageContent(System.Convert.ToInt16(StrFixedLanguage.lang_4546));
            }
        }

        // Integer division truncates, so a price of 645 shows as "64".
        czCostValue.text = (item.price / 10).ToString();
        czFromVIP.setTxt2(SingletonTemplate<MallService>.Singleton.VIP.Level.ToString(), "UI_TY_vip_", "EVDATO_Font");
        czToVIP.setTxt2(toVIP(item.price).ToString(), "UI_TY_vip_", "EVDATO_Font");//充值改变vip等级
        // Shown by default here. The month-card branch (type 4) and the types above 5 hide it
        // again below.
        nTxtTip.transform.parent.gameObject.SetActive(true);
        // Types 1 to 3 use the card title czKaTitile. Type 4 swaps to czNorTitle and hides the
        // tip.
        if (item.type == 1 || item.type == 2 || item.type == 3 || item.type == 4)
        {
            czKaTitile.gameObject.SetActive(item.type != 4);
            czNorTitle.gameObject.SetActive(item.type == 4);
            czKaDesTxt.gameObject.SetActive(true);
            czNorDes.gameObject.SetActive(false);
            // Splits desc on '+'. "A+30" puts "A" in czKaDesTxt and "30" in czKaDesValue. Any
            // other part count shows the whole desc and clears the value.
            string[] desArr = item.desc.split('+');
            if (desArr.Length == 2)
            {
                czKaDesTxt.text = desArr[0];
                czKaDesValue.text = desArr[1];
            }
            else
            {
                czKaDesTxt.text = item.desc;
                czKaDesValue.text = string.Empty;
            }
            if (item.type != 4)
            {
                nTxtTip.text = BeanFactory.getLanguageContent(Convert.ToInt16(StrFixedLanguage.lang_4873));//X折点卡
                czKaTitleValue.text = item.diamond.ToString(); // 获得X钻石
                czKaTitile.text = item.title; // title
            }
            else  // 月卡
            {
                czNorTitle.text = item.title;
                nTxtTip.transform.parent.gameObject.SetActive(false);
            }
        }
        else
        {
            // Types above 4 use the plain layout: a normal title and a single description line.
            czNorTitle.gameObject.SetActive(true);
            czKaTitile.gameObject.SetActive(false);
            czKaDesTxt.gameObject.SetActive(false);
            czNorDes.gameObject.SetActive(true);
            czNorTitle.text = item.title;
            // Type 5 shows the diamonds doubled as text, so 300 gives "300 * 2", and it keeps the
            // tip visible with lang_5164.
            if (item.type == 5)//至尊月卡
            {
                czNorDes.text = item.diamond.ToString() + " * 2";
                nTxtTip.text = BeanFactory.getLanguageContent(Convert.ToInt16(StrFixedLanguage.lang_5164));
            }
            else
            {
                // A positive sendDiamond is appended, so 300 and 30 give "300 + 30". Zero or less
                // shows only the diamonds.
                if (item.sendDiamond > 0)
                {
                    czNorDes.text = item.diamond.ToString() + " + " + item.sendDiamond;//额外奖励钻石
                }
                else
                {
                    czNorDes.text = item.diamond.ToString();
                }
                nTxtTip.transform.parent.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// 充值可到达的VIP等级
    /// </summary>
    /// <param name="exp"></param>
    /// <returns></returns>
    private int toVIP(int exp)
    {
        int ownExp = SingletonTemplate<MallService>.Singleton.VIP.Experience;
        exp += ownExp;
        return SingletonTemplate<MallService>.Singleton.VIP.Level;
    }
    #endregion

    #region vip礼包
    /// <summary>
    /// 初始化VIP礼包
    /// </summary>
    private void initVip()
    {
        // A null cast here also deactivates the cell, so a bad payload hides the entry instead of
        // showing stale data.
        Message.MallItemInfo item = this.dataObj as Message.MallItemInfo;
        if (item == null)
        {
            Debug.LogError("商店道具为空，请注意检查");
            gameObject.SetActive(false);
            return;
        }
        // Buying is allowed while stock remains or when surplus is exactly -1. Any other negative
        // value disables the button. Both interactable and enabled are set.
        nBtnBuy.interactable = item.surplus > 0 || item.surplus == -1;
        nBtnBuy.enabled = item.surplus > 0 || item.surplus == -1;
        //购买按键能用时，去掉灰色mask
        ToolsExEVDATO.ImageGreyToggle(nBtnBuy.transform.GetChild(0).GetComponent<Image>(), !nBtnBuy.interactable);
        // Only surplus 0 gets the lang_4547 text. A disabled button with another negative surplus
        // still shows lang_4546.
        if (item.surplus == 0)
        {
            nBuyDes.text = BeanFactory.getLanguageContent(Convert.ToInt16(StrFixedLanguage.lang_4547));
        }
        else
        {
            nBuyDes.text = BeanFactory.getLanguageContent(Convert.ToInt16(StrFixedLanguage.lang_4546));
        }

        oDesCost.text = string.Format("{0}", item.defaultPrice);//原价
        oCost.text = string.Format("{0}", item.discountPrice);//折扣价

        oDesItem.text = string.Empty;
        nTxtTip.text = BeanFactory.getLanguageContent(Convert.ToInt16(StrFixedLanguage.lang_4872));

        // Makes the whole cell clickable through a Button on its root, added once. Listeners are
        // cleared first so reused cells do not stack handlers.
        Button btn = this.gameObject.getOrAddComponent<Button>();
        btn.onClick.RemoveAllListeners();
        btn.onClick.AddListener(clickGiftIcon);
    }
    /// <summary>
    /// 初始化item
    /// </summary>
    private void initItem()
    {
        // Hidden first, and shown below only when a lower price is found. This reset matters
        // because cells are reused.
        fDesOld.transform.parent.gameObject.SetActive(false);
        Message.MallItemInfo item = this.dataObj as Message.MallItemInfo;
        if (item == null)
        {
            Debug.LogError("商店道具为空，请注意检查");
            gameObject.SetActive(false);
            return;
        }
        nTxtTip.transform.parent.gameObject.SetActive(false);
        nBtnBuy.interactable = item.surplus > 0 || item.surplus == -1;
        nBtnBuy.enabled = item.surplus > 0 || item.surplus == -1;
        //购买按键能用时，去掉灰色mask
        ToolsExEVDATO.ImageGreyToggle(nBtnBuy.transform.GetChild(0).GetComponent<Image>(), !nBtnBuy.interactable);
        if (item.surplus == 0)
        {
            nBuyDes.text = BeanFactory.getLanguageContent(Convert.ToInt16(StrFixedLanguage.lang_4547));
        }
        else
        {
            nBuyDes.text = BeanFactory.getLanguageContent(Convert.ToInt16(StrFixedLanguage.lang_4546));
        }
        // A negative surplus shows lang_5040. Otherwise limitType 1 or 2 formats the remaining
        // count into lang_4540 or lang_4541. Any other limitType leaves oDesItem with its previous
        // text.
        if (item.surplus < 0)
        {
            oDesItem.text = BeanFactory.getLanguageContent(Convert.ToInt16(StrFixedLanguage.lang_5040)); //不限
        }
        else if (item.limitType == 1)//每日剩余限购数量
        {
            oDesItem.text = string.Format(BeanFactory.getLanguageContent(Convert.ToInt16(StrFixedLanguage.lang_4540)), item.surplus);
        }
        else if (item.limitType == 2)//每周剩余限购数量
        {
            oDesItem.text = string.Format(BeanFactory.getLanguageContent(Convert.ToInt16(StrFixedLanguage.lang_4541)), item.surplus);
        }

        if (item.surplus < 0)
        {
            oDesItem.text = BeanFactory.getLanguageContent(Convert.ToInt16(StrFixedLanguage.lang_5040)); //不限
        }
        else if (item.limitType == 1)//每日剩余限购数量
        {
            oDesItem.text = string.Format(BeanFactory.getLanguageContent(Convert.ToInt16(StrFixedLanguage.lang_4540)), item.surplus);
        }
        else if (item.limitType == 2)//每周剩余限购数量
        {
            oDesItem.text = string.Format(BeanFactory.getLanguageContent(Convert.ToInt16(StrFixedLanguage.lang_4541)), item.surplus);
        }
        //严格递增优惠
        if (string.IsNullOrEmpty(item.priceIncrement))
        {
            oCost.text = string.Format("{0}", item.discountPrice);
            if (item.discountPrice < item.defaultPrice)//是否打折
            {
                fDesOld.text = string.Format("{0}", item.defaultPrice);
                fDesOld.transform.parent.gameObject.SetActive(true);
            }
        }
        else
        {
            // priceIncrement holds ';'-separated "threshold+price" pairs. Entries are read in
            // order, and a threshold below buyNum + 2 replaces the price; the first one that is
            // not below stops the loop. With "1+10;3+20;5+40" and buyNum 2, the limit is 4, so the
            // result is 20. Entries without exactly two parts are skipped. Non-numeric parts make
            // int.Parse throw.
            int curPrice = item.discountPrice;//折扣价
            foreach (var increment in item.priceIncrement.split(';'))
            {
                string[] arr = increment.split('+');
                if (arr != null && arr.Length == 2)
                {
                    if (int.Parse(arr[0]) < (item.buyNum + 2))
                    {
                        curPrice = int.Parse(arr[1]);
                    }
                    else
                    {
                        break;
                    }
                }
            }
            // clickItem parses this text back as the cost, so it must stay a plain integer.
            oCost.text = string.Format("{0}", curPrice);
            if (curPrice < item.defaultPrice)
            {
                fDesOld.text = string.Format("{0}", item.defaultPrice);
                fDesOld.transform.parent.gameObject.SetActive(true);
            }
        }
        // Uses the same pattern as initVip: a root Button with its listener reset on every fill.
        Button btn = this.gameObject.getOrAddComponent<Button>();
        btn.onClick.RemoveAllListeners();
        btn.onClick.AddListener(clickItemIcon);

    }
    /// <summary>
    /// 根据title获取对应职业的说明,以+连接的方式为三职业的不同文字
    /// </summary>
    /// <param name="title"></param>
    /// <returns></returns>
    private string getProfessionTitle(string title)
    {
        // Parts are picked by mProfession / 100 - 1, so profession 201 selects the second
        // '+'-separated part. A title without '+', or an index out of range, returns the title
        // unchanged.
        if (string.IsNullOrEmpty(title))
        {
            return string.Empty;
        }
        if (title.Contains("+"))
        {
            string[] arr = title.Split('+');
            int index = SingletonTemplate<CharacterService>.Singleton.mProfession / 100 - 1;//职业编号101、201、301
            if (arr != null && arr.Length > index && index >= 0)
            {
                return arr[index];
            }
        }
        return title;
    }
    #endregion

    #region 相应事件
    /// <summary>
    /// 购买充值项
    /// </summary>
    private void clickPay()
    {
        // Payloads of the wrong type end here with a log and no request.
        Message.payItem item = this.dataObj as Message.payItem;
        if (item == null)
        {
            Debug.LogError("充值项为空");
            return;
        }
        Debug.LogError("buy payItem id: " + item.id);
        // When the device type is "Windows", the player gets a notice and no recharge request is
        // sent.
        if (GameConfig.getDeviceType() == "Windows")
        {
            Logger.err("请在真机上调用支付SDK");
            SingletonEx<CommonCtr>.instance.view.AddNotify("请在真机上调用支付SDK", 2, true);
            return;
        }

        // Only positive ids reach ChargeService.reqRechargeToGame. Others are only logged.
        if (item.id > 0)
        {
            SingletonTemplate<ChargeService>.Singleton.reqRechargeToGame(item.id);
        }
        else
        {
            Logger.err("storeitem item id is invalid" + item.id);
        }
    }
    private void clickVip()
    {
        Message.MallItemInfo item = this.dataObj as Message.MallItemInfo;
        if (item == null)
        {
            return;
        }
    }
    /// <summary>
    /// VIP礼包的购买行为回调
    /// </summary>
    /// <param name="len"></param>
    /// <param name="cost">VIP礼包需要的砖石数量</param>
    private void buyVIP(int len, int cost)
    {
        // The diamond check comes before any request. Too few diamonds opens the not-enough
        // dialog, and nothing is sent to MallService.
        if (SingletonTemplate<CharacterService>.Singleton.mDiamond < cost)
        {
            SingletonEx<CommonCtr>.instance.view.ShowDiamondNotEnough();
            return;
        }
        Message.MallItemInfo item = this.dataObj as Message.MallItemInfo;
        if (item != null)
        {
            SingletonTemplate<MallService>.Singleton.reqBuyGift(item.id);
        }
    }
    private void clickItem()
    {
        Message.MallItemInfo item = this.dataObj as Message.MallItemInfo;
        if (item == null)
        {
            return;
        }
        // Buys one unit at the price initItem last wrote into oCost. int.Parse throws if that text
        // is not an integer.
        buyItem(1, int.Parse(oCost.text));
    }
    /// <summary>
    /// 购买道具
    /// </summary>
    /// <param name="num"></param>
    /// <param name="cost"></param>
    private void buyItem(int num, int cost)
    {
        // Too few diamonds opens the not-enough dialog and stops. Otherwise the item id and
        // quantity go to MallService.reqBuyMerchandise.
        if (SingletonTemplate<CharacterService>.Singleton.mDiamond < cost)
        {
            SingletonEx<CommonCtr>.instance.view.ShowDiamondNotEnough();
            return;
        }
        Message.MallItemInfo item = this.dataObj as Message.MallItemInfo;
        if (item != null)
        {
            SingletonTemplate<MallService>.Singleton.reqBuyMerchandise(item.id, num);
        }
    }
    /// <summary>
    /// 点击道具图标
    /// </summary>
    private void clickItemIcon()
    {
        Message.MallItemInfo item = this.dataObj as Message.MallItemInfo;
        if (item == null)
        {
            return;
        }
    }
    private void clickGiftIcon()
    {
        Message.MallItemInfo item = this.dataObj as Message.MallItemInfo;
        if (item == null)
        {
            return;
        }
    }
    #endregion
}
