/*
 * Draws a string as a row of pooled Image objects, one per character, each showing the sprite
 * named by a prefix followed by that character. setTxt measures every sprite first, then spawns
 * and positions the images so the row is centred on this transform. setTxt3 measures with one
 * throwaway image and lays the row out from the left edge of a given width. Spawned images are
 * tracked in mGameObjs and returned to the pool by reset. Both layout methods and onRecycle call
 * reset, so each call replaces the previous row.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// 利用Image拼接数字图片的方式实现文字控件
/// </summary>
public class ImgFont : BaseBehaviour, IRecyclable
{
    protected UnityEngine.RectTransform mRectTrans;

    /// <summary>
    /// 血量图
    /// </summary>
    public const string GwSubHP = "UI_ZD_GW_SS_";
    /// <summary>
    /// 暴击
    /// </summary>
    public const string GwBaoJi = "UI_ZD_GW_BJ_";

    /// <summary>
    /// 武将受伤害数字
    /// </summary>
    public const string WjSubHP = "UI_ZD_WJ_SS_";
    /// <summary>
    /// 武将回蓝
    /// </summary>
    public const string WjAddMP = "UI_ZD_HL_Txt_";
    /// <summary>
    /// 武将回血
    /// </summary>
    public const string WjAddHP = "UI_ZD_WJ_HX_";
    /// <summary>
    /// 武器火焰
    /// </summary>
    public const string WeaponFire = "UI_ZD_GW_Fire_";
    /// <summary>
    /// 武器冰雪
    /// </summary>
    public const string WeaponIce = "UI_ZD_GW_Ice_";
    /// <summary>
    /// 武器雷电
    /// </summary>
    public const string WeaponLt = "UI_ZD_GW_Lt_";

    /// <summary>
    /// Extra horizontal space between neighbouring characters. It is added (n-1) times to the total
    /// width and once after each placed image.
    /// </summary>
    private float mGap = 0f;
    /// <summary>
    /// Pool key passed to MonoObjectPool.spawn; if the pool returns null, the layout stops with
    /// only the images placed so far.
    /// </summary>
    private string ImagePrefabName = "ImageForFont";

    /// <summary>
    /// Ownership list of every image spawned for the current text, which reset recycles and clears.
    /// </summary>
    private List<GameObject> mGameObjs = new List<GameObject>();
    /// <summary>
    /// Scaled size of each character, indexed like the string; the second layout pass reads widths
    /// from here.
    /// </summary>
    private List<Vector2> mSizes = new List<Vector2>();

    private float mScale = 1.0f;
    /// <summary>
    /// Scale used when measuring the character 'B'; every other character uses mScale.
    /// </summary>
    private float mBaoJiScale = 1.0f;

    /// <summary>
    /// 动态数字前缀
    /// </summary>
    public const string ZD_NUM_SS = "UI_ZD_GW_SS_";
    public const string zhandouli = "UI_TY_zdl_";
    public const string viplv = "UI_TY_vip_";

    public override void Awake()
    {
        base.Awake();
        mRectTrans = getComponent<RectTransform>();
    }
     
	/// <summary>
	/// 设置字符串
	/// </summary>
	/// <param name="value">字符串值</param>
	/// <param name="prefix">字符前缀</param>
    /// <param name="atlasName">图集名称</param>
	public virtual void setTxt2(string value, string prefix = null, string atlasName = null, float scale = 1.0f, float baoJiScale = 1.0f)
	{
		setTxt(value, prefix, atlasName, scale, baoJiScale);
	}

    
    public virtual void setTxt(string value, string prefix = null, string atlasName = null, float scale = 1.0f, float baoJiScale = 1.0f)
    {
        // An empty value returns before reset, so the previous text stays shown.
        if (value.isNullOrEmpty())
        {
            return;
        }
        reset();
        mScale = scale;
        mBaoJiScale = baoJiScale;
		char[] charArray = value.ToCharArray();
        if(null == charArray)
        {
            return;
        }
		float totalWidth = 0f;
		Vector2 spriteSize = Vector2.zero;
        float finalScale = 1.0f;

        string localAtlasName = null;
        localAtlasName = "paihangbang";
        

		// First pass measures each character's sprite rect. A missing sprite (zero width or
		// height) aborts after reset has already run, so nothing is drawn.
		for (int i = 0; i < charArray.Length; i++) {
			UnityEngine.Rect spriteRect = UIAtlasManager.Singleton.GetSpriteRect(localAtlasName, prefix + charArray[i]);
			if (spriteRect.width == 0 || spriteRect.height == 0) {
				return;
			}
            if(charArray[i] == 'B')
            {
                finalScale = baoJiScale;
            }
            else
            {
                finalScale = mScale;
            }
			spriteSize.x = spriteRect.width * finalScale;
			spriteSize.y = spriteRect.height * finalScale;
            totalWidth += spriteRect.width * finalScale;
			mSizes.Add (spriteSize);
		}
		totalWidth += (charArray.Length - 1) * mGap;

        // Starting half the total width left of the centre centres the row. For example, widths 20
        // and 30 with no gap give a total of 50, a start of -25 and centres at -15 and 10.
        float initWidth = -totalWidth / 2;
        if (localAtlasName == "EVDATO_Font")
        {
            initWidth = 0;
        }
		// Second pass: each image's centre is the running edge plus half its width, then the edge
		// moves past the other half and the gap.
		for (int i = 0; i < charArray.Length; i++) {
            GameObject imgObj = MonoObjectPool.Singleton.spawn(ImagePrefabName);
            if (imgObj == null)
            {
                Debug.LogError("  go == null  atlasName:" + atlasName);
                return;
            }
            mGameObjs.Add(imgObj);
            Image img = imgObj.getOrAddComponent<Image>();
            if (img == null)
            {
                Debug.LogError(" img == null  atlasName:" + atlasName);
                return;
            }
            Res.Singleton.SetImageSprite(img,  localAtlasName,  prefix + charArray[i], true);
            if (img == null)
            {
                Debug.LogError(" img == null  222  atlasName:" + atlasName);
                return;
            }
            img.SetNativeSize();

            // Passing false keeps the local position and scale set below relative to this
            // transform.
            imgObj.transform.SetParent(this.TransformExt, false);
            if (localAtlasName == "EVDATO_Font")
            {
                    if (i == 0)
                    {
                        initWidth = 0;
                    }
                    else
                    {
                        initWidth += mSizes[i].x * 0.5f;
                    }
            
            }
            else { initWidth += mSizes[i].x * 0.5f; }
			img.rectTransform.localPosition = new Vector3 (initWidth, 0, 0);
            img.rectTransform.localScale = new Vector3(mScale, mScale, 1);
			initWidth += mSizes [i].x * 0.5f + mGap;
		}
    }


    /// <summary>
    /// 设置字符串,带结算框宽度，使字体在结算框中居中显示
    /// </summary>
    /// <param name="value">字符串值</param>
    /// <param name="prefix">字符前缀</param>
    /// <param name="atlasName">图集名称</param>
    public virtual void setTxt3(string value, float offsetWidth, string prefix = null, string atlasName = null, float scale = 1.0f, float baoJiScale = 1.0f)
    {
        if (value.isNullOrEmpty())
        {
            return;
        }
        reset();
        mScale = scale;
        mBaoJiScale = baoJiScale;
        char[] charArray = value.ToCharArray();
        if (null == charArray)
        {
            return;
        }
        Sprite sprite = null;
        float totalWidth = 0f;
        Vector2 spriteSize = Vector2.zero;
        float finalScale = 1.0f;

        
        // One pooled image is borrowed only to load each sprite and read its textureRect size,
        // then recycled before layout. If a sprite fails to load, the image is recycled and the
        // method returns.
        GameObject go = MonoObjectPool.Singleton.spawn(ImagePrefabName);
        if (go == null)
        {
            return;
        }
        Image img = go.GetComponent<Image>();
        if (img == null)
        {
            return;
        }

        for (int i = 0; i < charArray.Length; i++)
        {
            Res.Singleton.SetImageSprite(img, "EVDATO_Font", prefix + charArray[i], true);
            if (img.sprite == null)
            {
                go.recycle();
                return;
            }
            sprite = img.sprite;
            if(charArray[i] == 'B')
            {
                finalScale = baoJiScale;
            }
            else
            {
                finalScale = mScale;
            }
            spriteSize.x = sprite.textureRect.width * finalScale;
            spriteSize.y = sprite.textureRect.height * finalScale;
            totalWidth += sprite.textureRect.width * finalScale;
            mSizes.Add(spriteSize);
        }
        go.recycle();
        totalWidth += (charArray.Length - 1) * mGap;

        // The row starts at the left edge of a box offsetWidth wide, centred on this transform.
        // For example, offsetWidth 100 and a first width of 20 put the first centre at -40.
        float initWidth = -offsetWidth / 2;
        for (int i = 0; i < charArray.Length; i++)
        {
            go = MonoObjectPool.Singleton.spawn(ImagePrefabName);
            if (go == null)
            {
                return;
            }
            mGameObjs.Add(go);

            img = go.GetComponent<Image>();
            if (img == null)
            {
                return;
            }
            Res.Singleton.SetImageSprite(img,  "EVDATO_Font",  prefix + charArray[i], true);
            if (img == null)
            {
                return;
            }
            img.SetNativeSize();

            go.transform.SetParent(this.TransformExt, false);

            initWidth += mSizes[i].x * 0.5f ;
            img.rectTransform.localPosition = new Vector3(initWidth, 0, 0);
            img.rectTransform.localScale = new Vector3(mScale, mScale, 1);
            initWidth += mSizes[i].x * 0.5f + mGap;

        }
    }

    /// <summary>
    /// 当池子里spawn时调用
    /// </summary>
    public virtual void onSpawn()
    {
        
    }

    /// <summary>
    /// 重置图片、大小，释放内存池引用。必须调用一次
    /// </summary>
    public virtual void reset()
	{
		// Returns every spawned image to the pool. Clearing both lists keeps the mSizes indices
		// aligned with the next string.
		foreach (var item in mGameObjs)
		{
			item.recycle();
		}
		mGameObjs.Clear();
		mSizes.Clear();
	}

    /// <summary>
    /// 当回收时调用
    /// </summary>
    public virtual void onRecycle()
    {
        // When this object itself goes back to a pool, its character images go back too.
        this.reset();
    }

}
