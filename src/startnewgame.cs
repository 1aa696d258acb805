/*
 * Switches the GUI texture to the hover image on FingerOver and back on FingerExit. On Escape it
 * stores 0 under the "Status Start" preference.
 */
using System;

[System.Serializable]
public class startnewgame : UnityEngine.MonoBehaviour
{
	public UnityEngine.Texture2D textura;
	public UnityEngine.Texture2D texturaover;
	public virtual void  FingerOver()
	{
		guiTexture.texture = texturaover;
	}
	public virtual void  FingerExit()
	{
		guiTexture.texture = textura;
	}
	public virtual void  OnMouseDown()
	{
	}
	public virtual void  Update()
	{
		if (UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.Escape))
		{
			UnityEngine.PlayerPrefs.SetInt("Status Start", 0);
		}
	}
	public virtual void  Main()
	{
	}
}
