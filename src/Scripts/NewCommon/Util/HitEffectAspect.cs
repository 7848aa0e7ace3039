/*
 * Scales this object's Y to its X scale times the screen's width/height ratio, and sets Z to 1, in
 * Awake. With 1920x1080 and X at 1, Y becomes about 1.78; the 1.0f factor forces float division.
 */
using UnityEngine;

public class HitEffectAspect : MonoBehaviour {
    // Use this for initialization
    void Awake () {
        Vector3 scale = transform.localScale;
        float o = 1.0f * Screen.width/ Screen.height ;
        transform.localScale = new Vector3(scale.x , scale.x *o , 1);
    }

  
}
