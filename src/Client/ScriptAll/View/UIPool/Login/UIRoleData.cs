/*
 * Holds the display data for one selectable role and drives its model. showSkill plays the
 * ShowAnimation clip and the RoleSnd sounds and then returns to "DaiJi", while hideSkill returns
 * to "DaiJi" at once and stops those sounds. Sound ids are kept in sndIdList so that hideSkill and
 * OnDestroy can remove them. The animation calls act on the first child of this transform, and
 * initOutline instantiates a model under this transform, chosen from RenwuList by Profession.
 */
using UnityEngine;
using System.Collections.Generic;




public class UIRoleData : BaseBehaviour
{
    [HideInInspector]
    public bool Created = false;

    public bool IsLeftReversed = false;
    public bool IsRightReversed = false;
    
    /// <summary>
    /// The index is Profession / 100 - 1, so Profession 201 selects entry 1. Only values 100 to 399
    /// land inside the three entries.
    /// </summary>
    public static string[] RenwuList = new string[] {"SiXi_XuanRen", "LiuSiXi_WaiGuan_002", "JiuMei_XuanRen" };

    private GameObject showObj = null;

    /// <summary>
    /// These defaults are read from the language table when the component is created.
    /// </summary>
    [HideInInspector]
    public string RoleName = BeanFactory.getLanguageContent(int.Parse(StrFixedLanguage.lang_20145));
    [HideInInspector]
    public string RoleDescribtion = BeanFactory.getLanguageContent(int.Parse(StrFixedLanguage.lang_20146));
    [HideInInspector]
    public int RoleOpreaDifficulty = 5;
    [HideInInspector]
    public int RoleOutPut = 4;
    [HideInInspector]
    public int RoleMoveSpeed = 3;
    [HideInInspector]
    public string RoleSnd = string.Empty;

    public int Profession = 1;
    public int LeftProfession = -1;
    public int RightProfession = -1;
    
    public string ShowAnimation = "DaiJi";
    public string CloseToAnimation = string.Empty;
    public string LeftAnimation = string.Empty;
    public string RightAnimation = string.Empty;

    ZUIMountingPoint Mounting;
    ZUIMountingPoint NameMounting;

    /// <summary>
    /// Ids returned by AudioManager.play for each RoleSnd piece, kept until hideSkill or OnDestroy
    /// removes them.
    /// </summary>
    List<long> sndIdList = new List<long>();

    public void showSkill()
    {
        // Retries every 0.05 s until a child model exists, with no limit on the number of retries.
        if (transform.childCount == 0)
        {
            CoroutineManager.Singleton.delayedCall(0.05f, showSkill);
            return;
        }
        var ani = transform.GetChild(0).GetComponent<Animation>();
        if (ani != null)
        {
            AnimationClip clip = ani.GetClipExt(ShowAnimation);
            if (clip != null)
            {
                if (!string.IsNullOrEmpty(RoleSnd))
                {
                    // RoleSnd can name several sounds separated by '+'. Each one is started and
                    // its id is kept.
                    var strs = RoleSnd.split('+');
                    foreach (var item in strs)
                    {
                        sndIdList.Add(SingletonBehaviour<AudioManager>.Singleton.play(item));
                    }
                }
                ani.PlayExt(ShowAnimation);
                // Once the show clip's length has passed, the model goes back to "DaiJi" if that
                // clip exists.
                delayCall(ani[ShowAnimation].length, ()=>{
                    var ani1 = transform.GetChild(0).GetComponent<Animation>();
                    if (ani1 != null)
                    {
                        AnimationClip clip1 = ani.GetClipExt("DaiJi");
                        if (clip1 != null)
                        {
                            ani1.PlayExt("DaiJi");
                        }
                    }
                });
            }
        }
    }

    public void hideSkill()
    {
        if (transform.childCount > 0)
        {
            var ani = transform.GetChild(0).GetComponent<Animation>();
            if (ani != null)
            {
                AnimationClip clip = ani.GetClipExt("DaiJi");
                if (clip != null)
                {
                    ani.PlayExt("DaiJi");
                }
            }
        }
        if (sndIdList.Count > 0)
        {
            foreach (var item in sndIdList)
            {
                SingletonBehaviour<AudioManager>.Singleton.removeSound(item);
            }
        }
        // The list is emptied so that a later hideSkill or OnDestroy starts with no ids.
        sndIdList.Clear();
    }

    /// <summary>
    /// Plays "XuanRenZhuanTouZhanQi" on the first child when that clip exists. Without a child or
    /// the clip, nothing happens.
    /// </summary>
    public void PlayZhuanshen()
    {
        if (transform.childCount > 0)
        {
            var ani = transform.GetChild(0).GetComponent<Animation>();
            if (ani != null)
            {
                AnimationClip clip = ani.GetClipExt("XuanRenZhuanTouZhanQi");
                if (clip != null)
                {
                    ani.PlayExt("XuanRenZhuanTouZhanQi");
                }
            }
        }
    }

    void Awake()
    {
    }

    public void Show(bool isCreateUI = true)
    {
    }

    public void Hide()
    {
        if (Mounting != null)
            Mounting.Hide();

        if (NameMounting != null)
            NameMounting.Hide();
    }


    public void chooseXingxiang(int xingxiangId)
    {
    }

    void initOutline(int[] equipments, bool created)
    {
        // The model is created once and reused, so later calls only reactivate it.
        if (showObj == null)
        {
            showObj = SingletonTemplate<Res>.Singleton.InstantiateModel(RenwuList[(Profession / 100) - 1]);
            showObj.transform.SetParent(transform, false);
        }
        showObj.SetActive(true);
    }

    /// <summary>
    /// Removes any sounds still recorded and destroys the Mounting object when it is present.
    /// </summary>
    void OnDestroy()
    {
        if (sndIdList.Count > 0)
        {
            foreach (var item in sndIdList)
            {
                SingletonBehaviour<AudioManager>.Singleton.removeSound(item);
            }
        }
        sndIdList.Clear();
        if (Mounting != null)
        {
            Destroy(Mounting.gameObject);
        }
    }
}
