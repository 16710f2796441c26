/*
 * Builds a level as a row of prefab segments spaced 20 units apart along z. Start puts
 * elementStart at z 0, fills slots 1 through dodavanje−1, and places elementFinalni at
 * dodavanje×20. Each later generateLevels call adds dodavanje more slots after brojac and places a
 * new elementFinalni at the new end. Even slots always get elementPrazan, and odd slots get a
 * random piece from element1 to element19.
 */
using System;
using UnityEngine;

[Serializable]
public class generisanje : MonoBehaviour
{
    /// <summary>
    /// Slot index where elementFinalni was last placed. It grows by dodavanje on every build, so it
    /// also counts the slots laid so far.
    /// </summary>
    public int brojElemenata;
    /// <summary>
    /// Slots added per build, counting the start and empty slots. With 10, Start places segments at
    /// z 0 through 180 and the finish at z 200.
    /// </summary>
    public int dodavanje;
    /// <summary>
    /// Slot of the most recent finish piece. generateLevels resumes one slot after it.
    /// </summary>
    public int brojac;
    /// <summary>
    /// Placed at every even slot index, between the random pieces.
    /// </summary>
    public GameObject elementPrazan;
    /// <summary>
    /// element1 to element19 are chosen by the random draw, with roll N giving element N−1, so a
    /// roll of 2 yields element1.
    /// </summary>
    public GameObject element1;
    public GameObject element2;
    public GameObject element3;
    public GameObject element4;
    public GameObject element5;
    public GameObject element6;
    public GameObject element7;
    public GameObject element8;
    public GameObject element9;
    public GameObject element10;
    public GameObject element11;
    public GameObject element12;
    public GameObject element13;
    public GameObject element14;
    public GameObject element15;
    public GameObject element16;
    public GameObject element17;
    public GameObject element18;
    public GameObject element19;
    public GameObject element20;
    /// <summary>
    /// Placed once per build, one slot past the last generated segment.
    /// </summary>
    public GameObject elementFinalni;
    /// <summary>
    /// Placed at z 0 when Start runs.
    /// </summary>
    public GameObject elementStart;

    public void Start()
    {
        // With dodavanje of 1 the loop body never runs and the finish sits at z 20. With 0 the
        // finish lands on top of the start at z 0.
        brojElemenata = dodavanje;
        Instantiate(elementStart, new Vector3(0.0f, 0.0f, 0.0f), Quaternion.identity);
        for (int index = 1; index < brojElemenata; ++index)
        {
            // Integer Random.Range excludes its upper bound, so this draws 2 to 20, which covers
            // element1 through element19.
            int izbor = UnityEngine.Random.Range(2, 21);
            // Overrides the draw on even slots so the pieces alternate. For example, slot 3 gets a
            // random piece at z 60 and slot 4 gets the empty piece at z 80.
            if (index % 2 == 0) izbor = 0;
            switch (izbor)
            {
                case 0:
                    // Each segment occupies 20 units of z, so slot index times 20 gives its
                    // position.
                    Instantiate(elementPrazan, new Vector3(0.0f, 0.0f, index * 20), Quaternion.identity);
                    break;
                case 1:
                    Instantiate(elementStart, new Vector3(0.0f, 0.0f, index * 20), Quaternion.identity);
                    break;
                case 2:
                    Instantiate(element1, new Vector3(0.0f, 0.0f, index * 20), Quaternion.identity);
                    break;
                case 3:
                    Instantiate(element2, new Vector3(0.0f, 0.0f, index * 20), Quaternion.identity);
                    break;
                case 4:
                    Instantiate(element3, new Vector3(0.0f, 0.0f, index * 20), Quaternion.identity);
                    break;
                case 5:
                    Instantiate(element4, new Vector3(0.0f, 0.0f, index * 20), Quaternion.identity);
                    break;
                case 6:
                    Instantiate(element5, new Vector3(0.0f, 0.0f, index * 20), Quaternion.identity);
                    break;
                case 7:
                    Instantiate(element6, new Vector3(0.0f, 0.0f, index * 20), Quaternion.identity);
                    break;
                case 8:
                    Instantiate(element7, new Vector3(0.0f, 0.0f, index * 20), Quaternion.identity);
                    break;
                case 9:
                    Instantiate(element8, new Vector3(0.0f, 0.0f, index * 20), Quaternion.identity);
                    break;
                case 10:
                    Instantiate(element9, new Vector3(0.0f, 0.0f, index * 20), Quaternion.identity);
                    break;
                case 11:
                    Instantiate(element10, new Vector3(0.0f, 0.0f, index * 20), Quaternion.identity);
                    break;
                case 12:
                    Instantiate(element11, new Vector3(0.0f, 0.0f, index * 20), Quaternion.identity);
                    break;
                case 13:
                    Instantiate(element12, new Vector3(0.0f, 0.0f, index * 20), Quaternion.identity);
                    break;
                case 14:
                    Instantiate(element13, new Vector3(0.0f, 0.0f, index * 20), Quaternion.identity);
                    break;
                case 15:
                    Instantiate(element14, new Vector3(0.0f, 0.0f, index * 20), Quaternion.identity);
                    break;
                case 16:
                    Instantiate(element15, new Vector3(0.0f, 0.0f, index * 20), Quaternion.identity);
                    break;
                case 17:
                    Instantiate(element16, new Vector3(0.0f, 0.0f, index * 20), Quaternion.identity);
                    break;
                case 18:
                    Instantiate(element17, new Vector3(0.0f, 0.0f, index * 20), Quaternion.identity);
                    break;
                case 19:
                    Instantiate(element18, new Vector3(0.0f, 0.0f, index * 20), Quaternion.identity);
                    break;
                case 20:
                    Instantiate(element19, new Vector3(0.0f, 0.0f, index * 20), Quaternion.identity);
                    break;
                case 21:
                    Instantiate(element19, new Vector3(0.0f, 0.0f, index * 20), Quaternion.identity);
                    break;
            }
        }
        // Placed one slot past the last loop index, so it never overlaps a generated segment.
        Instantiate(elementFinalni, new Vector3(0.0f, 0.0f, brojElemenata * 20), Quaternion.identity);
        // Records where this run ends so generateLevels can continue from there.
        brojac = brojElemenata;
    }

    /// <summary>
    /// Appends another dodavanje slots after the current finish. It relies on Start having already
    /// set brojElemenata and brojac, and each call leaves the earlier finish pieces in place.
    /// </summary>
    public void generateLevels()
    {
        // After a Start with dodavanje 10, this makes brojElemenata 20 while brojac is still 10.
        brojElemenata += dodavanje;
        // Begins at brojac + 1 because slot brojac already holds the previous elementFinalni. In
        // the example, slots 11 to 19 are filled at z 220 to 380.
        for (int index = brojac + 1; index < brojElemenata; ++index)
        {
            int izbor = UnityEngine.Random.Range(2, 21);
            // Parity comes from the absolute slot index rather than the loop count, so the
            // alternation carries on across calls: slot 11 gets a random piece and slot 12 the
            // empty one.
            if (index % 2 == 0) izbor = 0;
            switch (izbor)
            {
                case 0:
                    Instantiate(elementPrazan, new Vector3(0.0f, 0.0f, index * 20), Quaternion.identity);
                    break;
                case 1:
                    Instantiate(elementStart, new Vector3(0.0f, 0.0f, index * 20), Quaternion.identity);
                    break;
                case 2:
                    Instantiate(element1, new Vector3(0.0f, 0.0f, index * 20), Quaternion.identity);
                    break;
                case 3:
                    Instantiate(element2, new Vector3(0.0f, 0.0f, index * 20), Quaternion.identity);
                    break;
                case 4:
                    Instantiate(element3, new Vector3(0.0f, 0.0f, index * 20), Quaternion.identity);
                    break;
                case 5:
                    Instantiate(element4, new Vector3(0.0f, 0.0f, index * 20), Quaternion.identity);
                    break;
                case 6:
                    Instantiate(element5, new Vector3(0.0f, 0.0f, index * 20), Quaternion.identity);
                    break;
                case 7:
                    Instantiate(element6, new Vector3(0.0f, 0.0f, index * 20), Quaternion.identity);
                    break;
                case 8:
                    Instantiate(element7, new Vector3(0.0f, 0.0f, index * 20), Quaternion.identity);
                    break;
                case 9:
                    Instantiate(element8, new Vector3(0.0f, 0.0f, index * 20), Quaternion.identity);
                    break;
                case 10:
                    Instantiate(element9, new Vector3(0.0f, 0.0f, index * 20), Quaternion.identity);
                    break;
                case 11:
                    Instantiate(element10, new Vector3(0.0f, 0.0f, index * 20), Quaternion.identity);
                    break;
                case 12:
                    Instantiate(element11, new Vector3(0.0f, 0.0f, index * 20), Quaternion.identity);
                    break;
                case 13:
                    Instantiate(element12, new Vector3(0.0f, 0.0f, index * 20), Quaternion.identity);
                    break;
                case 14:
                    Instantiate(element13, new Vector3(0.0f, 0.0f, index * 20), Quaternion.identity);
                    break;
                case 15:
                    Instantiate(element14, new Vector3(0.0f, 0.0f, index * 20), Quaternion.identity);
                    break;
                case 16:
                    Instantiate(element15, new Vector3(0.0f, 0.0f, index * 20), Quaternion.identity);
                    break;
                case 17:
                    Instantiate(element16, new Vector3(0.0f, 0.0f, index * 20), Quaternion.identity);
                    break;
                case 18:
                    Instantiate(element17, new Vector3(0.0f, 0.0f, index * 20), Quaternion.identity);
                    break;
                case 19:
                    Instantiate(element18, new Vector3(0.0f, 0.0f, index * 20), Quaternion.identity);
                    break;
                case 20:
                    Instantiate(element19, new Vector3(0.0f, 0.0f, index * 20), Quaternion.identity);
                    break;
                case 21:
                    Instantiate(element19, new Vector3(0.0f, 0.0f, index * 20), Quaternion.identity);
                    break;
            }
        }
        // The new finish goes at the extended end, z 400 in the example.
        Instantiate(elementFinalni, new Vector3(0.0f, 0.0f, brojElemenata * 20), Quaternion.identity);
        // Moves the resume point so the next call builds past this finish.
        brojac = brojElemenata;
    }
}
