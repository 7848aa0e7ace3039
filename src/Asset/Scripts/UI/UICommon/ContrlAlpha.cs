/*
 * After Delay_time seconds, fades the Renderer's material from full opacity to transparent, losing
 * time alpha units per second and stopping at 0; the material's own starting alpha is replaced by
 * 1.
 */
using UnityEngine;

public class ContrlAlpha : MonoBehaviour {
	Color ori;
	Color tempc;
	float ori_time = 0.0f;
	public float time = 1.0f;
	public float Delay_time = 1.0f;

	// Use this for initialization
	void Start () {
		ori = GetComponent<Renderer> ().material.color;
		tempc = new Color (ori.r, ori.g, ori.b, 1);

	}
	
	// Update is called once per frame
	void Update () {

		ori_time = ori_time + Time.deltaTime;

		if (ori_time >= Delay_time) 
		{
			tempc.a -= Time.deltaTime * time;
			if (tempc.a < 0)
			{
				tempc.a = 0;
			}
			GetComponent<Renderer> ().material.color = tempc;
		}
	}
}
