/*
 * Holds game-wide progress in static fields and saves two of them through PlayerPrefs under the
 * keys "lvl" and "diamonds". dajStanje loads them and seeds 1 and 50 on first run. osvojioNivo and
 * zabeleziDijamante write them back, and other scripts such as follower read nivoOsvojen directly.
 */
using System;
using UnityEngine;

[Serializable]
public class ManagerPlatformer
{
    [NonSerialized]
    public static int nivo = 1;
    [NonSerialized]
    private static ManagerPlatformer Instance;
    [NonSerialized]
    public static bool zvuk = true;
    [NonSerialized]
    public static int nivoOsvojen;
    [NonSerialized]
    public static int coinsCollected;
    [NonSerialized]
    public static Vector3 pozicija = new Vector3(0.0f, 0.0f, 0.0f);
    [NonSerialized]
    public static int brojacReklama;
    [NonSerialized]
    public static int lvlAktivan = 1;

    private ManagerPlatformer()
    {
    }

    /// <summary>
    /// Creates the instance lazily on first call, but the state shown here lives in static fields,
    /// so the instance carries none of it.
    /// </summary>
    public static ManagerPlatformer GetInstance()
    {
        if (Instance == null) Instance = new ManagerPlatformer();
        return Instance;
    }

    /// <summary>
    /// Saves the level after the one passed in, so finishing level 3 stores 4.
    /// </summary>
    public static void osvojioNivo(int nivo)
    {
        PlayerPrefs.SetInt("lvl", nivo + 1);
        nivoOsvojen = nivo + 1;
    }

    public static void zabeleziDijamante()
    {
        PlayerPrefs.SetInt("diamonds", coinsCollected);
    }

    public static void dajStanje()
    {
        // Only the presence of "lvl" marks a first run, and "diamonds" is expected to have been
        // written alongside it.
        if (PlayerPrefs.HasKey("lvl"))
        {
            nivoOsvojen = PlayerPrefs.GetInt("lvl");
            coinsCollected = PlayerPrefs.GetInt("diamonds");
        }
        else
        {
            nivoOsvojen = 1;
            coinsCollected = 50;
            PlayerPrefs.SetInt("lvl", 1);
            PlayerPrefs.SetInt("diamonds", 50);
        }
    }
}
