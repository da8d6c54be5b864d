/*
 * Two UI buttons each request a single push along world forward, +1 or -1. FixedUpdate applies it
 * once and then clears the flag. Update logs the velocity whenever its magnitude changes.
 */
using UnityEngine;
public class TestAddForce : MonoBehaviour
{
    public GameObject addForceGo;
    public GameObject minForceGo;
    public Rigidbody rb;
    float lastV;
    bool isForce;
    float force = 1;
    // Use this for initialization
    void Start()
    {
        UIEventListener.Get(addForceGo).onClick = OnClickGo;
        UIEventListener.Get(minForceGo).onClick = OnClickGo;
    }

    public void OnClickGo(GameObject go)
    {
        if (go == addForceGo)
        {
            // The click only sets the flag and sign; the force is applied during the physics step.
            isForce = true;
            force = 1;
        } 
        else if (go == minForceGo)
        {
            isForce = true;
            force = -1;
        }
    }

    // Update is called once per frame
    public void Update()
    {        
        // Approximately filters out tiny float differences so that only real speed changes get
        // logged.
        if (!Mathf.Approximately(lastV,rb.velocity.magnitude))
        {
            lastV = rb.velocity.magnitude;
            Debug.LogError(rb.velocity);
        }
    }

    public void FixedUpdate()
    {
        if (isForce)
        {
            rb.AddForce(force * Vector3.forward,ForceMode.Force);
            isForce = false;
        }
    }
}
