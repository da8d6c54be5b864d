using UnityEngine;

/// <summary>
/// Test scroll view.
/// </summary>
public class TestScrollView : MonoBehaviour 
{
    public UIScrollView uiScrollView;


	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

    /// <summary>
    /// Because it is named Reset, Unity also calls it when the component is reset in the editor.
    /// </summary>
    public void Reset()
    {
        uiScrollView.ResetPosition();
    }
}
