/*
 * Handles character creation against the server. It sends ReqCreatePlayer, and on success returns
 * to the login flow through LoginMainCtr.reqPlayerInfo. It reads CommonCtr's star list, filled by
 * resCheckPlayerExist, to look up stars, rate their status and choose a default, and it forwards
 * selections to the view.
 */
using System.Text;
using Data;
using UnityEngine;
using Spine;
using Message;
public class PlaceSelectCtr : Controller<PlaceSelectCtr>
{
	public ModulePlaceSelect view;

    public override void initService()
    {
        base.initService();
        // The handler is removed before it is added, so calling initService again does not bind it
        // twice.
        removeMsgReceiver<ResCreatePlayer>(resCreatePlayer);
        addMsgReceiver<ResCreatePlayer>(resCreatePlayer);
    }
    public void reqCreatePlayer(int starId, string userName)
    {
        ReqCreatePlayer req = new ReqCreatePlayer();
        req.userName = userName;
        req.starId = starId;
        sendMessage(req);
    }

    private void resCreatePlayer(RMessage msg)
    {
        ResCreatePlayer res = msg.deserialize<ResCreatePlayer>();
        if (res.res == 0)
        {
            LoginMainCtr.instance.reqPlayerInfo();
        }
        else
        {
            // Codes 4 to 7 all show the same notice. Any other failure is only logged.
            if (res.res == 4 || res.res == 5 ||
                res.res == 6 || res.res == 7 )
                CommonCtr.instance.view.AddNotify(BeanFactory.getLanguageContent(20281), 2.0f, true);
            else{
            Debug.LogError("登陆异常resCreatePlayer");}
        }
    }

    public string GetRandomUserName()
    {
        if (PlayerPrefs.HasKey("key1"))
        {
            return PlayerPrefs.GetString("key1", "has_data");
        }
        // Example: 9876543210 ms gives 9876543210 % 100000 = 43210 as the suffix. The result is
        // saved under "key1" and returned unchanged on every later call.
        var name = BeanFactory.getLanguageContent(20265) + TimeUtils.currentMilliseconds(false) % 100000;
        PlayerPrefs.SetString("key1", name);
        return name;
    }

    public string onChangeName()
    {
        return RandName.Singleton.getRandomName();
    }

	/// <summary>
	/// A linear search that returns the first match, or null when the id is missing or no list is
	/// stored.
	/// </summary>
	public Message.StarInfo getStarInfoById(int id)
	{
		Message.StarInfo info = null;
        if (CommonCtr.instance.Model.stars!= null)
        {
            foreach (var item in CommonCtr.instance.Model.stars)
            {
                if (item.starId == id)
                {
                    info = item;
                    break;
                }
            }
        }
		return info;
    }

	public void onstarClicked(Message.StarInfo info)
    {
        if (view != null && view.RootObject != null)
        {
			view.onStarclicked(info);
        }
    }

	/// <summary>
	/// For example, limit 100 with value 40 gives idea, value 100 gives busy, and limit 0 gives
	/// noUseAble.
	/// </summary>
	public StarStatuEnum getStarStatus(Message.StarInfo info)
    {
		if (info == null)
		{
			return StarStatuEnum.noUseAble;
		}
		//开放限制 
		if (info.bronPointInfo.limit <= 0)
		{
			return StarStatuEnum.noUseAble;
		}
		if (info.bronPointInfo.limit > info.bronPointInfo.value)
		{
			return StarStatuEnum.idea;
		}
        return StarStatuEnum.busy;
    }



	public void setDefaultStar()
	{
        //寻找剩余人口最多的星系作为默认星系
        Message.StarInfo selectStarInfo = null;
        if (CommonCtr.instance.Model.stars != null)
        {
            foreach (var item in CommonCtr.instance.Model.stars)
            {
                if (selectStarInfo == null)
                {
                    selectStarInfo = item;
                }
                else
                {
                    // The free places are limit minus value. Ties keep the earlier star; for
                    // example, gaps of 5, 12 and 12 pick the second star.
                    int gapCount1 = selectStarInfo.bronPointInfo.limit - selectStarInfo.bronPointInfo.value;
                    int gapCount2 = item.bronPointInfo.limit - item.bronPointInfo.value;
                    if (gapCount1 < gapCount2)
					{ 
						selectStarInfo = item;
					}

                }
            }
        }


        // A star is selected only if it has at least one free place. Otherwise null is passed,
        // which clears the description.
        if(selectStarInfo != null &&selectStarInfo.bronPointInfo.limit - selectStarInfo.bronPointInfo.value > 0)
        {
            onstarClicked(selectStarInfo);
        }else
        {
            onstarClicked(null);
        }
		
	}


	public enum StarStatuEnum{
		idea,busy,noUseAble
    }
}
