[System.Serializable]
public class resize2 : UnityEngine.MonoBehaviour
{
	private UnityEngine.GUIText myGUITexture;

	public void Awake()
	{
		myGUITexture = (UnityEngine.GUIText)(gameObject.GetComponent("GUIText"));
	}
	
	public void Start()
	{
		float screenSize = UnityEngine.Screen.width;
		// Same 720-pixel reference width, so 360 wide halves offsets and font size.
		float pomocna = screenSize/720 ;
		float pomocnaFloat = (myGUITexture).GetComponent<UnityEngine.GUIText>().pixelOffset.x * pomocna;
		// Vector2 is a copy, so each edited component must be written back.
		UnityEngine.Vector2 pomocnaVektor = (myGUITexture).GetComponent<UnityEngine.GUIText>().pixelOffset;
		pomocnaVektor.x = pomocnaFloat;
		(myGUITexture).GetComponent<UnityEngine.GUIText>().pixelOffset = pomocnaVektor;
		pomocnaFloat = (myGUITexture).GetComponent<UnityEngine.GUIText>().pixelOffset.y * pomocna;
		pomocnaVektor = (myGUITexture).GetComponent<UnityEngine.GUIText>().pixelOffset;
		pomocnaVektor.y = pomocnaFloat;
		(myGUITexture).GetComponent<UnityEngine.GUIText>().pixelOffset = pomocnaVektor;
		// Font size truncates toward zero, e.g. 25 at factor 0.5 gives 12.
		myGUITexture.fontSize = (int)(myGUITexture.fontSize * pomocna);
	}
}
