/*
 * On click, uses iTween to move this object over one second to (3, 0.5, 30) with an ease-out
 * quadratic curve.
 */
using System;
using UnityEngine;

[Serializable]
public class instructions : MonoBehaviour
{
    public void Start()
    {
    }

    public void Update()
    {
    }

    public void OnMouseDown()
    {
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(3f, 0.5f, 30f), "easetype", iTween.EaseType.easeOutQuad, "time", 1f));
    }
}
