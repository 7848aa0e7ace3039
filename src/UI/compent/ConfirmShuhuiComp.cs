/*
 * Fills the confirmation popup shown before a recovery request. DoStart binds the child widgets
 * and sets the prompt text once. Each displayView call clears the cost panel and adds one
 * CostResCellComp row for each ShuhuiResComp passed in, in list order.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ConfirmShuhuiComp : ComponentEx {

	[AutoBind("ConfirmText", AutoBindAttribute.InitState.NotInit, false)]
	public Text ui_ConfirmText;

	[AutoBind("CostResCell", AutoBindAttribute.InitState.NotInit, false)]
	public Transform ui_CostResCell;

	[AutoBind("CostResPanel", AutoBindAttribute.InitState.NotInit, false)]
	public Transform ui_CostResPanel;

	public void DoStart(GameObject go) {
		AutoSetGoProperty (this, go);

		ui_ConfirmText.text = BeanFactory.getLanguageContent (10336);
	}

	public void displayView(List<ShuhuiResComp> shuishouResCompList) {
		// DestroyImmediate shrinks childCount at once, so i-- holds i at 0 until the panel is
		// empty.
		for (int i = 0; i < ui_CostResPanel.childCount; i++) {
			DestroyImmediate (ui_CostResPanel.GetChild (i).gameObject);	
			i--;
		}

		for (int i = 0; i < shuishouResCompList.Count; i++) {
			GameObject cell = Instantiate (ui_CostResCell.gameObject);
			cell.transform.SetParent (ui_CostResPanel);
			cell.transform.localPosition = Vector3.zero;
			cell.transform.localScale = Vector3.one;

			CostResCellComp cellComp = new CostResCellComp ();
			cellComp.DoStart (cell, shuishouResCompList[i]);
			cell.SetActive (true);
		}
	}

}
