/*
 * Plays a loading animation by cycling the renderer's texture through eleven assigned images, then
 * loads the scene named game. FixedUpdate advances a step counter on the fixed-timestep clock.
 * Update, running every frame, shows the texture for the current step.
 */
using System;
using UnityEngine;

[Serializable]
public class Loading : MonoBehaviour
{
    public Texture2D LoadTex1;
    public Texture2D LoadTex2;
    public Texture2D LoadTex3;
    public Texture2D LoadTex4;
    public Texture2D LoadTex5;
    public Texture2D LoadTex6;
    public Texture2D LoadTex7;
    public Texture2D LoadTex8;
    public Texture2D LoadTex9;
    public Texture2D LoadTex10;
    public Texture2D LoadTex11;
    public int loadValue = 1;
    public float loadTime;

    public virtual void Start()
    {
    }

    public virtual void FixedUpdate()
    {
        // The counter adds 0.2 per fixed step and advances once the sum reaches 3. That is about
        // 15 fixed steps, roughly 0.3 s per image at Unity's default 0.02 s fixed timestep.
        loadTime += 0.2f;
        if (!(loadTime < 3))
        {
            loadValue++;
            loadTime = 0;
        }
    }

    public virtual void Update()
    {
        // LoadLevel is requested on every frame while loadValue is 11. Later values match no case
        // and leave the last texture in place.
        switch (loadValue)
        {
            case 1:
                renderer.material.mainTexture = LoadTex1;
                break;
            case 2:
                renderer.material.mainTexture = LoadTex2;
                break;
            case 3:
                renderer.material.mainTexture = LoadTex3;
                break;
            case 4:
                renderer.material.mainTexture = LoadTex4;
                break;
            case 5:
                renderer.material.mainTexture = LoadTex5;
                break;
            case 6:
                renderer.material.mainTexture = LoadTex6;
                break;
            case 7:
                renderer.material.mainTexture = LoadTex7;
                break;
            case 8:
                renderer.material.mainTexture = LoadTex8;
                break;
            case 9:
                renderer.material.mainTexture = LoadTex9;
                break;
            case 10:
                renderer.material.mainTexture = LoadTex10;
                break;
            case 11:
                renderer.material.mainTexture = LoadTex11;
                Application.LoadLevel("game");
                break;
        }
    }
}
