/*
 * Builds a sprite list from pairs of TexturePacker data texts and textures, matched by asset name,
 * and sorts it by sprite name. GetSprites builds the list on its first call and returns the cached
 * list after that.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class AnimationRes : MonoBehaviour
{
    public List<TextAsset> picinfos;
    public List<Texture2D> picres;

    private List<Sprite> animres;

    private void CreatSprites()
    {
        animres = new List<Sprite>();
        foreach (var info in picinfos)
        {
            List<Sprite> ss;
            string fname = info.name;
            // A data text with no texture of the same name is logged and skipped, so the result
            // can hold fewer sheets than picinfos.
            var tex = picres.Find(o => o.name == fname);
            if (null == tex)
            {
                Debug.LogError("加载:  " + fname + " --图片信息不存在");
                continue;
            }
            ss = TexturePacker.ProcessToSprites(tex, info.text);
            animres.AddRange(ss);

        }
        // Default string ordering gives frame order only when names sort that way, e.g. run_02
        // before run_10.
        animres = animres.OrderBy(o => o.name).ToList();
    }

    public List<Sprite> GetSprites()
    {
        if (animres == null)
        {
            CreatSprites();
        }
        return animres;
    }
	
}
