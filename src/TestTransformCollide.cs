using UnityEngine;

/// <summary>
/// Test transform collide.
/// </summary>
public class TestTransformCollide : MonoBehaviour 
{
	public Transform srcTf;
	public Transform relativeTf;
	public UITexture tex;
	private void Awake()
	{
		// Init runs in Awake so it is done before the Start call that uses TutorialInfoUtil.
		DeviceUtil.Init();
	}

	// Use this for initialization
	void Start () 
	{
		Vector4 tempV= TutorialInfoUtil.TransformBoxCollide(srcTf, relativeTf);

		Debug.LogError(tempV);

		// tempV is used as corner (x, y) and size (z, w). For example, (10, 20, 100, 40) centres
		// the texture at (60, 40) with size 100x40.
		tex.transform.localPosition = new Vector3(tempV.x + tempV.z / 2, tempV.y + tempV.w / 2, 0);
		tex.SetDimensions((int)tempV.z, (int)tempV.w);

	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}


}
