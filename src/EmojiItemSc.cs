/*
 * An emoji button whose sprite is chosen by id; it grows slightly while pressed and eases back
 * when released.
 */
using UnityEngine;
using DG.Tweening;

public class EmojiItemSc : MonoBehaviour
{
    private int id;

    private void Start()
    {
        UIEventListener.Get(this.gameObject).onPress = OnPressItem;
    }

    private void Update()
    {

    }

    public void SetId(int id)
    {
        this.id = id;
        this.GetComponent<UISprite>().spriteName = "emoji_" + id;
    }

    public int GetId()
    {
        return id;
    }

    public void OnPressItem(GameObject go, bool state)
    {
        if (state)
        {
            // A press scales to 1.1 in 0.1s, and a release returns to 1 in 0.3s, both with an
            // OutBack overshoot.
            this.transform.DOScale(new Vector3(1.1f, 1.1f, 1.1f), 0.1f).SetEase(Ease.OutBack);
        }
        else
        {
            this.transform.DOScale(new Vector3(1, 1, 1), 0.3f).SetEase(Ease.OutBack);
        }
    }

}
