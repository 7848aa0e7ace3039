/*
 * Shared singleton that stores the left, centre and right positions and an animation time for a
 * horizontal flip effect, plus a flag telling whether the flip is playing.
 */
using UnityEngine;

public class FlipEffectTool
{
    private static FlipEffectTool _instance;

    public static FlipEffectTool instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new FlipEffectTool();
            }
            return _instance;
        }
    }

    private Vector3 _leftPosition;
    public Vector3 leftPosition { get { return _leftPosition; } }

    private Vector3 _centerPosition;
    public Vector3 centerPosition { get { return _centerPosition; } }

    private Vector3 _rightPosition;
    public Vector3 rightPosition { get { return _rightPosition; } }

    private float _anitime;
    public float anitime { get { return _anitime; } }

    private bool _isPlaying;
    public bool isPlaying { get { return _isPlaying; } }

    public float dragvalue = 25;

    /// <summary>
    /// Init also clears the playing flag, so calling it again acts as a reset.
    /// </summary>
    public void Init(Vector3 left, Vector3 center, Vector3 right, float time)
    {
        _leftPosition = left;
        _centerPosition = center;
        _rightPosition = right;
        _anitime = time;
        _isPlaying = false;
    }

    /// <summary>
    /// This method only sets _isPlaying and does not read its arguments. After the first call,
    /// later calls return at once until Init clears the flag.
    /// </summary>
    public void UpdateHorizontalPosition(GameObject objectA, GameObject objectB, bool isLeft)
    {
        if (_isPlaying)
        {
            return;
        }
        _isPlaying = true;
    }
}
