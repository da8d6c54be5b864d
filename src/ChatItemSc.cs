/*
 * A quick-chat choice button. SetId stores the id and shows its localized text from the key
 * "chat_<id>_text". Pressing the button scales it up, and releasing eases it back.
 */
using UnityEngine;
using DG.Tweening;

public class ChatItemSc : MonoBehaviour
{
    private int id;
    public UILabel label;

    void Start()
    {
        // The listener is registered in Start, so presses that come before Start runs are not
        // handled.
        UIEventListener.Get(this.gameObject).onPress = OnPressItem;
    }

    void Update()
    {

    }

    public void SetId(int id)
    {
        this.id = id;
        label.text = I18NUtil.GetValue("chat_" + id + "_text");
    }

    public int GetId()
    {
        return this.id;
    }

    public void OnPressItem(GameObject go, bool state)
    {
        // A press grows the button to 1.1 over 0.1s. A release returns it to 1 over 0.3s.
        if (state == true) //按下
        {
            this.transform.DOScale(new Vector3(1.1f, 1.1f, 1.1f), 0.1f).SetEase(Ease.OutBack);
        }
        else
        {
            this.transform.DOScale(new Vector3(1f, 1f, 1f), 0.3f).SetEase(Ease.OutBack); ;
        }
    }
}
