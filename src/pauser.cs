/// <summary>
/// On click, moves the pause screen into view, mutes audio when sound is on, and freezes game time.
/// </summary>
[System.Serializable]
public class pauser : UnityEngine.MonoBehaviour
{
	public void Start()
	{
	}
	
	public void Update()
	{
	}
	
	public void OnMouseDown()
	{
		UnityEngine.GameObject.Find("pauseScreen").transform.position = new UnityEngine.Vector3(0.5f, 0.5f, 50);
		if (ManagerPlatformer.zvuk)
		{
			UnityEngine.AudioListener.volume = 0;
		}
		UnityEngine.Time.timeScale = 0;
	}
}
