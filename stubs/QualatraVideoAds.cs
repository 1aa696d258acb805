// Stand-in for the video-ad object that the game's scripts look for by name: no ad service is
// reached and no video is shown; the caller is told at once that the ad has finished.
using UnityEngine;

public class QualatraVideoAds : MonoBehaviour
{
	public void QualatraShowVideoAd(GameObject caller) => caller.SendMessage("QualatraVideoAdFinished", false);
}
