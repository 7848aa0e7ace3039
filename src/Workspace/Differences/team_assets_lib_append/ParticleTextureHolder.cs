/*
 * Records which material texture slots on an effect object should receive which shared textures,
 * and on request fills them from Res.Singleton.GetShareTexture. Entries come from the serialized
 * list or from AddMatInfos. SetMaterilAttribute applies them to the first renderer kind found, in
 * the order ParticleSystem, TrailRenderer, MeshRenderer. It always writes to shared materials, so
 * every renderer using the same material sees the change.
 */
using UnityEngine;
using System.Collections.Generic;

public class ParticleTextureHolder : MonoBehaviour {
    [System.Serializable]
    public class MaterialTextureInfo
    {
        public string attribute;
        public string tex2dName;
    }

    /// <summary>
    /// Each entry pairs a shader property name with a texture name; for mesh renderers the property
    /// may take the form "index@property" to target one of several materials.
    /// </summary>
    public List<MaterialTextureInfo> matInfos;

    public void AddMatInfos(string attName, string texName) {
        if (matInfos == null) {
            matInfos = new List<MaterialTextureInfo> ();
        }

        matInfos.Add (
            new MaterialTextureInfo {
                attribute = attName, tex2dName = texName
            }
        );
    }


    void Awake () {
    }

    public void SetMaterilAttribute(bool isEffectTex = false)
    {
		if (matInfos == null)
			return;
		
        if (matInfos.Count == 0)
            return;
        ParticleSystem particle = GetComponent<ParticleSystem>();
        if (particle){
            // A particle system without a shared material has its renderer disabled instead of
            // being drawn.
            if(GetComponent<Renderer>().sharedMaterial == null)
            {
                GetComponent<Renderer>().enabled = false;
                return;
            }
            for (int i = 0; i < matInfos.Count; i++)
            {
                GetComponent<Renderer>().sharedMaterial.SetTexture(matInfos[i].attribute, Res.Singleton.GetShareTexture(matInfos[i].tex2dName, isEffectTex));
            }
            if (matInfos.Count == 0 && GetComponent<Renderer>().sharedMaterial.HasProperty("_MainTex") && GetComponent<Renderer>().sharedMaterial.GetTexture("_MainTex") == null)
            {
                GetComponent<Renderer>().sharedMaterial.SetTexture("_MainTex", Res.Singleton.GetShareTexture("__error_texture__"));
            }
            return;
        }

        if (matInfos.Count == 0)
            return;
        TrailRenderer trailEnffectRender = GetComponent<TrailRenderer>();
        if (trailEnffectRender != null)
        {
            if (trailEnffectRender.sharedMaterial != null)
            {
                for (int i = 0; i < matInfos.Count; i++)
                {
                    trailEnffectRender.sharedMaterial.SetTexture(matInfos[i].attribute, Res.Singleton.GetShareTexture(matInfos[i].tex2dName, isEffectTex));
                }
            }
            return;
        }
        MeshRenderer meshEnffectRender = GetComponent<MeshRenderer>();
        if (meshEnffectRender == null)
            return;

        Material mat = meshEnffectRender.sharedMaterial;
        Material[] mats=meshEnffectRender.sharedMaterials;
        bool hasMatChange = false;
        for (int i = 0; i < matInfos.Count; i++)
        {
            // A plain property name goes to the first shared material. Example: "1@_MaskTex"
            // splits into index 1 and property "_MaskTex" and sets that texture on
            // sharedMaterials[1]. An index past the end of the array is skipped, and a non-numeric
            // prefix makes int.Parse throw a FormatException.
            if (!matInfos[i].attribute.Contains("@"))
            {
                if (mat != null)
                    mat.SetTexture(matInfos[i].attribute, Res.Singleton.GetShareTexture(matInfos[i].tex2dName, isEffectTex));
            }
            else
            {
                string[] str = new string[] { "@" };
                string[] dataStr= matInfos[i].attribute.Split(str, System.StringSplitOptions.None);
                if (dataStr != null && dataStr.Length == 2)
                {
                    int index = int.Parse(dataStr[0]);
                    if (index < mats.Length  && mats[index]!=null)
                    {
                        hasMatChange = true;
                        mats[index].SetTexture(dataStr[1], Res.Singleton.GetShareTexture(matInfos[i].tex2dName, isEffectTex));
                    }
                }
            }
        }
        // sharedMaterials is written back only when an indexed entry has changed a material.
        if (hasMatChange)
            meshEnffectRender.sharedMaterials = mats;
    }
   
}
