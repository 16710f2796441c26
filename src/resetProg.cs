/// <summary>
/// On click, calls ManagerPlatformer.osvojioNivo with 0, starts the fader, then after one second
/// loads scene 1.
/// </summary>
[System.Serializable]
public class resetProg : UnityEngine.MonoBehaviour
{
	public void Start()
	{
	}
	
	public void Update()
	{
	}
	
	public System.Collections.IEnumerator OnMouseDown()
	{
		ManagerPlatformer.osvojioNivo(0);
		((fader)(UnityEngine.GameObject.Find("fader").GetComponent(typeof(fader)))).pali = true;
		// Gives the fade one second before the scene switch.
		yield return new UnityEngine.WaitForSeconds(1);
		UnityEngine.Application.LoadLevel(1);
	}
}
