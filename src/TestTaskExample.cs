/*
 * Pressing Q queues three CountTasks of 100, 200 and 300 steps. TaskManager runs them one after
 * another, taking about 5, 10 and 15 seconds.
 */
using UnityEngine;

public class TestTaskExample : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Q))
        {
            CountTask task1 = new CountTask(100);
            TaskManager.Instance.AddTask(task1);
            CountTask task2 = new CountTask(200);
            TaskManager.Instance.AddTask(task2);
            CountTask task3 = new CountTask(300);
            TaskManager.Instance.AddTask(task3);
        }
    }
}
