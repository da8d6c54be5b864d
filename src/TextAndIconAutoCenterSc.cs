/*
 * Each frame centers a label followed by an icon on centerX. It sums the scaled icon width, the
 * label's printed width and the gap, shifts this object by half that total, then places the icon
 * right of the text.
 */
using UnityEngine;

public class TextAndIconAutoCenterSc : MonoBehaviour {
    public float centerX; //整体的中心点 X
    public UISprite iconSprite;
    public UILabel textLabel;
    public float iconTextSpan = 5f;

    // Use this for initialization
    void Awake() {
        // Left pivot makes the label's x its left edge, which the icon placement relies on.
        textLabel.pivot = UIWidget.Pivot.Left;
        textLabel.alignment = NGUIText.Alignment.Left;
    }

    // Use this for initialization
    void Start() {
    }

    // Update is called once per frame
    void Update() {
        float iconWidth = iconSprite.width * iconSprite.transform.localScale.x;
        float textWidth = textLabel.printedSize.x;
        float totalWidth = iconWidth + iconTextSpan + textWidth;

        Vector3 localPos = transform.localPosition;
        localPos.x = centerX - totalWidth / 2;
        transform.localPosition = localPos;

        localPos = iconSprite.transform.localPosition;
        // Adding half the icon width assumes the icon is positioned by its center.
        localPos.x = textLabel.transform.localPosition.x + textLabel.printedSize.x + iconTextSpan + iconWidth / 2;
        iconSprite.transform.localPosition = localPos;
    }
}
