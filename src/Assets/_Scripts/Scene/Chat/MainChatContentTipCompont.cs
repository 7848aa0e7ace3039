/*
 * One line of the main-screen chat ticker. DoStart builds a channel tag, the sender title and
 * either the text or a voice placeholder, strips color tags, shortens the result and fades it in.
 * FirstToSecnd moves the line up 23 units. secondToEnd moves it up again while fading it out and
 * destroys it when done.
 */
using Message;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class MainChatContentTipCompont:ComponentEx
{
	private Text curTxt;

	public void DoStart (GameObject go,ChatItemData data)
	{
		AutoSetGoProperty (this,go);
		curTxt = go.getOrAddComponent<Text>();
		string str = "【" + SingletonEx<ChatCtr>.instance.getChannelTypeStr (data.channelType)+"】";
		str += SingletonEx<ChatCtr>.instance.getCellTitleInMain (data)+":";
		if (data.type == ChatContetnType.WORD) {
			str += ToolsEx.getServerToClientStr(data.wordDate);
		} else {
			str += BeanFactory.getLanguageContent (20195);
		}
		str = ToolsEx.removeColorStr (str);
		// Color tags are removed first so they don't count: a 26-character line becomes its first
		// 20 characters plus "...".
		if (str.Length > 20) {
			str = str.Substring (0, 20) + "...";
		}
		curTxt.text = str;
		initTxtFlash ();
	}

	private void initTxtFlash()
	{
		Color alphaColor = curTxt.color;
		alphaColor.a = 0;
		curTxt.color = alphaColor;
		alphaColor.a = 1;

		curTxt.DOColor (alphaColor, 1).SetEase (Ease.InCubic);
	}

	public void FirstToSecnd()
	{
		// DOComplete snaps the running fade or move to its end, so the 23-unit offset starts from
		// the line's final position.
		curTxt.DOComplete ();
		float posY = curTxt.transform.localPosition.y;
		posY += 23;
		curTxt.transform.DOLocalMoveY (posY, 1).SetEase (Ease.Linear);
	}

	public void secondToEnd()
	{
		curTxt.DOComplete ();
		Color alphaColor = curTxt.color;
		alphaColor.a = 0;
		curTxt.DOColor (alphaColor, 1).SetEase (Ease.OutCubic);

		float posY = curTxt.transform.localPosition.y;
		posY +=23;
		// The object is destroyed only when the move finishes; the null check covers the case
		// where it is gone already.
		curTxt.transform.DOLocalMoveY (posY, 1).SetEase (Ease.InCubic).OnComplete(()=>{
			if(curTxt!=null){
				GameObject.DestroyImmediate(curTxt.gameObject);
			}
		});
	}
}
