/*
 * Tab-bar item that shows or hides its selection sprite and sets its title. Awake starts it
 * unselected, so callers must mark the chosen tab with SetSelected afterwards.
 */
using UnityEngine;

public class MenuBarItemSc : MonoBehaviour {

    public UISprite selectedSprite;
    public UILabel titleLabel;

    void Awake()
    {
        SetUnSelect();
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void SetUnSelect()
    {
        NGUITools.SetActive(selectedSprite.gameObject, false);
    }

    public void SetSelected()
    {
        NGUITools.SetActive(selectedSprite.gameObject, true);
    }

    public void SetBarText(string text)
    {
        this.titleLabel.text = text;
    }
}
