/*
 * Fades a LineRenderer in and out by tweening an alpha from 0 to 1 and writing it into the
 * material colour every frame. Awake builds one paused tween that Show plays forward and Hide
 * plays backwards; rewinding it fully deactivates the GameObject.
 */
using DG.Tweening;
public class PushRoadPathSc : UnityEngine.MonoBehaviour
{
    private float alpha = 0.0f;

    private DG.Tweening.Tween animTween;

    public float animTime = 0.2f;

    public UnityEngine.Color normalColor;

    private UnityEngine.LineRenderer lineRenderer;
        
    private void Awake()
    {
        lineRenderer = GetComponent<UnityEngine.LineRenderer>();

        this.alpha = 0.0f;
        // Auto-kill is off so the same tween can be replayed in both directions after it
        // completes.
        this.animTween = DG.Tweening.DOTween
            .To(() => this.alpha, x => this.alpha = x, 1f, this.animTime)
            .SetAutoKill(false)
            .OnRewind(() =>
            {
                this.gameObject.SetActive(false);
            })
            .Pause();
    }

    private void Start()
    {
    }

    private void Update()
    {
        this.normalColor.a = this.alpha;
        this.lineRenderer.sharedMaterial.SetColor("_Color", normalColor);
    }

    public void InitNotActive()
    {
        this.gameObject.SetActive(false);
        this.alpha = 0.0f;
        // Restarting and then pausing at once puts the tween back at its start, alpha 0, without
        // playing it.
        animTween.Restart(true, -1);
        animTween.Pause();
    }

    public void Show()
    {
        if (gameObject.activeSelf == false)
        {
            gameObject.SetActive(true);
        }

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
