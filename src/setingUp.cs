/// <summary>
/// Sets up the scene when it starts: calls ManagerPlatformer.dajStanje, shows
/// ManagerPlatformer.nivoOsvojen in the lvlTxt label, waits one second, then uses iTween to slide
/// the btn, resetB, sound and pauseTaster objects to fixed positions with an overshooting ease.
/// </summary>
[System.Serializable]
public class setingUp : UnityEngine.MonoBehaviour
{
	public System.Collections.IEnumerator Start()
	{
		// Called before nivoOsvojen is read for the label.
		ManagerPlatformer.dajStanje();
		((UnityEngine.GUIText)(UnityEngine.GameObject.Find("lvlTxt").GetComponent(typeof(UnityEngine.GUIText)))).text = "Level " + ManagerPlatformer.nivoOsvojen.ToString();
		yield return new UnityEngine.WaitForSeconds(1);
		// Durations of 1, 1.3 and 1.5 seconds make the objects settle one after another.
		iTween.MoveTo(UnityEngine.GameObject.Find("btn"), iTween.Hash("position", new UnityEngine.Vector3(0.5f, 0.4f, 1), "easetype", iTween.EaseType.easeOutBack, "time", 1f));
		iTween.MoveTo(UnityEngine.GameObject.Find("resetB"), iTween.Hash("position", new UnityEngine.Vector3(0.7f, 0.2f, 1), "easetype", iTween.EaseType.easeOutBack, "time", 1.3f));
		iTween.MoveTo(UnityEngine.GameObject.Find("sound"), iTween.Hash("position", new UnityEngine.Vector3(0.3f, 0.2f, 2), "easetype", iTween.EaseType.easeOutBack, "time", 1.5f));
		iTween.MoveTo(UnityEngine.GameObject.Find("pauseTaster"), iTween.Hash("position", new UnityEngine.Vector3(0.9f, 0.95f, 2), "easetype", iTween.EaseType.easeOutBack, "time", 1.5f));
	}
	
	public void Update()
	{
	}
}
