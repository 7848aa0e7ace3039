/*
 * Binds one title entry in the chronicle list: DoStart stores its type, list index and star id and
 * wires its button so a click reports them to ChronicleCtr.selectCurChronicle, while
 * refreshChronicleSelectStatus swaps the entry's sprite for selected or unselected state.
 */
using UnityEngine;
using UnityEngine.UI;


public class ChronicleTitleComp : ComponentEx
{
    //指认控件
    public Text ui_ChronicleTitleText;

    private ChronicleType curType;
    private GameObject curGo;
    private int curChronicleIdx;

    private int curStarId;
    public void DoStart(GameObject go, ChronicleType chronicleType, string titleStr, int curIdx, int starId)
	{
		this.AutoSetGoProperty (this,go);
        curGo = go;
        curType = chronicleType;
        curChronicleIdx = curIdx;
        ui_ChronicleTitleText.text = titleStr;
        curStarId = starId;
		// Listeners are cleared first so binding the same GameObject again leaves one click
		// handler, not several.
		go.GetComponent<Button>().onClick.RemoveAllListeners();
		go.GetComponent<Button>().onClick.AddListener(selectChronicle);
    }

    private void selectChronicle(){
        ChronicleCtr.instance.selectCurChronicle(curChronicleIdx,curType,curStarId);
    }

    public void refreshChronicleSelectStatus(bool isSelect){
        string spriteStr = string.Empty;
        // Galaxy titles and star titles use different sprite pairs, and isSelect picks the member
        // of the pair.
        if (curType == ChronicleType.GalaxyType) {
            if (isSelect) {
                spriteStr = "xingji_biaotiliang";
            } else {
                spriteStr = "xingji_biaotian";
            }
        } else {
            if (isSelect) {
                spriteStr = "xingji_xiaobiaotiliang";
            } else {
                spriteStr = "xingji_xiaobiaotian";
            }
        }

        SingletonTemplate<Res>.Singleton.SetImageSprite(curGo.GetComponent<Image>(),spriteStr);
    }
}
