using UnityEngine;

public class ArcFilling : MonoBehaviour {
	#region Variables
	//The UITexture holding the material we use
	private UITexture tex;
	//The X-position of the circle. 0 is the left edge, 1 is the right edge of the image.
	public float centerX;
	//The Y-position of the circle. 0 is the bottom, 1 is the top.
	public float centerY;
	//The Radius of the circle relative to the image. 0 is no radius, 1 means the radius is the entire width of the image.
	public float radius;
	#endregion

	// Use this for initialization
	private void Start () {
		//Get the UITexture, which should be attached to the object
		tex = GetComponent<UITexture>();
	}
	
	// Update is called once per frame
	private void Update () {
		//Get the UITexture and update the values of the shader
		if (tex.drawCall != null)
		{
			// The draw call can stay null until NGUI batches this widget, so values are pushed
			// every frame once it exists. These property names must match the shader's.
			tex.drawCall.dynamicMaterial.SetFloat("_PosX1", centerX);
			tex.drawCall.dynamicMaterial.SetFloat("_PosY1", centerY);
			tex.drawCall.dynamicMaterial.SetFloat("_A", radius);
		}
	}
}
