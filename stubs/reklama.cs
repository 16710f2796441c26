// Stand-in for the ad network's component on the `reklama` object: nothing is shown; it prints
// what it does. An ad that was asked for stays ready across scenes until it is shown.
using System;
using UnityEngine;

public class reklama : MonoBehaviour
{
    private static bool ready;

    public void zatraziAd()
    {
        ready = true;
        Console.WriteLine("ad: asked the ad network for an ad");
    }

    public void showAd()
    {
        Console.WriteLine(ready ? "ad: shown" : "ad: none was asked for, nothing shown");
        ready = false;
    }
}
