/*
 * Keeps the screen awake and shows unlocked textures on the level cubes up to the saved level.
 * Escape loads scene 1.
 */
using System;

[System.Serializable]
public class scenes : UnityEngine.MonoBehaviour
{
	public UnityEngine.Transform[] cube;
	public UnityEngine.Texture[] textures;
	// Use this for initialization
	public virtual void  Start()
	{
		UnityEngine.Screen.sleepTimeout = UnityEngine.SleepTimeout.NeverSleep;
		// The bound is inclusive, so a saved value of 0, which is also the default when the key is
		// missing, still sets the first texture.
		for (int i = 0; i <= UnityEngine.PlayerPrefs.GetInt("killredlevel"); i++)
		{
			cube[i].root.renderer.material.mainTexture = textures[i];
		}
	}
	// Update is called once per frame
	public virtual void  Update()
	{
		if (UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.Escape))
		{
			UnityEngine.Application.LoadLevelAsync(1);
		}
	}
	public virtual void  Main()
	{
	}
}
