/// <summary>
/// On click, starts the fader and, one second later, loads the scene with build index 1.
/// </summary>
[System.Serializable]
public class starter : UnityEngine.MonoBehaviour
{
	public void Start()
	{
	}
	
	public void Update()
	{
	}
	
	public System.Collections.IEnumerator OnMouseDown()
	{
		((fader)(UnityEngine.GameObject.Find("fader").GetComponent(typeof(fader)))).pali = true;
		yield return new UnityEngine.WaitForSeconds(1);
		UnityEngine.Application.LoadLevel(1);
	}
}
