/*
 * Scales the object between 0.9 and 1.1 times the scale it had when enabled, one cycle per second,
 * so a quarter second in it is at 1.1. Disabling restores the captured scale.
 */
using UnityEngine;

/// <summary>
/// 提醒图标的呼吸效果: 启用时图标周期性缩放以引起注意 (如主界面 "任务可领奖" 提示), 停用时恢复原大小
/// </summary>
public class GuideNotice : MonoBehaviour
{
    private const float Period = 1f;
    private const float Amplitude = 0.1f;
    private Vector3 mBaseScale = Vector3.one;
    private float mTime;

    void OnEnable()
    {
        mBaseScale = transform.localScale;
        mTime = 0;
    }

    void Update()
    {
        mTime += Time.deltaTime;
        transform.localScale = mBaseScale * (1 + Amplitude * Mathf.Sin(mTime * 2 * Mathf.PI / Period));
    }

    void OnDisable()
    {
        transform.localScale = mBaseScale;
    }
}
