/*
 * List row that binds its UI, keeps the owning window, shows or hides its background and sets the
 * name and rank texts.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerDetailRankItem
	: BaseBehaviour
{
	public Image ui_ImgBg;
	public Text ui_TxtName;
	public Text ui_TxtRank;

	private BaseWindow owner;

    public void setData(string name,string rank,bool showBG,BaseWindow win)
    {
		this.AutoSetUIProperty<PlayerDetailRankItem>(this);
		owner = win;

		this.ui_ImgBg.gameObject.SetActive(showBG);
		this.ui_TxtName.text = name;
		this.ui_TxtRank.text = rank;
    }
}
