using UnityEngine;

public class onMouseDown : MonoBehaviour
{

public float saveTime;

public void Update () {
	// Touches within 0.05 s of the last hit are ignored, so one tap sends at most one OnMouseDown.
	if (Time.time <= saveTime+0.05f) return;
	RaycastHit hit; // declaring variable
	if (Input.touchCount >= 1 ) //checking if we have at least one touch
	{ 
		if (Input.GetTouch(0).phase == TouchPhase.Began) // only when the touch starts
		{
			// Only the first touch is checked.
			Ray ray = GetComponent<Camera>().ScreenPointToRay(Input.GetTouch(0).position); // creating a ray from that scren position where the click is made
			if (Physics.Raycast(ray, out hit)) // only when that ray hit the collider
			{
		        hit.transform.gameObject.SendMessage("OnMouseDown");
		        saveTime=Time.time;
			}
		}
	}
}
}
