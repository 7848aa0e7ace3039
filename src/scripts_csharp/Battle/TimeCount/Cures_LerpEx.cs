/*
 * Interpolates a float from a start value to an end value over a duration, advancing by the battle
 * clock each time Update is called. Start sets the range and duration and resets elapsed time;
 * Update turns elapsed time into a 0–1 factor, passes it through Sample, and stores the result
 * read through value. By default the factor is used as is; after SetCurveType, Sample maps it
 * through a piecewise-linear curve of time/value keys.
 */
using UnityEngine;


public class Cures_LerpEx
{
    bool misUpdate;
    float mOrgX;
    float mOrgY;
    float mOrgTime;
    float mOrgDlt;
    InterpolationType mNowType;
    float[] mTimeCures;
    float[] mValueCures;
    float mUseTime;
    float mOutValue;

    public Cures_LerpEx()
    {
        mNowType = InterpolationType.Line;
    }

    public float value
    {
        get { return mOutValue; }
    }

    public void SetCurveType(float[] _timeCurve, float[] _Curves)
    {
        mNowType = InterpolationType.Curve;

        // A (0, 0) key is prepended so the curve always starts at the origin; the copy loop runs
        // over _timeCurve, so _Curves needs at least as many entries.
        mTimeCures = new float[_timeCurve.Length + 1];
        mValueCures = new float[_Curves.Length + 1];

        mTimeCures[0] = 0;
        mValueCures[0] = 0;

        for (int i = 0; i < _timeCurve.Length; i++)
        {
            mTimeCures[i + 1] = _timeCurve[i];
            mValueCures[i + 1] = _Curves[i];
        }
    }

    public void Start(float _x, float _y, float _t)
    {
        mOrgX = _x;
        mOrgY = _y;
        mOrgTime = _t;

        misUpdate = true;
        mUseTime = 0.0f;
        mOrgDlt = mOrgY - mOrgX;

        mOutValue = mOrgX;
    }

    public bool Update()
    {
        bool isEnd = false;

        mUseTime += TimeInfoMgrBattle.deltaTime;

        float factor = mUseTime / mOrgTime;

        // The end is reported on the same call that writes the final value, and the value is still
        // computed on this call.
        if (factor >= 1.0f)
        {
            isEnd = true;
        }

        float outFactor = Sample(factor);

        // Example: Start(10, 30, 2) with linear type, after 1 s the factor is 0.5 and value
        // becomes 10 + 0.5 × 20 = 20.
        mOutValue = mOrgX + outFactor * mOrgDlt;

        return isEnd;
    }



    float Sample(float factor)
    {
        float realFactor = 0;

        realFactor = Mathf.Clamp01(factor);

        switch (mNowType)
        {
            case InterpolationType.Line:
                break;

            case InterpolationType.Curve:

                int rightMaxNumber = -1;
                float _Value = 0;

                // Finds the first key whose time is at or past the factor; if none is, the index
                // ends on the last key.
                for (int i = 0; i < mTimeCures.Length; i++)
                {
                    float nun = mTimeCures[i];
                    rightMaxNumber = i;
                    if (nun >= realFactor)
                    {
                        break;
                    }
                }

                int leftMaxNumber = rightMaxNumber - 1;
                if (leftMaxNumber < 0)
                {
                    leftMaxNumber = 0;
                }
                if (rightMaxNumber >= mTimeCures.Length)
                {
                    rightMaxNumber = leftMaxNumber;
                }

                // Example: times {0, 0.5, 1}, values {0, 0.8, 1}, factor 0.25 gives right 1, left
                // 0, fraction 0.5, result 0.4. A factor of 0 lands on index 0 with both sides
                // equal, giving value 0.
                float tdlt = mTimeCures[rightMaxNumber] - mTimeCures[leftMaxNumber];
                // Guards against two keys sharing a time, which would divide by zero.
                if (tdlt > 0)
                {
                    _Value = (realFactor - mTimeCures[leftMaxNumber]) / tdlt;
                }
                _Value = Mathf.Clamp01(_Value);

                float vLeft = mValueCures[leftMaxNumber];
                float vRight = mValueCures[rightMaxNumber];

                float vdlt = vRight - vLeft;
                float nVlaue = vLeft + vdlt * _Value;
                realFactor = nVlaue;
                break;
        }

        return realFactor;
    }
}
