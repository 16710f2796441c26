/*
 * Drives a camera. Once aktivan1 is set, it eases each physics step toward a point offset from
 * target and turns to face it. At Start it picks a background colour from nivoOsvojen, so
 * ManagerPlatformer must have loaded progress before this Start runs for the colour to match the
 * saved level. aktivan1 starts false and is switched on from elsewhere.
 */
using System;
using UnityEngine;

[Serializable]
public class follower : MonoBehaviour
{
    public Transform target;
    public float udaljenost;
    public float offsetX;
    public bool aktivan1;
    public float visina;
    public int izbor = 1;

    public void Start()
    {
        aktivan1 = false;
        visina = 6.5f;
        udaljenost = -2.4f;
        promeniBoju();
    }

    public void FixedUpdate()
    {
        if (!aktivan1) return;
        // A factor of 0.06 covers 6% of the remaining gap per fixed step, so the camera trails the
        // target and settles instead of snapping. target must be assigned before aktivan1 is set.
        transform.position = Vector3.Lerp(transform.position, new Vector3(target.position.x + offsetX, target.position.y + visina, target.position.z + udaljenost), 0.06f);
        transform.LookAt(target);
    }

    public void promeniBoju()
    {
        // Levels 21 through 29 get dark grey, and every other level cycles through seven colours
        // by nivoOsvojen mod 7. For example, level 9 gives 2, the pink case. A negative value
        // matches no case and leaves the colour unchanged.
        if (ManagerPlatformer.nivoOsvojen < 21 || ManagerPlatformer.nivoOsvojen > 29)
        {
            izbor = ManagerPlatformer.nivoOsvojen % 7;
            switch (izbor)
            {
                case 2:
                    GetComponent<Camera>().backgroundColor = new Color(1f, 0.7f, 0.7f, 1f);
                    break;
                case 0:
                    GetComponent<Camera>().backgroundColor = new Color(1f, 0.9f, 0.28f, 1f);
                    break;
                case 1:
                    GetComponent<Camera>().backgroundColor = new Color(0.85f, 0.85f, 0.85f, 1f);
                    break;
                case 4:
                    GetComponent<Camera>().backgroundColor = new Color(0.72f, 0.9f, 1f, 1f);
                    break;
                case 5:
                    GetComponent<Camera>().backgroundColor = new Color(0.72f, 1f, 0.78f, 1f);
                    break;
                case 6:
                    GetComponent<Camera>().backgroundColor = new Color(1f, 0.72f, 0.88f, 1f);
                    break;
                case 3:
                    GetComponent<Camera>().backgroundColor = new Color(0.72f, 0.73f, 1f, 1f);
                    break;
            }
        }
        else
            GetComponent<Camera>().backgroundColor = new Color(0.2f, 0.2f, 0.2f, 1f);
    }
}
