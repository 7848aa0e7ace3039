/*
 * Checkbox toggled by pointer clicks; its state lives in Target's active flag when Target is set,
 * otherwise in isValueOn, and each change is reported to an optional ZUICheckBoxGroup and to the
 * OnValueChanged action.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ZUICheckBox : MonoBehaviour, IPointerClickHandler
{
	public Graphic Target;
	public ZUICheckBoxGroup Group;
	[SetProperty("isOn")]
	[SerializeField]
	private bool isValueOn;
	public bool isOn
	{
		get
		{
			if (Target != null)
				return Target.gameObject.activeSelf;
			else
				return isValueOn;
		}
		set
		{
			isValueOn = value;
			if (Target != null)
				Target.gameObject.SetActive(value);
			// The group may set isOn again on this box or another one from inside this setter.
			if (Group != null)
				Group.NotifyBoxChange(this);
			if (OnValueChanged != null)
				OnValueChanged(value);
		}
	}
	public Action<bool> OnValueChanged;
	private void Awake()
	{
		// Registers with the group in Awake, before the group's Start adjusts the count of checked
		// boxes.
		if (Group != null)
			Group.AddCheckBox(this);
	}
	// Use this for initialization
	void Start()
	{

	}
	public void OnPointerClick(PointerEventData eventData)
	{
		isOn = !isOn;
	}
}
