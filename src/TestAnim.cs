using UnityEngine;

public class TestAnim : MonoBehaviour
{ 

	// Use this for initialization
	void Start () 
    {
        TestStrick();
	}

    void Awake()
    {
        // Awake runs before Start, so the object is already active when TestStrick plays the
        // state.
        animator.gameObject.SetActive(true);
    }

    void OnEnable()
    {
       
    }
	
	// Update is called once per frame
	void Update () 
    {
	    
	}

    private void TestStrick()
    {
        // Plays the named state on layer 0; the name must exist in the animator's controller.
        animator.Play("ui_idle", 0);
    }

    public Animator animator;
}
