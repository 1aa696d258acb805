/*
 * Plays the object's sound when it is clicked and destroys the object 0.1 seconds later, while the
 * static turnOn flag is set.
 */
using System;
using System.Collections;
[System.Serializable]
public class click : UnityEngine.MonoBehaviour
{
	public click()
	{
	}
	[System.NonSerialized]
	public static bool turnOn = true;
	public virtual void  Start()
	{
		turnOn = true;
	}
	/// <summary>
	/// Unity runs this as a coroutine because it returns IEnumerator, so the sound starts before
	/// the object is destroyed.
	/// </summary>
	public virtual System.Collections.IEnumerator OnMouseDown()
	{
		if (turnOn)
		{
			audio.Play();
			yield return new UnityEngine.WaitForSeconds(0.1f);
			UnityEngine.Object.Destroy(gameObject);
		}
	}
	public virtual void  Main()
	{
	}
}
