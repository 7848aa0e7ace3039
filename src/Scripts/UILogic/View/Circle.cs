/*
 * Draws a unit circle with a LineRenderer in the object's local space, with its size set by the
 * transform's scale. SetCircle moves, scales and tilts the object 90 degrees about X, and builds
 * the renderer only when none is held. SetCircle2D always adds a renderer at a fixed position and
 * scale. ShowNot destroys the held renderer.
 */
using UnityEngine;

public class Circle : MonoBehaviour{
	LineRenderer lineRenderer;

	public void SetCircle(float scale, Vector3 pos_3d)
	{
		float theta_scale = 0.1f;
		// (int)(6.283 / 0.1) gives size = 62 points, and the renderer gets 63 vertices so that one
		// more point can close the loop.
		int size = (int)((2.0f * Mathf.PI) / theta_scale);
		
		gameObject.transform.localPosition = pos_3d;
		gameObject.transform.localScale = Vector3.one * scale;	
		
		Quaternion quat = new Quaternion ();
		quat.eulerAngles=new Vector3(90,0,0); 
		gameObject.transform.localRotation = quat;

		// When a renderer already exists, only the transform changes and the existing line is
		// kept.
		if (lineRenderer == null) {
			lineRenderer = gameObject.AddComponent<LineRenderer>();
		}else
		{
			return;
		}
		
		lineRenderer.material = new Material(Shader.Find("Particles/Additive"));
		lineRenderer.SetColors(new Color(255, 0, 0 ), new Color(255, 250, 250));
		lineRenderer.SetWidth(0.2f, 0.2f);
		lineRenderer.SetVertexCount(size+1);

		float radius = 1;
		int count = 0;
		for( float i = 0; i < 2.0f * Mathf.PI; i += theta_scale )
		{			
			float x = radius * Mathf.Cos(i);
			float y = radius * Mathf.Sin(i);

			Vector3 pos = new Vector3(x, y, 0 );
			
			lineRenderer.SetPosition(count, pos);
			count ++;

			if(count >= size)
			{
				break;
			}
		}
		
		// The closing vertex is at angle theta_scale, which is the same spot as the second point,
		// not the first.
		float x1 = (radius * Mathf.Cos(theta_scale));
		float y1 = radius * Mathf.Sin(theta_scale);
		Vector3 pos1 = new Vector3(x1, y1, 0  );
		
		lineRenderer.SetPosition(count, pos1);

		// With local space, the points follow the transform's position, rotation and scale.
		lineRenderer.useWorldSpace = false;

	}


	public void ShowNot()
	{
		if (lineRenderer == null) {
			return;
		}
		Destroy (lineRenderer);	
	}

	public void SetCircle2D(float scale)
	{
		// The scale argument is overwritten, so every 2D circle uses 0.618.
		scale = 0.618f;
		float theta_scale = 0.1f;
		int size = (int)((2.0f * Mathf.PI) / theta_scale);
		
		gameObject.transform.localPosition = new Vector3(0, 0, 1);
		gameObject.transform.localScale = Vector3.one * scale;		
		lineRenderer = gameObject.AddComponent<LineRenderer>();
		lineRenderer.material = new Material(Shader.Find("Particles/Additive"));
		lineRenderer.SetColors(Color.green, Color.green);
		lineRenderer.SetWidth(0.02f, 0.02f);
		lineRenderer.SetVertexCount(size+1);
		
		float radius = 1;
		int count = 0;
		for( float i = 0; i < 2.0f * Mathf.PI; i += theta_scale )
		{			
			float x = radius * Mathf.Cos(i);
			float y = radius * Mathf.Sin(i);
			
			Vector3 pos = new Vector3(x, y, 0);
			
			lineRenderer.SetPosition(count, pos);
			count ++;
			
			if(count >= size)
			{
				break;
			}
		}
		
		float x1 = (radius * Mathf.Cos(theta_scale));
		float y1 = radius * Mathf.Sin(theta_scale);
		Vector3 pos1 = new Vector3(x1, y1, 0);

		lineRenderer.SetPosition(count, pos1);
		
		lineRenderer.useWorldSpace = false;
		
	}
}
