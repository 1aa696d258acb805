/*
 * Loads the scene at index loadlevel when its level tile is clicked, unless testApp is off and the
 * tile shows the lock texture. For tiles other than the one named "1", a video ad is requested
 * first. The load then waits for the ad-finished callback, or happens at once when no ad object
 * exists.
 */
using System;

[System.Serializable]
public class chooseLevel : UnityEngine.MonoBehaviour
{
	public UnityEngine.Texture @lock;
	public int loadlevel;
	private bool zoom;
	public bool testApp;
	public virtual void  OnMouseDown()
	{
		if ((testApp == false))
		{
			// A tile counts as locked only when its texture is the lock texture.
			if (renderer.material.mainTexture != @lock)
			{
				if (!(gameObject.name == "1"))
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
				else
				{
					UnityEngine.Application.LoadLevelAsync(loadlevel);
				}
			}
		}
		else if (!(gameObject.name == "1"))
		{
			if (UnityEngine.GameObject.Find("QualatraVideoAds"))
			{
				UnityEngine.GameObject.Find("QualatraVideoAds").SendMessage("QualatraShowVideoAd", gameObject);
			}
			else
			{
				this.QualatraVideoAdFinished(true);
			}
		}
		else
		{
			UnityEngine.Application.LoadLevelAsync(loadlevel);
		}
	}
	//Metoda wykonuje się po zakończeniu wideo i uruchomiona zostanie scena zapisana w danych zmiennych loadlevel
	public virtual void  QualatraVideoAdFinished(bool videoPlayStatus)
	{
		UnityEngine.Application.LoadLevelAsync(loadlevel);
	}
	public virtual void  Main()
	{
	}
}
