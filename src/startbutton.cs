/*
 * Loads scene index 2 when the object is clicked.
 */
using System;
[System.Serializable]
public class startbutton : UnityEngine.MonoBehaviour
{
	public startbutton()
	{
	}
	public virtual void OnMouseDown()
	{
		//Przycisk menu głównego
		UnityEngine.Application.LoadLevelAsync(2);
	}
	public virtual void  Main()
	{
	}
}
