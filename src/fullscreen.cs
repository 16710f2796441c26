/*
 * Stretches this object's GUITexture once at Start to cover the whole screen, centred on the
 * object.
 */
using System;
using UnityEngine;

[Serializable]
public class fullscreen : MonoBehaviour
{
    private GUITexture myGUITexture;

    public void Awake()
    {
        myGUITexture = (GUITexture)gameObject.GetComponent("GUITexture");
    }

    public void Start()
    {
        myGUITexture.pixelInset = new Rect(-(Screen.width / 2), -(Screen.height / 2), Screen.width, Screen.height);
    }
}
