/*
 * Routes a Button click to one callback that receives this GameObject. InitCallBack first unhooks
 * the earlier registration, then uses the given Button, this object's Button or a newly added one;
 * a second call replaces the callback instead of adding one, and destruction unhooks it.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using UnityEngine.Events;

/// <summary>
/// Button Manager 
/// </summary>
public class ButtonClickSender : MonoBehaviour {
	private Action<GameObject> cbAction;
    private Button button;

    public void InitCallBack(Action<GameObject> callback, Button btn = null) {
        Clear();

        if (btn == null)
        {
            btn = this.GetComponent<Button>();
            if (btn == null)
            {
                btn = this.gameObject.AddComponent<Button>();
            }
        }
        this.button = btn;
        btn.onClick.AddListener(OnClick);

        this.cbAction = callback;
    }

    void OnClick()
    {
        if (this.cbAction != null)
        {
            this.cbAction(this.gameObject);
        }
    }

    private void Clear()
    {
        if (button != null)
        {
            button.onClick.RemoveListener(OnClick);
        }
        this.cbAction = null;
    }

    void OnDestroy()
    {
        Clear();
    }
}
