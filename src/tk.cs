using System;

[System.Serializable]
public class tk : UnityEngine.MonoBehaviour
{
	public tk()
	{
	}
	private bool appearing = true;
	public virtual void  Update()
	{
		UnityEngine.Color color;
		// Fade in at 0.3 alpha per second, then out at 0.5 per second, loading scene 1 at the end.
		if (appearing)
		{
			color = renderer.material.color;
			color.a += 0.3f * UnityEngine.Time.deltaTime;
			renderer.material.color = color;
		}
		// Once alpha reaches 0.95 the fade in stops for good, since appearing is never set back.
		if (renderer.material.color.a >= 0.95f)
		{
			appearing = false;
		}
		if (!appearing)
		{
			color = renderer.material.color;
			color.a -= 0.5f * UnityEngine.Time.deltaTime;
			renderer.material.color = color;
		}
		// The appearing check keeps the start of the fade in, when alpha may be low, from loading
		// too early.
		if (renderer.material.color.a <= 0.01f && !appearing)
		{
			UnityEngine.Application.LoadLevelAsync(1);
			enabled = false;
		}
	}
	public virtual void  Main()
	{
	}
}
