/*
 * Fades a line's colour in and out. A single reusable DOTween tween drives alpha from 0 to 1 over
 * animTime. Show plays it forward, Hide plays it backward, and GetColor returns the normal or
 * special colour carrying the current alpha.
 */
using UnityEngine;
using DG.Tweening;

// 跑雾线的淡入淡出效果
public class PaoWuXianSc : MonoBehaviour 
{
	private float alpha;
	private Tween animTween;
	private float animTime = 0.3f;
	private Color lineNormalColor = new Color(0.44705883f, 0.95686275f, 0.87058824f);
    private Color lineSpecColor = new Color(0.95686275f, 0.44705883f, 0.44705883f);

	// Use this for initialization
	void Awake() 
	{
		alpha = 0f;
		// SetAutoKill(false) and Pause keep the tween alive so that Show and Hide can replay it.
		// OnRewind deactivates the object once a backward play reaches alpha 0.
		animTween = DOTween.To(
							() => {return alpha;},
							(x) => {alpha=x;},
							1,
							animTime
							).OnRewind(
               () => {gameObject.SetActive(false);}
							).SetAutoKill(false).Pause();
	}
	
	void Start() 
	{
		
	}

	
	// Update is called once per frame
	void Update() 
	{
	}



    public Color GetColor(bool isSpecial)
    {
        Color color = lineNormalColor;

        if (isSpecial)
            color = lineSpecColor;

        color.a = alpha;

        return color;
    }


	public void InitNotActive()
	{
		gameObject.SetActive(false);
		alpha = 0;

		// Restart followed by Pause resets the tween to its start without leaving it running.
		animTween.Restart();
		animTween.Pause();
	}


	public void Show()
	{
		if (!gameObject.activeSelf)
			gameObject.SetActive(true);

		// Pausing an in-progress fade-out lets PlayForward resume from the current alpha instead
		// of finishing the hide.
		if (animTween.IsBackwards())
		{
			animTween.Pause();
		}
			

		animTween.PlayForward();	
	}


	public void Hide()
	{
		animTween.PlayBackwards();	
	}
}
