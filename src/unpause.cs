/// <summary>
/// On click, restores normal time, starts the fader, waits two seconds, restores volume if sound is
/// on, then loads scene 0.
/// </summary>
[System.Serializable]
public class unpause : UnityEngine.MonoBehaviour
{
	public void Start()
	{
	}
	
	public void Update()
	{
	}
	
	public System.Collections.IEnumerator OnMouseDown()
	{
		// Time scale must be 1 first; WaitForSeconds uses scaled time and would never finish while
		// paused at 0.
		UnityEngine.Time.timeScale = 1f;
		((fader)(UnityEngine.GameObject.Find("fader").GetComponent(typeof(fader)))).pali = true;
		yield return new UnityEngine.WaitForSeconds(2);
		if (ManagerPlatformer.zvuk)
		{
			UnityEngine.AudioListener.volume = 1;
		}
		UnityEngine.Application.LoadLevel(0);
	}
}
