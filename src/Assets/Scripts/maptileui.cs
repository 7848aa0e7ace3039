/*
 * Close hides the panel. EndofOpen fetches the Animator once, then plays its mapuinormal state.
 */
using UnityEngine;

public class maptileui : MonoBehaviour {

    Animator animator;
	public void Close()
    {
        gameObject.SetActive(false);
    }
    public void EndofOpen()
    {
        if (animator == null)
        {
            animator = GetComponent<Animator>();
        }
        animator.Play("mapuinormal");
    }
}
