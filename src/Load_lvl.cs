/*
 * Loads the scene at build index lvl when a click is released over this object.
 */
using System;
using UnityEngine;

[Serializable]
public class Load_lvl : MonoBehaviour
{
    public int lvl;

    public virtual void OnMouseUp()
    {
        Application.LoadLevel(lvl);
    }
}
