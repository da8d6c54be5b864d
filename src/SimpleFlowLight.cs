/*
 * Sweeps a flow light across a UITexture by setting shader properties on its draw call's dynamic
 * material every frame; each pass lasts circleTime seconds, then the light switches off and Invoke
 * restarts it after mTimeInteval seconds.
 */
using UnityEngine;


public class SimpleFlowLight : MonoBehaviour
{
    UITexture tex;
    public Material mat;

    float mUvStart;
    bool mIsPlaying;

    float time;
    public float circleTime = 2;

    float mUvXMax = 1;
    public float mTimeInteval = 2;
    public Color flowColor = Color.white;

    void Awake()
    {
    }

    void Start()
    {
        tex = GetComponent<UITexture>();
        if (mat)
        {
            tex.material = mat;
        }
        time = 0;
        mIsPlaying = true;
    }

    public void Update()
    {
        UpdateMaterial();
    }

    private void UpdateMaterial()
    {
        // No draw call means no material to set; the pass restarts from zero once one exists.
        if (tex.drawCall == null)
        {
            time = 0;
            return;
        }
        if (mIsPlaying)
        {
            time += Time.deltaTime;
            float moveVal = (time) / circleTime;

            tex.drawCall.dynamicMaterial.SetTexture("_MainTex", tex.mainTexture);
            tex.drawCall.dynamicMaterial.SetColor("_FlowColor", flowColor);
            tex.drawCall.dynamicMaterial.SetFloat("_FlowLightOffset", mUvStart + moveVal);
            tex.drawCall.dynamicMaterial.SetFloat("_IsOpenFlowLight", 1.0f);
            // Example: circleTime 2 ends the pass after 2 seconds, when moveVal reaches 1.
            if (moveVal >= mUvXMax)
            {
                mIsPlaying = false;
                tex.drawCall.dynamicMaterial.SetFloat("_IsOpenFlowLight", 0.0f);
                // mIsPlaying stays false until this fires, so one restart is queued per pass.
                Invoke("PlayOnceAgain", mTimeInteval);
            }
        }
        else
        {
            tex.drawCall.dynamicMaterial.SetFloat("_IsOpenFlowLight", 0.0f);
        }
    }

    void PlayOnceAgain()
    {
        mIsPlaying = true;
        time = 0;
    }
}
