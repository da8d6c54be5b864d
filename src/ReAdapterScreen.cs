/*
 * Evens out non-uniform world scale once at start by shrinking the larger axis to match the
 * smaller one; width is shrunk only when isSnapWidth is set.
 */
using UnityEngine;
using print = UnityEngine.MonoBehaviour;

public class ReAdapterScreen : MonoBehaviour
{
    public bool isSnapWidth;         // 宽 当作 基础进行缩放
    // Use this for initialization
    void Start()
    {
        Vector3 localScale = transform.localScale;
        Vector3 lossScale = transform.lossyScale;
        if (lossScale.x < lossScale.y)
        {
            // For a world scale of (0.5, 1), rate is 0.5, so local y is halved and world x and y
            // become equal.
            float rate = lossScale.x / lossScale.y;
            localScale.y *= rate;
        }
        else if (lossScale.x > lossScale.y && isSnapWidth)
        {
            float rate = lossScale.y / lossScale.x;
            localScale.x *= rate;
        }
        transform.localScale = localScale;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
