/*
 * A floating damage label that each frame projects its target's world position to the screen and
 * places itself there, raised a little more every frame. It destroys its own GameObject FreeTime
 * seconds after Start. init stores the target and sets the text: "miss" for zero, otherwise a
 * minus sign and the number.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/* 伤害数字 */
public class DamageTxt : BaseBehaviour
{
    public float FreeTime = 1.5f;
    public float OffsetSpeed = 0.5f;

    private Text mText;
    private RectTransform mRT;
    private Transform mTarget;
    private string mDamageSte;
    private float mCount;

    public int Value
    {
        // Write-only; it needs Awake to have run so that mText is set.
        set
        {
            if (value == 0)
            {
                mText.text = "miss";
            }
            else
            {
                mText.text = "-" + value;
            }
        }
    }

    /// <summary>
    /// Must be called before the first Update, because changeTargetPos dereferences mTarget every
    /// frame.
    /// </summary>
    public void init(Transform target, int DamageNum)
    {
        mTarget = target;
        Value = DamageNum;
    }

    void Awake()
    {
        mRT = gameObject.GetComponent<RectTransform>();
        mText = gameObject.GetComponent<Text>();
    }

    void Start()
    {
        base.Start();
        if (mText == null)
        {
            Debug.Log("DamageText call error!");
            return;
        }
        StartCoroutine("Free");
    }

    private void changeTargetPos()
    {
        if (Camera.main == null) return;
        Vector3 change = Camera.main.WorldToScreenPoint(mTarget.position);
        mRT.anchoredPosition = change;

        // mCount counts frames, not seconds, so the rise depends on frame rate: at OffsetSpeed
        // 0.5, after 60 frames the label sits 30 units above the projected point.
        mRT.anchoredPosition = new Vector3(mRT.anchoredPosition.x, mRT.anchoredPosition.y + mCount * OffsetSpeed, 0);

        ++mCount;
    }

    public override void Update()
    {
        base.Update();
        changeTargetPos();
    }

    IEnumerator Free()
    {
        // Lifetime starts at Start, not at init, and is unaffected by the upward drift.
        yield return new WaitForSeconds(FreeTime);
        Destroy(gameObject);
    }
}
