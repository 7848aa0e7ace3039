/*
 * An Image whose raycast hit test samples the sprite texture's alpha under the pointer. It accepts
 * the hit only when that alpha is at least alphaHitTestMinimumThreshold. A threshold of 1 or more,
 * or having no sprite, accepts every point, and an unreadable texture logs an error and also
 * accepts.
 */
using UnityEngine;
using UnityEngine.UI;

public class ImageEx : Image {

	public override bool IsRaycastLocationValid(Vector2 screenPoint, Camera eventCamera){
		if (alphaHitTestMinimumThreshold >= 1)
		{
			return true;
		}
		
		Sprite sprite = overrideSprite;
		if (sprite == null)
		{
			return true;
		}
		
		//Output the local position
		Vector2 local;
		RectTransformUtility.ScreenPointToLocalPointInRectangle (rectTransform, screenPoint, eventCamera, out local);
		
		Rect rect = GetPixelAdjustedRect();
		
		// Convert to have lower left corner as reference point.
		local.x += rectTransform.pivot.x * rect.width;
		local.y += rectTransform.pivot.y * rect.height;
		
		Rect spriteRect = sprite.textureRect;
		
		//Normalize local coordinates
		Vector2 normalized = new Vector2(local.x / rect.width, local.y / rect.height);
		// Normalised coordinates map into the sprite's rect in its texture, e.g. the centre of a
		// rect spanning x 0–128 on a 256-wide texture gives u 0.25.
		float u = Mathf.Lerp(spriteRect.x, spriteRect.xMax, normalized.x) / sprite.texture.width;
		float v = Mathf.Lerp(spriteRect.y, spriteRect.yMax, normalized.y) / sprite.texture.height;
		
		//get texture color
		bool bo;
		try{
			bo = sprite.texture.GetPixelBilinear(u, v).a >= alphaHitTestMinimumThreshold;
			UnityEngine.Debug.LogError("test:" + bo);
			
			return bo;

		}catch(UnityException e){
			Debug.LogError("Using clickAlphaThreshold lower than 1 on Image whose sprite texture cannot be read. " + e.Message + " Also make sure to disable sprite packing for this sprite.", this);
			return true;
		}
	}

}
