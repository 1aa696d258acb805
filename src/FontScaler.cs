/*
 * Picks one of three fonts for the attached GUIText from screen size at start, then tints its
 * material. Example: 1024×768 fails the small test and gets MediumFont.
 */
using UnityEngine;

public class FontScaler : MonoBehaviour
{
	public int fontSize = 12;
	public Color fontColor = Color.white;
	public Font SmallFont, MediumFont, LargeFont;

	public void Start() {

		int ww = Screen.width;
		int hh = Screen.height;

		if (ww < 800 || hh < 400) {
			GetComponent<GUIText>().font = SmallFont;
		} else if (ww < 1050 || hh < 650) {
			GetComponent<GUIText>().font = MediumFont;
		} else {
			GetComponent<GUIText>().font = LargeFont;
		}

		GetComponent<GUIText>().material.color = fontColor;
	}
	
}
