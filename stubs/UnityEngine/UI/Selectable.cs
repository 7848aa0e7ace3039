// Stand-in for UnityEngine.UI selectables (Selectable, Button, Toggle, ToggleGroup, Slider, Scrollbar, InputField, Dropdown) of the Unity engine: plain state with their events.
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public partial class Selectable : UIBehaviour, IPointerDownHandler, IPointerUpHandler, IDeselectHandler
    {
        [SerializeField] bool m_Interactable = true;
        Graphic m_TargetGraphic;
        /// As the editor sets it when a Selectable is added: the Graphic on the same object unless set otherwise.
        public Graphic targetGraphic { get => m_TargetGraphic ? m_TargetGraphic : (m_TargetGraphic = GetComponent<Graphic>()); set => m_TargetGraphic = value; }
        public Image image { get => targetGraphic as Image; set => targetGraphic = value; }
        public virtual bool interactable { get => m_Interactable; set => m_Interactable = value; }
        // Interactable when it is and no enabled CanvasGroup above it says otherwise.
        public virtual bool IsInteractable()
        {
            if (!m_Interactable) return false;
            // Walks to the root; Unity stops at a CanvasGroup with ignoreParentGroups set, which
            // is never read here.
            for (var t = transform; t != null; t = t.parent)
                foreach (var g in t.GetComponents<CanvasGroup>())
                    if (g.enabled && !g.interactable) return false;
            return true;
        }
        public virtual void OnPointerDown(PointerEventData eventData)
        {
            // Unity also needs navigation other than None and an EventSystem before selecting, and
            // starts a pressed transition; this stub does neither.
            if (eventData.button == PointerEventData.InputButton.Left && IsInteractable()) EventSystem.current.SetSelectedGameObject(gameObject, eventData);
        }
        public virtual void OnPointerUp(PointerEventData eventData) { }
        public virtual void OnDeselect(BaseEventData eventData) { }
    }

    // Clicks (left button) and submits invoke onClick when active and interactable.
    public partial class Button : Selectable, IPointerClickHandler, ISubmitHandler
    {
        [Serializable] public partial class ButtonClickedEvent : UnityEvent { }
        [SerializeField] ButtonClickedEvent m_OnClick = new ButtonClickedEvent();
        public ButtonClickedEvent onClick { get => m_OnClick; set => m_OnClick = value; }
        void Press() { if (IsActive() && IsInteractable()) m_OnClick.Invoke(); }
        public virtual void OnPointerClick(PointerEventData eventData) { if (eventData.button == PointerEventData.InputButton.Left) Press(); }
        public virtual void OnSubmit(BaseEventData eventData) { Press(); }
    }

    // isOn raises onValueChanged when it changes; in a group, turning one on turns the others off, and the last one can
    // only be turned off when the group allows it.
    public partial class Toggle : Selectable, IPointerClickHandler, ISubmitHandler
    {
        [Serializable] public partial class ToggleEvent : UnityEvent<bool> { }
        [SerializeField] bool m_IsOn;
        [SerializeField] ToggleGroup m_Group;
        public ToggleEvent onValueChanged = new ToggleEvent();
        public bool isOn { get => m_IsOn; set => Set(value, true); }
        public void SetIsOnWithoutNotify(bool value) { Set(value, false); }
        public ToggleGroup group
        {
            get => m_Group;
            set
            {
                if (m_Group != null) m_Group.UnregisterToggle(this);
                m_Group = value;
                if (value != null && IsActive()) { value.RegisterToggle(this); if (m_IsOn) value.NotifyToggleOn(this); }
            }
        }
        /// <summary>
        /// Only registers; Unity's Toggle also turns the group's other toggles off here when this
        /// one is on.
        /// </summary>
        protected override void OnEnable() { if (m_Group != null) m_Group.RegisterToggle(this); }
        protected override void OnDisable() { if (m_Group != null) m_Group.UnregisterToggle(this); }
        void Set(bool value, bool sendCallback)
        {
            if (m_IsOn == value) return;
            m_IsOn = value;
            // Unity also requires the group itself to be active and enabled; this stub checks only
            // the toggle.
            if (m_Group != null && IsActive() && (m_IsOn || (!m_Group.AnyTogglesOn() && !m_Group.allowSwitchOff)))
            {
                m_IsOn = true;
                m_Group.NotifyToggleOn(this, sendCallback);
            }
            if (sendCallback) onValueChanged.Invoke(m_IsOn);
        }
        void InternalToggle() { if (IsActive() && IsInteractable()) isOn = !isOn; }
        public virtual void OnPointerClick(PointerEventData eventData) { if (eventData.button == PointerEventData.InputButton.Left) InternalToggle(); }
        public virtual void OnSubmit(BaseEventData eventData) { InternalToggle(); }
    }

    public partial class ToggleGroup : UIBehaviour
    {
        [SerializeField] bool m_AllowSwitchOff;
        [NonSerialized] List<Toggle> m_Toggles = new List<Toggle>();
        public bool allowSwitchOff { get => m_AllowSwitchOff; set => m_AllowSwitchOff = value; }
        public void NotifyToggleOn(Toggle toggle, bool sendCallback = true)
        {
            // Unity throws when toggle is not registered in this group; here any toggle just turns
            // the registered others off.
            foreach (var t in m_Toggles.ToArray())
                if (t != toggle) { if (sendCallback) t.isOn = false; else t.SetIsOnWithoutNotify(false); }
        }
        public void RegisterToggle(Toggle toggle) { if (!m_Toggles.Contains(toggle)) m_Toggles.Add(toggle); }
        public void UnregisterToggle(Toggle toggle) { m_Toggles.Remove(toggle); }
        public bool AnyTogglesOn() => m_Toggles.Exists(t => t.isOn);
    }

    // value is clamped to [minValue, maxValue] (rounded with wholeNumbers) and raises onValueChanged when it changes.
    public partial class Slider : Selectable
    {
        [Serializable] public partial class SliderEvent : UnityEvent<float> { }
        [SerializeField] float m_MinValue, m_MaxValue = 1f, m_Value;
        [SerializeField] bool m_WholeNumbers;
        public SliderEvent onValueChanged = new SliderEvent();
        public float minValue { get => m_MinValue; set { m_MinValue = value; Set(m_Value, true); } }
        public float maxValue { get => m_MaxValue; set { m_MaxValue = value; Set(m_Value, true); } }
        public bool wholeNumbers { get => m_WholeNumbers; set { m_WholeNumbers = value; Set(m_Value, true); } }
        public virtual float value { get => m_Value; set => Set(value, true); }
        public float normalizedValue
        {
            get => Mathf.Approximately(m_MinValue, m_MaxValue) ? 0f : Mathf.InverseLerp(m_MinValue, m_MaxValue, m_Value);
            set => this.value = Mathf.Lerp(m_MinValue, m_MaxValue, value);
        }
        public virtual void SetValueWithoutNotify(float input) { Set(input, false); }
        protected virtual void Set(float input, bool sendCallback)
        {
            // Only the value changes; Unity also moves the fill and handle.
            float v = Mathf.Clamp(input, m_MinValue, m_MaxValue);
            if (m_WholeNumbers) v = Mathf.Round(v);
            if (m_Value == v) return;
            m_Value = v;
            if (sendCallback) onValueChanged.Invoke(v);
        }
    }

    public partial class Scrollbar : Selectable
    {
        [Serializable] public partial class ScrollEvent : UnityEvent<float> { }
        [SerializeField] float m_Value;
        public ScrollEvent onValueChanged = new ScrollEvent();
        /// <summary>
        /// Clamped to 0..1 only; Unity's Scrollbar also has size and numberOfSteps, and snaps value
        /// to those steps.
        /// </summary>
        public float value { get => m_Value; set { float v = Mathf.Clamp01(value); if (m_Value != v) { m_Value = v; onValueChanged.Invoke(v); } } }
    }

    // Text entry: text is cut to characterLimit and filtered by contentType, raising onValueChanged; the label (textComponent) shows it
    // (asterisks for passwords) and the placeholder is enabled while it is empty. A click focuses the field; leaving it
    // (DeactivateInputField, or another object being selected) raises onEndEdit.
    public partial class InputField : Selectable, IPointerClickHandler, ISubmitHandler
    {
        public enum ContentType { Standard, Autocorrected, IntegerNumber, DecimalNumber, Alphanumeric, Name, EmailAddress, Password, Pin, Custom }
        public enum LineType { SingleLine, MultiLineSubmit, MultiLineNewline }
        [Serializable] public partial class SubmitEvent : UnityEvent<string> { }
        [Serializable] public partial class OnChangeEvent : UnityEvent<string> { }
        [SerializeField] protected string m_Text = string.Empty;
        public Text textComponent;
        public Graphic placeholder;
        public int characterLimit;
        public ContentType contentType;
        public LineType lineType;
        public SubmitEvent onEndEdit = new SubmitEvent();
        public OnChangeEvent onValueChanged = new OnChangeEvent();
        public OnChangeEvent onValueChange { get => onValueChanged; set => onValueChanged = value; }
        public bool isFocused { get; private set; }
        public virtual string text { get => m_Text; set => SetText(value, true); }
        public void SetTextWithoutNotify(string input) { SetText(input, false); }
        void SetText(string value, bool sendCallback)
        {
            value ??= "";
            // Unity allows '-' only first and one '.', and also filters Name and EmailAddress.
            if (contentType == ContentType.IntegerNumber || contentType == ContentType.Pin) value = Filter(value, c => char.IsDigit(c) || c == '-');
            else if (contentType == ContentType.DecimalNumber) value = Filter(value, c => char.IsDigit(c) || c == '-' || c == '.');
            else if (contentType == ContentType.Alphanumeric) value = Filter(value, char.IsLetterOrDigit);
            // Unity's single-line text drops newlines and tabs; this stub drops '\n' and '\r' and
            // keeps tabs.
            if (lineType == LineType.SingleLine) value = Filter(value, c => c != '\n' && c != '\r');
            if (characterLimit > 0 && value.Length > characterLimit) value = value.Substring(0, characterLimit);
            bool changed = m_Text != value;
            m_Text = value;
            UpdateLabel();
            if (changed && sendCallback) onValueChanged.Invoke(m_Text);
        }
        static string Filter(string s, Func<char, bool> ok) { var b = new StringBuilder(); foreach (char c in s) if (ok(c)) b.Append(c); return b.ToString(); }
        public void ForceLabelUpdate() { UpdateLabel(); }
        void UpdateLabel()
        {
            // Only Password is masked; Unity also masks Pin, which it treats as password input.
            if (textComponent != null) textComponent.text = contentType == ContentType.Password ? new string('*', m_Text.Length) : m_Text;
            if (placeholder != null) placeholder.enabled = m_Text.Length == 0;
        }
        protected override void Start() { UpdateLabel(); }
        public void ActivateInputField() { if (IsActive() && IsInteractable()) isFocused = true; }
        public void DeactivateInputField() { if (!isFocused) return; isFocused = false; onEndEdit.Invoke(m_Text); }
        public override void OnDeselect(BaseEventData eventData) { DeactivateInputField(); }
        /// <summary>
        /// Any button focuses here; Unity's InputField ignores all but the left button.
        /// </summary>
        public virtual void OnPointerClick(PointerEventData eventData) { ActivateInputField(); }
        public virtual void OnSubmit(BaseEventData eventData) { ActivateInputField(); }
    }

    // options/value with onValueChanged; the caption shows the chosen option's text.
    public partial class Dropdown : Selectable
    {
        [Serializable] public partial class OptionData
        {
            public string text; public Sprite image;
            public OptionData() { }
            public OptionData(string text) { this.text = text; }
        }
        [Serializable] public partial class DropdownEvent : UnityEvent<int> { }
        [SerializeField] int m_Value;
        public Text captionText;
        public List<OptionData> options = new List<OptionData>();
        public DropdownEvent onValueChanged = new DropdownEvent();
        public int value
        {
            get => m_Value;
            set
            {
                int v = Mathf.Clamp(value, 0, Math.Max(0, options.Count - 1));
                if (m_Value == v) return;
                m_Value = v; RefreshShownValue(); onValueChanged.Invoke(v);
            }
        }
        public void RefreshShownValue() { if (captionText != null) captionText.text = m_Value < options.Count ? options[m_Value].text : ""; }
        public void AddOptions(List<string> texts) { foreach (var t in texts) options.Add(new OptionData(t)); RefreshShownValue(); }
        public void ClearOptions() { options.Clear(); m_Value = 0; RefreshShownValue(); }
    }
}
