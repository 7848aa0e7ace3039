/*
 * Builds one result cell of a recruit draw from a ZhaomuHeroMode. HeroCardCellComponent draws the
 * hero card itself. This cell grays the card and shows the break label when isFJ is set, picks a
 * frame for rank 4 or 5 heroes, and ends with a pulse animation.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

using Data.Beans;
using Message;
using DG.Tweening;

public class RecruitHeroCellComponent : ComponentEx
{
    public Transform  ui_HeroCardItem;
    public Text ui_FenjieTxt;
    public Image ui_HightLevHeroBg;

    public void DoStart(GameObject go, ZhaomuHeroMode data)
    {
        // HeroCardCellComponent takes a list and an index, so the single hero is wrapped in a
        // one-item list and shown at index 0.
        List<c_HeroData> tempdatalist = new List<c_HeroData>();
        tempdatalist.Add(data.cHeroData);
        this.AutoSetGoProperty(this, go);
        HeroCardCellComponent tempCtrl = new HeroCardCellComponent();
        tempCtrl.DoStart(ui_HeroCardItem.gameObject,tempdatalist,0);
        ui_FenjieTxt.gameObject.SetActive(data.isFJ);

        WindowEventExtension.setToGrayIncludeChilds<Image>(ui_HeroCardItem.gameObject, data.isFJ);

        if (data.cHeroData.heroConfig.rank == 4)
        {
            Res.Singleton.SetImageSprite(ui_HightLevHeroBg, "zhaomu_waikuang_4");
        }
        else if (data.cHeroData.heroConfig.rank == 5)
        {
            Res.Singleton.SetImageSprite(ui_HightLevHeroBg, "zhaomu_waikuang_5");
        }
        else
        {
            // Ranks other than 4 and 5 get no frame; the frame object is hidden.
            ui_HightLevHeroBg.gameObject.SetActive(false);
        }
       

        changeScale();

    }
    /// <summary>
    /// 一个一个的变大条的动画
    /// </summary>
    public void changeScale() 
    {
      // The card grows to 1.1 over 0.5 s, and the completion callback shrinks it back to 1, so one
      // pulse lasts 1 s.
      ui_HeroCardItem.DOScale(new Vector3(1.1f, 1.1f, 1.1f), 0.5f).OnComplete(() => 
      {
          ui_HeroCardItem.DOScale(new Vector3(1, 1, 1), 0.5f);
      });
      
    }
}
