/*
 * Fades this object's GUITexture alpha by 0.02 per frame. pali raises it to a cap of 0.5, and gasi
 * lowers it to 0 once it drops below 0.1. Start turns on only the fade-out, so setting pali is
 * what starts a fade-in.
 */
using System;
using UnityEngine;

[Serializable]
public class fader : MonoBehaviour
{
    public bool pali;
    public bool gasi;

    public void Start()
    {
        pali = false;
        gasi = true;
    }

    public void Update()
    {
        if (pali)
        {
            Color colorIn = gameObject.GetComponent<GUITexture>().color;
            colorIn.a += 0.02f;
            gameObject.GetComponent<GUITexture>().color = colorIn;
            // The check runs after each step, so the alpha overshoots slightly and is then pinned
            // to exactly 0.5.
            if (gameObject.GetComponent<GUITexture>().color.a > 0.5f)
            {
                colorIn.a = 0.5f;
                gameObject.GetComponent<GUITexture>().color = colorIn;
                pali = false;
            }
        }

        if (!gasi) return;
        Color colorOut = gameObject.GetComponent<GUITexture>().color;
        colorOut.a -= 0.02f;
        gameObject.GetComponent<GUITexture>().color = colorOut;
        // The same clamp applies here, so the alpha settles at 0 instead of going negative.
        if (!(gameObject.GetComponent<GUITexture>().color.a < 0.1f))
            return;
        colorOut.a = 0;
        gameObject.GetComponent<GUITexture>().color = colorOut;
        gasi = false;
    }
}
