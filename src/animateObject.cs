/*
 * Drives a character's animations and sounds through four states chosen by public flags: idle,
 * pause, win and lost. Each frame Update finds the animated models among the children by name. It
 * then starts a walk, queues random idle clips, or loops fixed pairs of clips, with resetAnimation
 * tracking the loop step. Coroutines add delays: random waits before the win or lost sound and
 * clip, and a 0.1 second eye close on children named stickman.
 */
using System;
using System.Collections;
[System.Serializable]
public class animateObject : UnityEngine.MonoBehaviour
{
	public UnityEngine.Texture openEyes;
	public UnityEngine.Texture closedEyes;
	/// <summary>
	/// Height reference for the idle check. It is set to this object's position in Awake, then to
	/// the model child's position at most about once per second while walking.
	/// </summary>
	private UnityEngine.Vector3 savePosition;
	/// <summary>
	/// This object's position from the previous idle frame, used to tell whether it has stopped
	/// moving vertically.
	/// </summary>
	private UnityEngine.Vector3 savePositionRandomAnimation;
	private float savedTime;
	private float startTime;
	public bool pauseAnimation;
	//winAnimation mowi, czy chcemy ustawic animacje zwyciestwa
	public bool winAnimation;
	public bool lostAnimation;
	/// <summary>
	/// Loop step shared by the pause and lost states. 0 means queue the pair of clips now, and 2
	/// means a pair is queued. 1 means the first clip is playing, so the pair is queued again once
	/// the second clip plays.
	/// </summary>
	private int resetAnimation;
	public UnityEngine.AudioClip lostSound;
	public UnityEngine.AudioClip winSound;
	public UnityEngine.AudioClip standardSound;
	/// <summary>
	/// Set on the first win or lost frame and not cleared in this class, so the sound roll and the
	/// delayed clip happen only once per object.
	/// </summary>
	private bool soundPlayed;
	public UnityEngine.GameObject container;
	public UnityEngine.GameObject particle;
	private int countAnimations;
	public animateObject()
	{
	}
	public virtual void  Awake()
	{
		startTime = UnityEngine.Time.time;
		savedTime = UnityEngine.Time.time;
		savePosition = transform.position;
	}
	/// <summary>
	/// Blinks each child named stickman in turn, each showing closed eyes for 0.1 seconds, so three
	/// such children take about 0.3 seconds in all.
	/// </summary>
	public virtual System.Collections.IEnumerator changeTexture()
	{
		UnityEngine.Component[] transforms;
		int i;
		transforms = GetComponentsInChildren(typeof(UnityEngine.Transform));
		for (i = 0; i < transforms.Length; i++)
		{
			if (transforms[i].name == "stickman")
			{
				transforms[i].renderer.material.mainTexture = closedEyes;
				yield return new UnityEngine.WaitForSeconds(0.1f);
				transforms[i].renderer.material.mainTexture = openEyes;
			}
		}
	}
	public virtual void  Update()
	{
		UnityEngine.Component[] savetransform;
		UnityEngine.Component[] transforms;
		UnityEngine.Component[] transformsPause;
		UnityEngine.Component[] transformsLost;
		UnityEngine.Component[] transformsWin;
		UnityEngine.Transform child;
		int i;
		//Jezeli obiekt nie jest dotknietu i nie nalezy do animacji Won i Lost
		if ((pauseAnimation == false && winAnimation == false && lostAnimation == false))
		{
			// Walking continues while this object is less than 1 unit below the saved height, or
			// in the first 1.5 seconds before any refresh. With a saved height of 5 it walks while
			// above 4; below that, the random clip branch is used.
			if (savePosition.y - 1f < transform.position.y || (!(UnityEngine.Time.time - startTime >= 1.5f) && !(savedTime > startTime)))
			{
				savetransform = GetComponentsInChildren(typeof(UnityEngine.Transform));
				for (i = 0; i < savetransform.Length; i++)
				{
					child = (UnityEngine.Transform) savetransform[i];
					if ((child.name == "Baby_Model" || child.name == "cat2" || child.name == "cat3"))
					{
						// Refreshes the reference at most once per second. The second test holds
						// only while savedTime has not passed startTime, so the first frame
						// refreshes at once; with startTime 0 and a refresh at 0.02, the next
						// comes after 1.02.
						if (savedTime + 1f < UnityEngine.Time.time || (!(savedTime - startTime >= 1f) && !(savedTime > startTime)))
						{
							savedTime = UnityEngine.Time.time;
							savePosition = child.position;
							// Keeps Play from restarting the walk loop from its first frame at
							// each refresh.
							if (child.animation.IsPlaying("standardWalk_loop") == false)
							{
								child.animation.Play("standardWalk_loop", UnityEngine.PlayMode.StopAll);
							}
						}
					}
				}
			}
			else if (!(savePositionRandomAnimation.y + 0.2f < transform.position.y))
			{
				// With the previous test, this requires the height to have changed by no more than
				// 0.2 since the last frame, so the object is roughly at rest.
				if (!(savePositionRandomAnimation.y - 0.2f > transform.position.y))
				{
					// A chance of 0.5 times deltaTime per frame gives about one trigger every two
					// seconds, whatever the frame rate.
					if (!(UnityEngine.Random.value >= 0.5f * UnityEngine.Time.deltaTime))
					{
						transforms = GetComponentsInChildren(typeof(UnityEngine.Transform));
						for (i = 0; i < transforms.Length; i++)
						{
							child = (UnityEngine.Transform) transforms[i];
							if ((child.name == "Baby_Model" || child.name == "cat2" || child.name == "cat3"))
							{
								// A walking model switches straight to head shaking; otherwise one
								// clip is queued after the current ones.
								if ((child.animation.IsPlaying("standardWalk_loop")))
								{
									child.animation.CrossFade("shaking_head_no", 0.3f);
								}
								else if (!(UnityEngine.Random.value >= 0.166f))
								{
									// Each branch draws a fresh value, so the shares differ from
									// the thresholds: this one is 16.6 percent and the macarena
									// loop about 27.5 percent (0.834 times 0.33).
									child.animation.CrossFadeQueued("shaking_head_no", 0.3f);
								}
								else if (!(UnityEngine.Random.value >= 0.33f))
								{
									child.animation.CrossFadeQueued("Baby_Model@dancing the macarena - loop", 0.3f);
								}
								else if (!(UnityEngine.Random.value >= 0.66f))
								{
									child.animation.CrossFadeQueued("Baby_Model@house dance variation two - loop", 0.3f);
								}
								else if (!(UnityEngine.Random.value > 0.83f))
								{
									child.animation.CrossFadeQueued("listening_to_music_loop", 0.3f);
								}
								else if (!(UnityEngine.Random.value > 1f))
								{
									// Random.value never exceeds 1, so jump is queued whenever all
									// earlier draws fail, about 3 percent of the time.
									child.animation.CrossFadeQueued("jump", 0.3f);
								}
							}
						}
					}
				}
			}
			// Stored every idle frame, so the 0.2 band above compares consecutive frames.
			savePositionRandomAnimation = transform.position;
			// A chance of 0.002 per frame, so blinks come more often at higher frame rates: about
			// every 8 seconds at 60 frames per second.
			if (!(UnityEngine.Random.value >= 0.002f))
			{
				StartCoroutine(changeTexture());
			}
		}
		else if (pauseAnimation)
		{
			//Jako że, gdy jesteśmy jump a potem listening, zamienia się to na jump i listining w pętli, stąd musimy ustawić parametry
			transformsPause = GetComponentsInChildren(typeof(UnityEngine.Transform));
			for (i = 0; i < transformsPause.Length; i++)
			{
				child = (UnityEngine.Transform) transformsPause[i];
				if ((child.name == "Baby_Model" || child.name == "cat2" || child.name == "cat3"))
				{
					if ((child.animation.IsPlaying("jump") && resetAnimation == 1) || resetAnimation == 0)
					{
						resetAnimation = 2;
						// These clips are queued rather than crossfaded, so the pair starts after
						// the current clip.
						child.animation.CrossFadeQueued("listening_to_music_loop", 0.3f);
						child.animation.CrossFadeQueued("jump", 0.3f);
					}
					if ((child.animation.IsPlaying("listening_to_music_loop")))
					{
						resetAnimation = 1;
					}
				}
			}
		}
		else if (winAnimation)
		{
			transformsWin = GetComponentsInChildren(typeof(UnityEngine.Transform));
			for (i = 0; i < transformsWin.Length; i++)
			{
				child = (UnityEngine.Transform) transformsWin[i];
				if ((!soundPlayed && child.name == "Baby_Model"))
				{
					// A chance of 10 times deltaTime, about 0.17 at 60 frames per second. The roll
					// is made only once because soundPlayed is set either way.
					if (!(UnityEngine.Random.value >= 10f * UnityEngine.Time.deltaTime))
					{
						// The sound plays on the model's parent, which therefore needs an
						// AudioSource.
						StartCoroutine(playSound(winSound, child.parent));
					}
					soundPlayed = true;
					StartCoroutine(playRandomAnimation(child, "jump"));
				}
				// Runs every frame, the first one included, so extra jumps are queued now and then
				// alongside the delayed first jump.
				if ((child.name == "Baby_Model"))
				{
					if (!(UnityEngine.Random.value >= 0.5f * UnityEngine.Time.deltaTime))
					{
						child.animation.CrossFadeQueued("jump", 0.3f);
					}
				}
			}
		}
		else if (lostAnimation)
		{
			transformsLost = GetComponentsInChildren(typeof(UnityEngine.Transform));
			for (i = 0; i < transformsLost.Length; i++)
			{
				child = (UnityEngine.Transform) transformsLost[i];
				if ((!soundPlayed && child.name == "Baby_Model"))
				{
					if (!(UnityEngine.Random.value >= 8f * UnityEngine.Time.deltaTime))
					{
						StartCoroutine(playSound(lostSound, child.parent));
					}
					soundPlayed = true;
					StartCoroutine(playRandomAnimation(child, "angrily_loop"));
					// Resets the loop step, which the pause state may have left at 1 or 2.
					resetAnimation = 0;
				}
				if ((child.name == "Baby_Model"))
				{
					// The loop step changes only when this roll passes, so the pair is requeued on
					// average about two seconds after the condition holds.
					if (!(UnityEngine.Random.value >= 0.5f * UnityEngine.Time.deltaTime))
					{
						if ((child.animation.IsPlaying("angrily_loop") && resetAnimation == 1) || resetAnimation == 0)
						{
							resetAnimation = 2;
							child.animation.CrossFadeQueued("shaking_head_no", 0.3f);
							child.animation.CrossFadeQueued("angrily_loop", 0.3f);
						}
						if ((child.animation.IsPlaying("shaking_head_no")))
						{
							resetAnimation = 1;
						}
					}
				}
			}
		}
	}
	/// <summary>
	/// Delays only a coroutine that yields on it; starting it alone does not hold up the caller.
	/// </summary>
	public virtual System.Collections.IEnumerator waitForMe(float seconds)
	{
		yield return new UnityEngine.WaitForSeconds(seconds);
	}
	/// <summary>
	/// Waits 0 to 20 seconds, then plays the clip once on the given transform's AudioSource.
	/// </summary>
	public virtual System.Collections.IEnumerator playSound(UnityEngine.AudioClip mySound, UnityEngine.Transform t)
	{
		yield return new UnityEngine.WaitForSeconds(UnityEngine.Random.value * 20);
		t.audio.enabled = true;
		t.audio.loop = false;
		t.audio.clip = mySound;
		t.audio.volume = 1f;
		t.audio.PlayOneShot(mySound);
	}
	/// <summary>
	/// Waits 0.2 seconds, then disables and stops the AudioSource on the given transform.
	/// </summary>
	public virtual System.Collections.IEnumerator stopSound(int action, UnityEngine.Transform t)
	{
		UnityEngine.Debug.Log("stopSound");
		yield return new UnityEngine.WaitForSeconds(0.2f);
		t.audio.enabled = false;
		t.audio.loop = false;
		t.audio.Stop();
	}
	public virtual System.Collections.IEnumerator playRandomAnimation(UnityEngine.Transform t, string anim)
	{
		//Żeby opóźnić pierwszą odegraną animację
		yield return new UnityEngine.WaitForSeconds(UnityEngine.Random.value * 4);
		// CrossFade replaces rather than queues, so this clip takes over from whatever is playing
		// when the delay ends.
		t.animation.CrossFade(anim, 0.3f);
	}
	public virtual void  Main()
	{
	}
}
