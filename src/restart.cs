using UnityEngine;

public class restart : MonoBehaviour
{
public GUISkin guiSkin;
public Texture2D restartLevelTexture;
public float standardResolutionX = 1920;
public float standardResolutionY = 1080;

public void OnGUI() {	

// Scales the GUI so Rects are in 1920x1080 units and keep their relative place on any screen.
GUI.matrix = Matrix4x4.TRS (new Vector3 (0, 0, 0), Quaternion.identity, new Vector3 (Screen.width / standardResolutionX, Screen.height / standardResolutionY, 1));

if (GUI.Button (new Rect(750,790,460,100), restartLevelTexture,guiSkin.button)) {
	
	// When the ad object exists, the reload waits for it to call QualatraVideoAdFinished back.
	// Otherwise it reloads at once.
	if	(GameObject.Find("QualatraVideoAds"))
					{
						GameObject.Find("QualatraVideoAds").SendMessage("QualatraShowVideoAd", gameObject);
					}
	else
					{
						QualatraVideoAdFinished(true);
					}

}
}

public void QualatraVideoAdFinished (bool videoPlayStatus)
{
			// Reloads the current scene whatever videoPlayStatus is.
			Application.LoadLevelAsync(Application.loadedLevel);
}

public void Update() {
// Escape loads scene 2.
if (Input.GetKeyUp(KeyCode.Escape)) Application.LoadLevelAsync(2);
}

}
