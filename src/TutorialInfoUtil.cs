using UnityEngine;

public class TutorialInfoUtil
{
    /// <summary>
    /// The box collider of srcTf in relativeTf's local space: x, y is the lower left corner, z, w
    /// the width and height.
    /// </summary>
    public static Vector4 TransformBoxCollide(Transform srcTf, Transform relativeTf)
    {
        BoxCollider box = srcTf.GetComponent<BoxCollider>();
        Vector3 min = relativeTf.InverseTransformPoint(srcTf.TransformPoint(box.center - box.size / 2f));
        Vector3 max = relativeTf.InverseTransformPoint(srcTf.TransformPoint(box.center + box.size / 2f));
        return new Vector4(min.x, min.y, max.x - min.x, max.y - min.y);
    }
}
