using System;

[System.Serializable]
public class GUITexturePlacingFire : UnityEngine.MonoBehaviour
{
	public float guiRatioy;
	public float guiRatiox;
	public float sWidth;
	public float sHeigth;
	public UnityEngine.Vector3 GUIsF;
	public UnityEngine.GUISkin SKIN;
	public float xfactor;
	public float yfactor;
	public float xposition;
	public float yposition;
	public float xdistance;
	public float ydistance;
	public float xspace;
	public int xdistancefact;
	public int ydistancefact;
	public float buttonxsize;
	public float buttonysize;
	public virtual void  Awake()
	{
		sWidth = UnityEngine.Screen.width;
		xposition = sWidth / 3;
		sHeigth = UnityEngine.Screen.height;
		buttonxsize = sWidth / xfactor;
		buttonysize = sWidth / yfactor;
		xdistance = sWidth / xdistancefact;
		// A float divided by the inspector value, so ydistancefact left at zero gives infinity.
		ydistance = sHeigth / ydistancefact;
		// Scale against a 1920x1080 reference, e.g. a 960 pixel wide screen gives 0.5.
		guiRatioy = sWidth / 1920;
		guiRatiox = sHeigth / 1080;
		GUIsF = new UnityEngine.Vector3(guiRatiox, guiRatioy, 1);
		// pixelInset is a struct copy, so the changed fields must be written back to take effect.
		UnityEngine.Rect inset = guiTexture.pixelInset;
		inset.x = UnityEngine.Screen.width / 3;
		inset.y = UnityEngine.Screen.height / 3;
		inset.width = 200;
		inset.height = 50;
		guiTexture.pixelInset = inset;
	}
	public virtual void  Main()
	{
	}
}
