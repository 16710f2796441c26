/// <summary>
/// Toggles game sound: at start the GUITexture shows sound_on or sound_off from Resources to match
/// ManagerPlatformer.zvuk, and each click flips zvuk, sets AudioListener.volume to 0 or 1, and
/// swaps the icon.
/// </summary>
[System.Serializable]
public class soundBtn : UnityEngine.MonoBehaviour
{
	public void Start()
	{
		if (ManagerPlatformer.zvuk)
		{
			GetComponent<UnityEngine.GUITexture>().texture = (UnityEngine.Texture)(UnityEngine.Resources.Load("sound_on"));
		}
		else
		{
			GetComponent<UnityEngine.GUITexture>().texture = (UnityEngine.Texture)(UnityEngine.Resources.Load("sound_off"));
		}
	}
	
	public void Update()
	{
	}
	
	public void OnMouseDown()
	{
		if (ManagerPlatformer.zvuk)
		{
			// Muting through the global AudioListener silences every audio source at once.
			UnityEngine.AudioListener.volume = 0;
			ManagerPlatformer.zvuk = false;
			GetComponent<UnityEngine.GUITexture>().texture = (UnityEngine.Texture)(UnityEngine.Resources.Load("sound_off"));
		}
		else
		{
			UnityEngine.AudioListener.volume = 1;
			ManagerPlatformer.zvuk = true;
			GetComponent<UnityEngine.GUITexture>().texture = (UnityEngine.Texture)(UnityEngine.Resources.Load("sound_on"));
		}
	}
}
