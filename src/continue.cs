/*
 * On click, moves the "pauseScreen" object out of view and resumes normal time, restoring audio
 * only when zvuk is set.
 */
using System;
using UnityEngine;

[Serializable]
public class @continue : MonoBehaviour
{
    public void Start()
    {
    }

    public void Update()
    {
    }

    public void OnMouseDown()
    {
        GameObject.Find("pauseScreen").transform.position = new Vector3(0.5f, -5f, 50f);
        if (ManagerPlatformer.zvuk) AudioListener.volume = 1;
        Time.timeScale = 1f;
        Time.fixedDeltaTime = 0.02f * Time.timeScale;
    }
}
