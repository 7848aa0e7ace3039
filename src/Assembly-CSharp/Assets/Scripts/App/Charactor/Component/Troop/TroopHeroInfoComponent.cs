/// <summary>
/// Fills one hero card in a troop view from a c_HeroData, or shows a placeholder when the slot has
/// no hero. DoStart binds the UI fields to a GameObject and looks up three optional child images by
/// name. It then stores the display type and calls displayView, which uses setStarCount,
/// setIsCanPaibing and setIsGray. The normal mode greys out heroes that are not free and hides the
/// status widgets. The detail mode is never greyed and shows status text, a tag icon and a card
/// frame that depends on isAwake. isOpen and isLock only rewrite the placeholder text of a locked
/// slot.
/// </summary>
public class TroopHeroInfoComponent : ComponentEx {

	public enum TroopHeroInfoType
	{
		normal,
		detail,
	}


	public c_HeroData hero = null;
	
	public UnityEngine.UI.Image 	ui_HeroImage 		= null;
	public UnityEngine.UI.Text 		ui_NameText 		= null;
	public UnityEngine.UI.Text 		ui_LvText 			= null;
	public UnityEngine.UI.Text 		ui_GongjiJuliText 	= null;
	public UnityEngine.UI.Text 		ui_zhuangtaiText 	= null;
	public UnityEngine.UI.Text 		ui_daojishiText 	= null;
	public UnityEngine.UI.Image 	ui_daibingleixing 	= null;
	public UnityEngine.UI.Image 	ui_StarImage 		= null;
	public UIScrollRectEx 			ui_StarListView 	= null;
	public UnityEngine.UI.Image 	ui_jipinImage 		= null;	
	public UnityEngine.Transform 	ui_StarListPanel 	= null;			
	public UnityEngine.UI.Text 		ui_TroopTypeText 	= null;
	public  UnityEngine.UI.Image 	tagImg				= null;	
	public  UnityEngine.UI.Image 	HeroCardBg			= null;				
	public  UnityEngine.UI.Image 	zhuangtaiTextBg		= null;						

	/// <summary>
	/// Set by setIsCanPaibing: true only for HeroStatusType.Free. displayView reads it to decide
	/// whether the card is greyed.
	/// </summary>
	public bool isCanPaiBing;

	public TroopHeroInfoType type;
	

	public void DoStart(UnityEngine.GameObject go, c_HeroData heroData, TroopHeroInfoType  type = TroopHeroInfoType.normal) {
		this.AutoSetGoProperty(this, go);

		// tagImg, HeroCardBg and zhuangtaiTextBg may be missing from the prefab, so they stay null
		// and every later use checks for null first.
		UnityEngine.Transform tagImgTrans = ToolsEx.FindScriptInChilds<UnityEngine.Transform>(gameObject,"tagImg");
		if (tagImgTrans != null)
		{
			tagImg = tagImgTrans.GetComponent<UnityEngine.UI.Image>();
		}
		
		tagImgTrans = ToolsEx.FindScriptInChilds<UnityEngine.Transform>(gameObject,"HeroCardBg");
		if (tagImgTrans != null)
		{
			HeroCardBg = tagImgTrans.GetComponent<UnityEngine.UI.Image>();
		}	
		
		tagImgTrans = ToolsEx.FindScriptInChilds<UnityEngine.Transform>(gameObject,"zhuangtaiTextBg");
		if (tagImgTrans != null)
		{
			zhuangtaiTextBg = tagImgTrans.GetComponent<UnityEngine.UI.Image>();
		}	

		// type must be set before displayView, because displayView and setIsGray both branch on
		// it.
		this.type = type;
		gameObject.SetActive(true);
		displayView(heroData);
	}
	
	public void displayView(c_HeroData heroData)
	{
		hero = heroData;
	
		// 无英雄时 显示时什么兵种 包含空值显示
		if (heroData != null)
		{
			if(HeroCardBg!=null)
			{
				HeroCardBg.gameObject.SetActive(true);
			}
			ui_HeroImage.gameObject.SetActive(true);
			ui_TroopTypeText.gameObject.SetActive(false);
			SingletonTemplate<Res>.Singleton.SetImageSprite(ui_HeroImage,hero.heroConfig.avatarPic);
			ui_NameText.text = hero.heroConfig.name;
			ui_LvText.text = "Lv."+hero.Level.ToString();
			ui_GongjiJuliText.text = hero.attackDistance.ToString();
			SingletonTemplate<Res>.Singleton.SetImageSprite(ui_daibingleixing,hero.soldierPic);
			setStarCount(hero.heroConfig.rank);
			setIsCanPaibing(hero.heroStatus);
			// The grey state is read from isCanPaiBing, so setIsCanPaibing has to run first.
			setIsGray(!isCanPaiBing);
			SingletonTemplate<Res>.Singleton.SetImageSprite( ui_jipinImage,heroData.qualityPic);
			if(type == TroopHeroInfoType.normal)
			{
				ui_daojishiText.gameObject.SetActive(false);
				ui_zhuangtaiText.gameObject.SetActive(false);
				
				if(tagImg!=null)
				{
					tagImg.gameObject.SetActive(false);
				}

				if(zhuangtaiTextBg!=null)
				{
					zhuangtaiTextBg.gameObject.SetActive(false);
				}				
			}
			else
			{

				ui_daojishiText.gameObject.SetActive(false);
				ui_zhuangtaiText.gameObject.SetActive(true);
				
				ui_zhuangtaiText.text = hero.statusText;
				
				if(zhuangtaiTextBg!=null)
				{
					// The status background is shown only when the status text is not empty.
					zhuangtaiTextBg.gameObject.SetActive(!string.IsNullOrEmpty(ui_zhuangtaiText.text));
				}
				
				
				if(tagImg!=null)
				{
					tagImg.gameObject.SetActive(true);
					SingletonTemplate<Res>.Singleton.SetImageSprite(tagImg,hero.heroConfig.tag);
				}
				
				
				if(HeroCardBg!=null)
				{
					string bgIconName =  hero.isAwake ?  "hero_jinhuakapai" : "hero_paikuang"; 
					SingletonTemplate<Res>.Singleton.SetImageSprite(HeroCardBg,bgIconName);
				}
			}			
		}
		else
		{
			if(HeroCardBg!=null)
			{
				HeroCardBg.gameObject.SetActive(false);
			}			
			
			ui_HeroImage.gameObject.SetActive(false);
			ui_TroopTypeText.gameObject.SetActive(true);
			// For an empty slot the card art is hidden, and the troop type text shows language
			// entry 10010 instead.
			ui_TroopTypeText.text = BeanFactory.getLanguageContent(10010); 
		}
	
	}
	
	public void isOpen(bool isOpen,int curIndex)
	{
		if(!isOpen)
		{
			// The slot index is zero-based but the level shown is one-based: curIndex 2 shows
			// Lv.3.
			int num = curIndex+1;
			
			ui_TroopTypeText.text = BeanFactory.getLanguageContent(10023)+"\n全息沙盘Lv."+num+"开放";
			ui_TroopTypeText.color = UnityEngine.Color.red;
		}
	}
	
	public void isLock(bool isLock,int curIndex)
	{
		if(!isLock)
		{
			// Uses the same one-based level as isOpen, but the red colour comes from a rich-text
			// tag rather than from the Text colour.
			int num = curIndex+1;
			
			ui_TroopTypeText.text = "<color=#ff0707>"+BeanFactory.getLanguageContent(10023)+"\n太空港Lv."+num+"开放</color>";
		}
	}

	public void setStarCount(int count)
	{
		// Each star is a clone of the ui_StarImage template, placed under ui_StarListPanel with
		// unit scale and zero local position.
		for(int i = 0; i < count;i ++)
		{
			UnityEngine.GameObject star = UnityEngine.GameObject.Instantiate(ui_StarImage.gameObject) as UnityEngine.GameObject;

			star.SetActive(true);
			star.transform.SetParent(ui_StarListPanel);
			star.transform.localScale=new UnityEngine.Vector3(1,1,1);
			star.transform.localPosition=new UnityEngine.Vector3(0,0,0);
		}
		// The scroll offset is read before the relayout and restored afterwards, so rebuilding the
		// list does not move the view.
		float offset = ui_StarListView.GetOffset();
		ui_StarListView.ReListChildern();
		ui_StarListView.Reposition(true, true);
		ui_StarListView.GotoOffset(offset);
	}
	
	public bool setIsCanPaibing(HeroStatusType status)
	{
		if (status == HeroStatusType.Free)
		{
			isCanPaiBing=true;
		}
		else
		{
			isCanPaiBing=false;
		}
		
		return isCanPaiBing;
	}

	public void setIsGray(bool isGray)
	{
		// Only normal cards are greyed; detail cards are always set back to normal colour,
		// whatever isGray is.
		if(type == TroopHeroInfoType.normal)
		{
			gameObject.setToGray(isGray);
		}
		else
		{
			gameObject.setToGray(false);
		}
	}
}
