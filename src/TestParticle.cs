using UnityEngine;

/// <summary>
/// Test particle.
/// </summary>
public class TestParticle : MonoBehaviour 
{
	public Transform targetTransform;

    private ParticleSystem particleSys;
	// Use this for initialization
	void Start () 
    {
        particleSys = GetComponent<ParticleSystem>();
        // Test runs 3 seconds after Start and needs a GoldParticleSc on this same object.
        Invoke("Test", 3);
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

    void Test()
    {
        var partSc = GetComponent<GoldParticleSc>();
		partSc.SetParticleInfo(10, 5, 0.5f, 0.3f);
		partSc.SetTargetTransform(targetTransform);

        partSc.Play();
    }
}
