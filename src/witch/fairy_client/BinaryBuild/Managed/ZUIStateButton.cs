/*
 * Lets one Button show one of several graphics and run that state's callback when clicked. Start
 * moves the serialized States into a dictionary keyed by StateID, hides every graphic and hooks
 * the button's click. setState swaps which graphic is visible and used as the button's target
 * graphic, and a click calls the current state's Call delegate. addCallBack and setState do
 * nothing until Start has built the dictionary.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

[System.Serializable]
public class ZUIButtonState
{
    public delegate void CallBack();
    public int StateID;
    public Graphic Pic;
    public CallBack Call;
}

[RequireComponent(typeof(Button))]
public class ZUIStateButton : MonoBehaviour
{
    public ZUIButtonState[] States;

    private Button mBtn;

    private Dictionary<int, ZUIButtonState> mStates;

    private int mCurrentStateID;

    private void initDic()
    {
        if (States == null)
        {
            return;
        }
        mStates = new Dictionary<int, ZUIButtonState>();
        foreach (var item in States)
        {
            if (item.Pic != null)
            {
                item.Pic.enabled = false;
            }
            // A repeated StateID makes Dictionary.Add throw.
            mStates.Add(item.StateID, item);
        }
        // Clearing the array leaves the dictionary as the only copy of the states.
        States = null;
    }

    void Start()
    {
        initDic();
        mBtn = GetComponent<Button>();
        mBtn.onClick.AddListener(onClick);
    }

    void OnDestroy()
    {
        mBtn.onClick.RemoveListener(onClick);
        mBtn = null;
        mStates = null;
    }

    void onClick()
    {
        if (mStates == null)
        {
            return;
        }
        if (!mStates.ContainsKey(mCurrentStateID))
        {
            return;
        }
        if (mStates[mCurrentStateID].Call != null)
        {
            mStates[mCurrentStateID].Call();
        }
    }

    public void addCallBack(int stateId, ZUIButtonState.CallBack callBack)
    {
        if (mStates == null)
        {
            return;
        }
        if (!mStates.ContainsKey(stateId))
        {
            return;
        }
        mStates[stateId].Call += callBack;
    }

    public void setState(int stateId)
    {
        if (mStates == null)
        {
            return;
        }        
        if (!mStates.ContainsKey(stateId))
        {
            return;
        }
        // mCurrentStateID starts at 0, so the first call hides a graphic only if a state 0 exists.
        if (mStates.ContainsKey(mCurrentStateID) && mStates[mCurrentStateID].Pic != null)
        {
            mStates[mCurrentStateID].Pic.enabled = false;
        }
        mCurrentStateID = stateId;
        if (mStates[mCurrentStateID].Pic != null)
        {
            mStates[mCurrentStateID].Pic.enabled = true;
        }
        mBtn.targetGraphic = mStates[mCurrentStateID].Pic;
    }
}
