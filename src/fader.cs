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
            // Fade-in adds 0.02 alpha per frame and stops at 0.5. From 0 that takes 25 frames, so
            // its duration depends on frame rate.
            float num1 = gameObject.GetComponent<GUITexture>().color.a + 0.02f;
            Color color = gameObject.GetComponent<GUITexture>().color;
            color.a = num1;
            gameObject.GetComponent<GUITexture>().color = color;
            if (gameObject.GetComponent<GUITexture>().color.a > 0.5f)
            {
                float num3 = 0.5f;
                Color color3 = gameObject.GetComponent<GUITexture>().color;
                color3.a = num3;
                gameObject.GetComponent<GUITexture>().color = color3;
                pali = false;
            }
        }

        // Fade-out runs after fade-in in the same frame. Because gasi starts true, the texture
        // fades out when the scene begins.
        if (!gasi) return;
        float num5 = gameObject.GetComponent<GUITexture>().color.a - 0.02f;
        Color color4 = gameObject.GetComponent<GUITexture>().color;
        color4.a = num5;
        gameObject.GetComponent<GUITexture>().color = color4;
        if (!(gameObject.GetComponent<GUITexture>().color.a < 0.1f))
            return;
        // Alpha below 0.1 snaps to 0 and the fade ends.
        int num7 = 0;
        Color color7 = gameObject.GetComponent<GUITexture>().color;
        color7.a = num7;
        gameObject.GetComponent<GUITexture>().color = color7;
        gasi = false;
    }
}
