/*
 * Runs a gold-spending countdown panel. DoStart applies AutoSetGoProperty to the GameObject and
 * hooks onClickConfirm to the button. showWithData fills in the price and localized texts, stores
 * the click callback and starts a repeating timer. At zero, the common controller's view is hidden
 * and the timer stopped.
 */
using UnityEngine;
using UnityEngine.UI;

public class UseGoldView : ComponentEx
{   
    public long m_timer;
    public long remainTime;

    public Transform ui_useGoldView;
    public Text ui_useGoldDes;
    public Button ui_useGoldButton;

    public Text ui_useGoldButtonText;
    public Text ui_remainTimeText;
    public Text ui_priceText;

    private OnNotifyEvent mOnClicked;

    public void DoStart(GameObject go)
    {
        this.AutoSetGoProperty<UseGoldView>(this, go);
        AddListener();
    }

    protected void AddListener()
    {
        ui_useGoldButton.onClick.AddListener(onClickConfirm);
    }

    public void showWithData(long remainTime, int costGold, OnNotifyEvent onClick)
    {
        showWithData(remainTime, costGold, onClick, "100011", "100013");
    }

    public void showWithData(long remainTime, int costGold, OnNotifyEvent onClick,string desc,string btnText)
    {
        // Any earlier countdown is stopped first, so only one timer updates the text.
        Singleton<TimeInfoMgr>.instance.StopTimer(m_timer);
        // Example: remainTime 10 is stored as 8; the first tick shows 7, and the eighth tick
        // reaches 0 and ends the countdown.
        this.remainTime = remainTime - 2;
        ui_priceText.text = costGold.ToString();
        // desc and btnText must be numeric strings, since Convert.ToInt32 throws on anything else.
        ui_useGoldDes.text = BeanFactory.getLanguageContent(System.Convert.ToInt32(desc));
        ui_useGoldButtonText.text = BeanFactory.getLanguageContent(System.Convert.ToInt32(btnText));
        mOnClicked = onClick;
        m_timer = Singleton<TimeInfoMgr>.instance.AddTimer(1, delegate()
        {
            this.remainTime--;            
            ui_remainTimeText.text = this.remainTime.ToString();
            if (this.remainTime <= 0)
            { 
                handleTimeEnd(); 
            }
        });       
    }

   public void onClickConfirm()
    {
        if(null != mOnClicked)
        {
            mOnClicked();
            // The callback is cleared after use, so extra clicks do nothing until the next
            // showWithData.
            mOnClicked = null;
        }
    }

   public void handleTimeEnd()
   {
       SingletonEx<CommonCtr>.instance.hide();
       Singleton<TimeInfoMgr>.instance.StopTimer(m_timer);
   }

   public void handleStopTimer()
   {
       Singleton<TimeInfoMgr>.instance.StopTimer(m_timer);
   }

}
