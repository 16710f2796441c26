/// <summary>
/// Scales this object's GUITexture pixel inset by screen width relative to 720 pixels, once at
/// start; Awake caches the component so Start can use it.
/// </summary>
[System.Serializable]
public class resize : UnityEngine.MonoBehaviour
{
	private UnityEngine.GUITexture myGUITexture;

	public void Awake()
	{
		myGUITexture = (UnityEngine.GUITexture)(gameObject.GetComponent("GUITexture"));
	}
	
	public void Start()
	{
		int textureSize = GetComponent<UnityEngine.GUITexture>().texture.height;
		float screenSize = UnityEngine.Screen.width;
		// Example: a 1080-pixel-wide screen gives scale 1.5, so an inset of (10, 20, 100, 50)
		// becomes (15, 30, 150, 75).
		float scale = screenSize/720 ;
		myGUITexture.pixelInset = new UnityEngine.Rect (
			myGUITexture.pixelInset.x * scale,
			myGUITexture.pixelInset.y * scale,
			myGUITexture.pixelInset.width * scale,
			myGUITexture.pixelInset.height * scale
		);
	}
}
