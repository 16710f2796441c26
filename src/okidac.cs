/// <summary>
/// Component whose start, update and trigger-enter handlers are all empty.
/// </summary>
[System.Serializable]
public class okidac : UnityEngine.MonoBehaviour
{
	public void Start()
	{
	}
	
	public void Update()
	{
	}
	
	public void OnTriggerEnter(UnityEngine.Collider col)
	{
	}
}
