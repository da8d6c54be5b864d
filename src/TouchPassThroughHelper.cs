using UnityEngine;

/// <summary>
/// The tutorial overlay that lets touches through a hole; the hole is measured in relativeTf's
/// space.
/// </summary>
public class TouchPassThroughHelper : MonoBehaviour
{
    public Transform relativeTf;
}
