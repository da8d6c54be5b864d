using UnityEngine;
using DG.Tweening;

/// <summary>
/// Test texture rect hole.
/// </summary>
public class TestTextureRectHole : MonoBehaviour 
{
	private UITexture tex;


	private float px = -240;
	private float py = -400;
	private float width = 100;
	private float height = 100;

	// Use this for initialization
	void Start ()
	{
		DOTween.Init();
		tex= GetComponent<UITexture>();

		// Tweens the hole origin from (-240, -400) to (240, 400) over 4s, and Update pushes the
		// current values each frame.
		DOTween.To(()=> px, x=> px = x, 240, 4).Play();

		DOTween.To(()=> py, x=> py = x, 400, 4).Play();

	}
	
	// Update is called once per frame
	void Update () 
	{
		// drawCall stays null until NGUI has batched this widget, so the material values are set
		// only once it exists.
		if (tex.drawCall != null)
		{
			tex.drawCall.dynamicMaterial.SetFloat("_PosX", px);
			tex.drawCall.dynamicMaterial.SetFloat("_PosY", py);
			
			tex.drawCall.dynamicMaterial.SetFloat("_Width", width);
			tex.drawCall.dynamicMaterial.SetFloat("_Height", height);
		}		
		
	}
}
