/*
 * Draws a back-to-menu button laid out for 1920 by 1080 and loads the main scene when it is
 * pressed. On the final level the button sits lower, and a video ad runs first if its object
 * exists. Escape loads scene index 2.
 */
using System;

[System.Serializable]
public class backtomenu : UnityEngine.MonoBehaviour
{
	public UnityEngine.GUISkin guiSkin;
	public UnityEngine.Texture2D backtomenuTexture;
	public float standardResolutionX;
	public float standardResolutionY;
	public string mainLevelName;
	public bool isFinalLevel;
	public backtomenu()
	{
		standardResolutionX = 1920;
		standardResolutionY = 1080;
		mainLevelName = "main";
	}
	public virtual void  OnGUI()
	{
		// Scales all GUI coordinates, so the button rects below are in 1920x1080 units; a 1280x720
		// screen gives a factor of 0.667 on both axes.
		UnityEngine.GUI.matrix = UnityEngine.Matrix4x4.TRS(new UnityEngine.Vector3(0, 0, 0), UnityEngine.Quaternion.identity, new UnityEngine.Vector3(UnityEngine.Screen.width / standardResolutionX, UnityEngine.Screen.height / standardResolutionY, 1));
		if (!isFinalLevel)
		{
			//Przycisk powrotu do menu głównego
			if (UnityEngine.GUI.Button(new UnityEngine.Rect(280, 60, 460, 100), backtomenuTexture, guiSkin.button))
			{
				UnityEngine.Application.LoadLevelAsync(mainLevelName);
			}
		}
		else if (UnityEngine.GUI.Button(new UnityEngine.Rect(280, 530, 460, 100), backtomenuTexture, guiSkin.button))
		{
			// Without the ad object, the finish method is called directly, so the level still
			// loads.
			if (UnityEngine.GameObject.Find("QualatraVideoAds"))
			{
				// The ad object is expected to call QualatraVideoAdFinished on this game object
				// when done.
				UnityEngine.GameObject.Find("QualatraVideoAds").SendMessage("QualatraShowVideoAd", gameObject);
			}
			else
			{
				this.QualatraVideoAdFinished(true);
			}
		}
	}
	/// <summary>
	/// The status is ignored; the main scene loads whether or not the video played.
	/// </summary>
	public virtual void  QualatraVideoAdFinished(bool videoPlayStatus)
	{
		UnityEngine.Application.LoadLevelAsync(mainLevelName);
	}
	public virtual void  Update()
	{
		if (UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.Escape))
		{
			UnityEngine.Application.LoadLevelAsync(2);
		}
	}
	public virtual void  Main()
	{
	}
}
