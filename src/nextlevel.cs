/*
 * Draws a next-level button laid out for 1920 by 1080 that loads the following scene by build
 * index. From the scene named "1" it loads at once; from any other scene a video ad is requested
 * first. In that case the load happens in the finish callback. Escape loads index 2.
 */
using System;

[System.Serializable]
public class nextlevel : UnityEngine.MonoBehaviour
{
	public UnityEngine.GUISkin guiSkin;
	public UnityEngine.Texture2D nextLevelTexture;
	public float standardResolutionX;
	public float standardResolutionY;
	public nextlevel()
	{
		standardResolutionX = 1920;
		standardResolutionY = 1080;
	}
	public virtual void  OnGUI()
	{
		UnityEngine.GUI.matrix = UnityEngine.Matrix4x4.TRS(new UnityEngine.Vector3(0, 0, 0), UnityEngine.Quaternion.identity, new UnityEngine.Vector3(UnityEngine.Screen.width / standardResolutionX, UnityEngine.Screen.height / standardResolutionY, 1));
		// In 1920x1080 units the button's center is 720 plus 220, which is 940, close to the 960
		// midline.
		if (UnityEngine.GUI.Button(new UnityEngine.Rect(720, 790, 440, 100), nextLevelTexture, guiSkin.button))
		{
			if (UnityEngine.Application.loadedLevelName == "1")
			{
				UnityEngine.Application.LoadLevelAsync(UnityEngine.Application.loadedLevel + 1);
			}
			else
			{
				//Uruchomienie mojego wideo po kliknieciu w poziom
				if (UnityEngine.GameObject.Find("QualatraVideoAds"))
				{
					UnityEngine.GameObject.Find("QualatraVideoAds").SendMessage("QualatraShowVideoAd", gameObject);
				}
				else
				{
					this.QualatraVideoAdFinished(true);
				}
			}
		}
	}
	public virtual void  QualatraVideoAdFinished(bool videoPlayStatus)
	{
		// Adds one to the current build index, so index 4 loads 5.
		UnityEngine.Application.LoadLevelAsync(UnityEngine.Application.loadedLevel + 1);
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
