using UnityEngine;

/// <summary>
/// The box animation of a timed box slot, one state per slot panel.
/// </summary>
public class BoxAnimationCtl : MonoBehaviour
{
    public const int EMPTY = 0;
    public const int LOCK = 1;
    public const int UNLOCKING = 2;
    public const int FINISH = 3;

    public int state = EMPTY;

    public void UpdateState(int state)
    {
        this.state = state;
    }

    public void StartAnimation()
    {
        gameObject.SetActive(true);
    }
}
