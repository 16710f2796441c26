/// <summary>
/// Scales this object's GUIText pixel offset and font size by screen width relative to 720 pixels
/// at start.
/// </summary>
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
		float scale = screenSize/720 ;
		UnityEngine.Vector2 offset = myGUIText.pixelOffset;
		// pixelOffset returns a Vector2 copy, so each change must be written back through the
		// property.
		offset.x *= scale;
		myGUIText.pixelOffset = offset;
		offset = myGUIText.pixelOffset;
		offset.y *= scale;
		myGUIText.pixelOffset = offset;
		// The cast truncates: width 640 gives scale 0.889, so font size 20 becomes 17.
		myGUIText.fontSize = (int)(myGUIText.fontSize * scale);
	}
}
