/*
 * Parses the JSON with System.Text.Json and makes one Sprite per frame, with the pivot centred.
 * With hash frames the key is the name; with array frames each entry's filename field is used. A
 * null texture, empty text or missing frames yields an empty list.
 */
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using UnityEngine;

/// <summary>
/// 按 TexturePacker 导出的 JSON (frames 为 hash 或 array, 每帧 frame{x,y,w,h}, 原点左上) 把图集切成精灵, 精灵名为帧名去掉扩展名
/// </summary>
public static class TexturePacker
{
	public static List<Sprite> ProcessToSprites(Texture2D tex, string text)
	{
		List<Sprite> sprites = new List<Sprite>();
		if (tex == null || string.IsNullOrEmpty(text))
		{
			return sprites;
		}
		using (JsonDocument doc = JsonDocument.Parse(text))
		{
			JsonElement frames;
			if (!doc.RootElement.TryGetProperty("frames", out frames))
			{
				return sprites;
			}
			if (frames.ValueKind == JsonValueKind.Object)
			{
				foreach (JsonProperty p in frames.EnumerateObject())
				{
					add(sprites, tex, p.Name, p.Value);
				}
			}
			else if (frames.ValueKind == JsonValueKind.Array)
			{
				foreach (JsonElement e in frames.EnumerateArray())
				{
					add(sprites, tex, e.GetProperty("filename").GetString(), e);
				}
			}
		}
		return sprites;
	}

	private static void add(List<Sprite> sprites, Texture2D tex, string name, JsonElement data)
	{
		JsonElement f = data.GetProperty("frame");
		float x = f.GetProperty("x").GetSingle();
		float y = f.GetProperty("y").GetSingle();
		float w = f.GetProperty("w").GetSingle();
		float h = f.GetProperty("h").GetSingle();
		// The top-left frame y is flipped to Unity's bottom-left rect: texture height 512, y 100
		// and h 50 give rect y 362.
		Sprite sprite = Sprite.Create(tex, new Rect(x, tex.height - y - h, w, h), new Vector2(0.5f, 0.5f));
		sprite.name = Path.GetFileNameWithoutExtension(name);
		sprites.Add(sprite);
	}
}
