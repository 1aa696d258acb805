using System;

[System.Serializable]
public class ballsound : UnityEngine.MonoBehaviour
{
	public UnityEngine.AudioClip collisionSound;
	/// <summary>
	/// Volume steps down on each hit: 0.7, then 0.4, then 0.2.
	/// </summary>
	private byte volumeStep;
	[System.NonSerialized]
	public static bool volumeUp;
	public ballsound()
	{
	}
	static ballsound()
	{
		volumeUp = false;
	}
	public virtual void  Start()
	{
		volumeUp = false;
	}
	public virtual void  OnCollisionEnter()
	{
		// Setting volumeUp makes every hit play at full 0.7 again.
		if (volumeUp)
		{
			volumeStep = 0;
		}
		audio.clip = collisionSound;
		if (volumeStep == 1)
		{
			audio.volume = 0.4f;
		}
		else
		{
			if (volumeStep == 2)
			{
				audio.volume = 0.2f;
			}
			else
			{
				if (volumeStep == 0)
				{
					audio.volume = 0.7f;
				}
				else
				{
					volumeStep = 0;
				}
			}
		}
		// The clip plays, and the step moves, only while the sound is not playing. After the third
		// step the next hit sets the count back to 0 and plays at the last volume.
		if (!audio.isPlaying && volumeStep <= 2)
		{
			audio.Play();
			volumeStep++;
		}
	}
	public virtual void  Main()
	{
	}
}
