/*
 * On Awake, sets the material render queue of every child particle system's renderer to
 * mRendererQueue.
 */
using UnityEngine;

public class UIParticleRenderQueue : MonoBehaviour
{
    public int mRendererQueue = 3000;

    private void Awake()
    {
        foreach (ParticleSystem particle in GetComponentsInChildren<ParticleSystem>())
        {
            particle.GetComponent<Renderer>().material.renderQueue = mRendererQueue;
        }
    }
}
