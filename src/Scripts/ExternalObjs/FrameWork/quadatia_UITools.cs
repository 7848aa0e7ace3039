/*
 * Groups stateless UI helpers, each used on its own: rich-text color tags, deep copies through
 * binary serialization, text resizing, a deferred callback and a centered row or column of
 * graphics.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine.UI;


public class ZUITools {
	/// <summary>
	/// 将一个字符串设置颜色，返回值是可用于富文本的字符串
	/// </summary>
	/// <param name="content">内容</param>
	/// <param name="color">Color类型</param>
	public static string StringSetColor(string content, Color color) {
		return string.Format("<color=\"{0}\">{1}</color>", ColorToString(color), content);
	}

	public static string ColorToString(Color color) {
		string colorstr = "#";
		// Each channel is scaled to 0..255, truncated and written as two lowercase hex digits;
		// alpha is dropped. Example: Color(1, 0.5, 0) gives #ff7f00.
		colorstr += ((int)(color.r*255)).ToString("x2");
		colorstr += ((int)(color.g*255)).ToString("x2");
		colorstr += ((int)(color.b*255)).ToString("x2");

		return colorstr;
	}


	public static T Copy<T>(T orgObject) {
		T result = default(T);
		using (Stream objectStream = new MemoryStream()) {
			// BinaryFormatter throws a SerializationException when orgObject's type, or any object
			// it references, is not marked serializable.
			IFormatter formatter = new BinaryFormatter();
			formatter.Serialize(objectStream, orgObject);
			objectStream.Seek(0, SeekOrigin.Begin);
			result = (T)formatter.Deserialize(objectStream);
		}
		return result;
	}

	/// <summary>
	/// 根据内容调整txt的大小
	/// </summary>
	/// <param name="doWidth">真会根据内容改变宽度</param>
	/// <param name="doHeight">真会根据内容改变高度</param>
	/// <param name="space">>0会让外部区域扩大或减小</param>
	public static void FixTextBoundsToItsContent(Text txt, bool doWidth = true, bool doHeight = true, float space = 0f) {
		txt.FixWithContentText(doWidth, doHeight, space);
	}





	public static void CallbackNextFrame(Action callback, MonoBehaviour componet) {
		componet.StartCoroutine (CallNext (callback));
	}

	static System.Collections.IEnumerator CallNext(Action callback) {
		yield return new WaitForEndOfFrame ();

		if (callback == null) {
			Debug.LogWarning ("callback is null");
			yield break;
		}

		callback ();
	}

	/// <summary>
	/// order Arange:
	/// 自适应重现排列
	/// </summary>
	/// <param name="len">objs array effective length</param>
	public static void OrderArange(UnityEngine.UI.Graphic[] objs, int len, float space, bool Ver0Hor1 = true) {
		float targetDis = 0;
		for (int i = 0; i < objs.Length; i++) {
			objs[i].gameObject.SetActive(i < len);
			if (i < len) {
				// With Ver0Hor1 true the items are laid along x using widths, otherwise along y
				// using heights; items at or past len are hidden.
				if (Ver0Hor1) {
					targetDis += objs[i].rectTransform.rect.width + space;
				} else {
					targetDis += objs[i].rectTransform.rect.height + space;
				}
			}
		}

		// Removes the space added after the last shown item; half of the remaining length becomes
		// the start offset, centering the run on zero.
		targetDis -= space; // fix last
		Vector2 offset = Ver0Hor1 ? new Vector2 (-targetDis / 2f, 0f) : new Vector2 (0f, -targetDis / 2f);

		for (int i = 0; i < objs.Length; i++) {
			if (i >= len) {
				break;
			}

			var g = objs[i];

			if (Ver0Hor1) {
				var rect = g.rectTransform.rect;
				// Steps by each item's width times its pivot before and after placing it. Example:
				// widths 100 and 50, space 10, pivot 0.5: total 160, start -80, first at -30,
				// second at 55.
				var width = rect.width * g.rectTransform.pivot.x;
				offset += Vector2.right * width;
				g.rectTransform.anchoredPosition = offset;
				offset += Vector2.right * width + new Vector2(space, 0);
			} else {
				var height = g.rectTransform.rect.height * g.rectTransform.pivot.y;
				offset += Vector2.up * height;
				g.rectTransform.anchoredPosition = offset;
				offset += Vector2.up * height + new Vector2(0, space);
			}

		}
	}
}
