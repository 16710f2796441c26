// Stand-in for iTween, the Unity add-on that animates objects (no registry serves it): Hash and
// MoveTo, which moves an object to "position" over "time" seconds of scaled time along the
// "easetype" curve, a frame at a time.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType
    {
        easeOutQuad,
        easeOutBack
    }

    private Vector3 from, to;
    private float time, elapsed;
    private EaseType easeType;

    /// <summary>A table of the name and value pairs given.</summary>
    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable();
        for (int i = 0; i < args.Length; i += 2)
            hash[args[i]] = args[i + 1];
        return hash;
    }

    /// <summary>Starts moving the object; a move already under way on it gives way to this one.</summary>
    public static void MoveTo(GameObject target, Hashtable args)
    {
        Destroy(target.GetComponent<iTween>());
        var tween = target.AddComponent<iTween>();
        tween.from = target.transform.position;
        tween.to = (Vector3)args["position"];
        tween.time = (float)args["time"];
        tween.easeType = (EaseType)args["easetype"];
    }

    public void Update()
    {
        elapsed += Time.deltaTime;
        float t = Math.Min(elapsed / time, 1), u = t - 1;
        // easeOutBack overshoots the end a little before it settles.
        float eased = easeType == EaseType.easeOutQuad ? t * (2 - t) : u * u * (2.70158f * u + 1.70158f) + 1;
        transform.position = from + (to - from) * eased;
        if (t >= 1)
            Destroy(this);
    }
}
