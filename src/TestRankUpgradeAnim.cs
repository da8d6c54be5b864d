/*
 * Plays a bounce on a transform two seconds after start. The DOTween sequence first dips to 5
 * below targetY while scaling to 1.1 over 0.4s. It then moves back to targetY with a 0.2s delay
 * while scaling to 1 over 0.2s.
 */
using UnityEngine;
using DG.Tweening;


/// <summary>
/// Test rank upgrade animation.
/// </summary>
public class TestRankUpgradeAnim : MonoBehaviour 
{
	public Transform selfTf;
	public Vector3 targetLp;
	// Use this for initialization
	void Start () 
	{
		DOTween.Init(true, true);
		Invoke("Anim", 2);
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

	public void Anim()
	{
		TestRankUpgradeAnim.SetRankUpgradeAnim(selfTf, targetLp.y);
	}

	public static void SetRankUpgradeAnim(Transform tf, float targetY)
	{
		Sequence doSeque = DOTween.Sequence();
		
		// For targetY 100, the first move goes to 95.
		Tweener tw1 = tf.DOLocalMoveY(targetY- 5, 0.4f);
		tw1.SetEase(Ease.OutQuad);
		doSeque.Append(tw1);
		
		Tweener tw3 = tf.DOScale(new Vector3(1.1f, 1.1f,1.1f), 0.4f);
		tw3.SetEase(Ease.OutQuad);
		doSeque.Join(tw3);
		
		
		
		Tweener tw2 = tf.DOLocalMoveY(targetY,0.2f).SetDelay(0.2f);
		tw2.SetEase(Ease.InQuad);
		doSeque.Append(tw2);
		
		Tweener tw4 = tf.DOScale(new Vector3(1f,1f,1f), 0.2f);
		tw4.SetEase(Ease.InQuad);
		doSeque.Join(tw4);
	}
}
