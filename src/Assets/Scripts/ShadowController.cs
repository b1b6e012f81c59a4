using System;
using UnityEngine;

[Serializable]
public class ShadowController : MonoBehaviour {

    private Transform myTransform;

    /// <summary>
    /// Caches the transform once; hide and show depend on Start having run first.
    /// </summary>
    public void Start() => myTransform = transform;

    /// <summary>
    /// Only rendering is switched off; the GameObject itself stays active.
    /// </summary>
    public void hide() => myTransform.renderer.enabled = false;

    public void show() => myTransform.renderer.enabled = true;
}
