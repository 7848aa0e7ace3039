/*
 * Plays an opening and a closing animation on the single GameObject passed to DoStart, which must
 * run before either animation. origin_Start scales that object from 80% and alpha 0.2 up to full
 * in 0.25 s, and onCloseCurScene reverses this and then invokes the callback. During each
 * animation the Common_SecCtr background is shown, and it is hidden again when the tween
 * completes.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class PopUpViewComp : ComponentEx
{
    private GameObject curGo;
    public PopUpViewComp()
    { }

    public void DoStart(GameObject go)
    {
        curGo = go;
        this.AutoSetGoProperty(this, go);
    }

    protected override void HandleStart(params object[] parma)
    {
        base.HandleStart(parma);
    }
    
    public override void origin_Start(params object[] parma)
    {
        // 禁用点击
		SingletonEx<Common_SecCtr>.instance.view.showBackground(true);
        curGo.transform.localScale = Vector3.one*0.8f;
        // getOrAddComponent guarantees the CanvasGroup that the fade needs. onCloseCurScene uses
        // GetComponent only, so it relies on one already existing.
        curGo.transform.gameObject.getOrAddComponent<CanvasGroup>().alpha = 0.2f; 
        curGo.transform.DOKill();
        curGo.transform.GetComponent<CanvasGroup>().gameObject.GetComponent<CanvasGroup>().DOKill();
        var tween = curGo.transform.DOScale(1f, 0.25f);
        curGo.transform.GetComponent<CanvasGroup>().DOFade(1f, 0.25f).SetAs(tween).OnComplete(() =>
        {
			SingletonEx<Common_SecCtr>.instance.view.showBackground(false);

        });
    }
    public void onCloseCurScene(UnityAction callBack)
    {
        SingletonEx<Common_SecCtr>.instance.view.showBackground(true);
        curGo.transform.DOKill();
        curGo.transform.GetComponent<CanvasGroup>().gameObject.GetComponent<CanvasGroup>().DOKill();
        var tween = curGo.transform.GetComponent<CanvasGroup>().DOFade(0f, 0.25f);
        curGo.transform.DOScale(0.8f, 0.25f).SetAs(tween).OnComplete(() =>
        {
            SingletonEx<Common_SecCtr>.instance.view.showBackground(false);
            callBack();
        });
    }
}
