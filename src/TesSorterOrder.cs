using UnityEngine;
public class TesSorterOrder : MonoBehaviour
{
    /// <summary>
    /// 增加Sorting Order物体在上层
    /// </summary>
    public int sortOrder;


    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // This is written every frame so that changes to sortOrder in the Inspector take effect
        // while running.
        renderer.sortingOrder = sortOrder;
    }
}
