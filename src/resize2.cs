[System.Serializable]
public class resize2 : UnityEngine.MonoBehaviour
{
	private UnityEngine.GUIText myGUIText;

	public void Awake()
	{
		myGUIText = (UnityEngine.GUIText)(gameObject.GetComponent("GUIText"));
	}
	
	public void Start()
	{
		float screenSize = UnityEngine.Screen.width;
		// Same 720-pixel reference width, so 360 wide halves offsets and font size.
		float scale = screenSize/720 ;
		float scaled = myGUIText.pixelOffset.x * scale;
		// Vector2 is a copy, so each edited component must be written back.
		UnityEngine.Vector2 offset = myGUIText.pixelOffset;
		offset.x = scaled;
		myGUIText.pixelOffset = offset;
		scaled = myGUIText.pixelOffset.y * scale;
		offset = myGUIText.pixelOffset;
		offset.y = scaled;
		myGUIText.pixelOffset = offset;
		// Font size truncates toward zero, e.g. 25 at factor 0.5 gives 12.
		myGUIText.fontSize = (int)(myGUIText.fontSize * scale);
	}
}
