/// <summary>
/// Clicking the object calls Application.Quit, which ends the running player.
/// </summary>
[System.Serializable]
public class quiter : UnityEngine.MonoBehaviour
{
	public void Start()
	{
	}
	
	public void Update()
	{
	}
	
	public void OnMouseDown()
	{
		UnityEngine.Application.Quit();
	}
}
