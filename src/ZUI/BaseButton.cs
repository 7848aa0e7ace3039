/*
 * Wraps a UI Button to add display effects and click handling. The constructor runs DoStart, which
 * maps IsSign values to effects and registers BaseOnClick. Setting Interactable or IsSign then
 * applies the effect mapped to the new value, if one is registered. Each click applies the current
 * effect and then advances it through a fixed cycle.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Common;
using UnityEngine.UI;

public class BaseButton 
{

	public enum DisplayEffectType
    {
        None,
        Light,
		Dark,
		Gray,
    }

    public enum SoundEffectID
    {
        White,
        Black
    }


	DisplayEffectType displayEffectType = DisplayEffectType.Light;
    /// <summary>
    /// Effects per interactable state. This stays empty until SetInteractableWithDisplayEffect is
    /// called, so setting Interactable alone applies no effect.
    /// </summary>
    Dictionary<bool, DisplayEffectType> interActDict = new Dictionary<bool, DisplayEffectType>();
    Dictionary<bool, DisplayEffectType> signDict = new Dictionary<bool, DisplayEffectType>();

    Button mBtn;

    bool mIsSign = false;

	Image m_image;

    public bool isSoundEffectOn = false;

    public SoundEffectID soundEffectId = SoundEffectID.White;

    public bool isMath = false;

    public BaseButton(Button btn)
    {
        DoStart(btn);
    }

    public Button Btn
    {
        get { return mBtn; }
        set { mBtn = value; }
    }

    public bool Interactable
    {
        get { return Btn.interactable; }
        set
        {
            Btn.interactable = value;
            if (interActDict.ContainsKey(Btn.interactable))
            {
                SetDisplayEffect(interActDict[Btn.interactable]);
            }
        }
    }

    public bool IsSign
    {
        get { return mIsSign; }
        set
        {
            mIsSign = value;
            if (signDict.ContainsKey(mIsSign))
            {
                SetDisplayEffect(signDict[mIsSign]);
            }
        }
    }


    /// <summary>
    /// Virtual and called from the base constructor, so an override runs before the subclass
    /// constructor body.
    /// </summary>
    protected virtual void DoStart(Button btn)
    {
        Btn = btn;
		m_image = btn.GetComponent<Image>();

        // Maps true to Light and false to Gray. The second call leaves IsSign false, so a new
        // button starts with the Gray effect.
        SetIsSignWithDisplayEffect(true, DisplayEffectType.Light);
        SetIsSignWithDisplayEffect(false, DisplayEffectType.Gray);

        var a = signDict[mIsSign];
        AddListener(BaseOnClick);
    }

    public void SetInteractableWithDisplayEffect(bool interact, DisplayEffectType t)
    {
        interActDict[interact] = t;
        Interactable = interact;
    }

    public void SetIsSignWithDisplayEffect(bool sign, DisplayEffectType t)
    {
        signDict[sign] = t;
        IsSign = sign;
    }

    public void SetDisplayEffect(DisplayEffectType t)
    {
        displayEffectType = t;
        SetShader(t);
    }


    void SetShader(DisplayEffectType t)
    {
    }

    public virtual void InvokeOnClick()
    {
        Btn.onClick.Invoke();
    }

    public virtual void AddListener(UnityEngine.Events.UnityAction handler)
    {
        RemoveListener(handler);
        Btn.onClick.AddListener(BaseOnClick);
        // Any other handler is added after BaseOnClick, so BaseOnClick runs first. Removing both
        // beforehand keeps repeated calls from adding duplicates. Passing BaseOnClick itself adds
        // it only once, because delegates to the same method on the same object compare equal.
        if (!handler.Equals(new UnityEngine.Events.UnityAction(BaseOnClick)))
        {
            Btn.onClick.AddListener(handler);
        }
    }

    public virtual void RemoveListener(UnityEngine.Events.UnityAction handler)
    {
        Btn.onClick.RemoveListener(BaseOnClick);
        Btn.onClick.RemoveListener(handler);
    }

    public virtual void RemoveAllListeners()
    {
        Btn.onClick.RemoveAllListeners();
    }


    void OnDestory()
    {
        reset();
    }

    public virtual void reset()
    {
        // Also drops BaseOnClick and empties both effect maps, so later Interactable or IsSign
        // changes apply nothing until new mappings are set.
        RemoveAllListeners();
        signDict.Clear();
        interActDict.Clear();
        isSoundEffectOn = false;
    }

    public void testMathf()
    {
        Logger.err("begin:" + System.DateTime.Now.Second);
        float f = 0;
        for (int i = 0; i < 1000000; ++i)
        {
            f = Mathf.Abs(98.5f);
        }
        Logger.err("end" + System.DateTime.Now.Second);
    }

    public void testCustom()
    {
        Logger.err("begin" + System.DateTime.Now.Second);
        float f = 0;
        for (int i = 0; i < 1000000; ++i)
        {
            f = 98.5f;
        }
        Logger.err("end" + System.DateTime.Now.Second);
    }

    void BaseOnClick()
    {
        SetShader(displayEffectType);
        // The cycle runs Dark, Gray, Light, None and back to Dark. After DoStart, the first click
        // applies Gray and moves on to Light.
        if (displayEffectType == DisplayEffectType.Dark)
        {
            displayEffectType = DisplayEffectType.Gray;
        }
        else if (displayEffectType == DisplayEffectType.Gray)
        {
            displayEffectType = DisplayEffectType.Light;
        }
        else if (displayEffectType == DisplayEffectType.Light)
        {
            displayEffectType = DisplayEffectType.None;
        }
        else if (displayEffectType == DisplayEffectType.None)
        {
            displayEffectType = DisplayEffectType.Dark;
        }
    }

    
}
