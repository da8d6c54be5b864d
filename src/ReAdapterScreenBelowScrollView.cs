/*
 * Evens out non-uniform world scale once at start. When width is the larger axis, it either
 * shrinks the width or, failing that, stretches the height.
 */
using UnityEngine;
using print = UnityEngine.MonoBehaviour;

public class ReAdapterScreenBelowScrollView : MonoBehaviour
{
    public bool isSnapWidth;         
    public bool isSpecialEnlargeHeight; //起源于大厅的需求，宽度过长的屏幕例如htc one m8等,不改横向,而是加高点，可图片不同,
                                        // 原本提取一个组件，用于main 产生的高度变化上移
    // Use this for initialization
    void Start()
    {
        Vector3 localScale = transform.localScale;
        Vector3 lossScale = transform.lossyScale;
        if (lossScale.x < lossScale.y)
        {
            float rate = lossScale.x / lossScale.y;
            localScale.y *= rate;
        }
        else if (lossScale.x > lossScale.y)
        {
            // isSnapWidth takes precedence; if neither flag is set, a wider object keeps its
            // scale.
            if (isSnapWidth)
            {
                float rate = lossScale.y / lossScale.x;
                localScale.x *= rate;
            }
            else if (isSpecialEnlargeHeight)
            {
                // Multiplying y by x/y brings world y up to world x; with a world scale of (2, 1),
                // local y doubles.
                float rate = lossScale.x / lossScale.y;
                localScale.y *= rate;
            }

        }
        // This is also written back when no branch changed anything.
        transform.localScale = localScale;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
