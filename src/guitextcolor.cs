/*
 * Copies the color field onto the GUI text material every frame, so changes take effect at once.
 */
using System;

[System.Serializable]
public class guitextcolor : UnityEngine.MonoBehaviour
{
	public UnityEngine.Color color;
	public virtual void  Update()
	{
		guiText.material.color = color;
	}
	public virtual void  Main()
	{
	}
}
