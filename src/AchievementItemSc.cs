using UnityEngine;

/// <summary>
/// One row of the achievement list.
/// </summary>
public class AchievementItemSc : MonoBehaviour
{
    public UILabel titleLabel;
}
