/// <summary>
/// Dispatches a click by this object's name to the kontroler on model1: starterSlow runs kreniSlow,
/// skipLvl calls skipLvl, and any other name runs kreni.
/// </summary>
[System.Serializable]
public class starter2 : UnityEngine.MonoBehaviour
{
	public void Start()
	{
	}
	
	public void Update()
	{
	}
	
	public void OnMouseDown()
	{
		if (gameObject.name == "starterSlow")
		{
			// The returned coroutine runs on this component rather than on model1.
			StartCoroutine_Auto(((kontroler)(UnityEngine.GameObject.Find("model1").GetComponent(typeof(kontroler)))).kreniSlow());
		}
		else if (gameObject.name == "skipLvl")
		{
			((kontroler)(UnityEngine.GameObject.Find("model1").GetComponent(typeof(kontroler)))).skipLvl();
		}
		else
		{
			StartCoroutine_Auto(((kontroler)(UnityEngine.GameObject.Find("model1").GetComponent(typeof(kontroler)))).kreni());
		}
	}
}
