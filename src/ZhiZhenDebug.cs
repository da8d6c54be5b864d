/*
 * Copies two inspector-editable values into HitGolfPanel's static fields every frame, so edits
 * made on this component overwrite those statics while it runs.
 */
using UnityEngine;
using DG.Tweening;

public class ZhiZhenDebug : MonoBehaviour
{
    public float zhi_zhen_extra_max_v_k = 0.9f;

    public float zhi_zhen_extra_max_rotation_time_f = 0.3f;

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        HitGolfPanel.zhi_zhen_extra_max_v_k = zhi_zhen_extra_max_v_k;
        HitGolfPanel.zhi_zhen_extra_max_rotation_time_f = zhi_zhen_extra_max_rotation_time_f;
    }
}
