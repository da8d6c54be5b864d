using UnityEngine;

public class GolfShadow : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        Vector3 tmp = transform.parent.position;
        // Kept one unit above the parent so it is not hidden by the ground.
        tmp.y += 1;
        transform.position = tmp;
        // Fixed world rotation so the shadow stays flat while the ball spins.
        transform.rotation = Quaternion.Euler(90, 0, 0);
    }
}
