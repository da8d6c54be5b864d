/*
 * Every frame, centres an icon-and-label pair horizontally by shifting this object and placing the
 * label just right of the icon. Awake forces the label's left pivot and alignment, so its x
 * position marks its left edge.
 */
using UnityEngine;

public class IconAndLabelAutoCenter : MonoBehaviour 
{
	public UISprite iconSprite;
	public UILabel textLabel;
	public float iconTextSpan = 5;


	void Awake()
	{
		textLabel.pivot = UIWidget.Pivot.Left;
		textLabel.alignment = NGUIText.Alignment.Left;
    }

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Scaled icon width, plus the gap, plus the label's printed width; a 40-wide icon at scale
        // 1, a gap of 5 and a 55-wide label give 100.
        float allWidth = iconSprite.width * iconSprite.transform.localScale.x + (iconTextSpan) + textLabel.printedSize.x;
        Vector3 pos = this.transform.localPosition;
        // For that example, x = -50 + 20 = -30.
        pos.x = - allWidth / 2 + iconSprite.width * iconSprite.transform.localScale.x / 2;
        this.transform.localPosition = pos;

        pos = this.textLabel.transform.localPosition;
        pos.x = iconSprite.transform.localPosition.x + iconSprite.width * iconSprite.transform.localScale.x / 2 + (iconTextSpan);
        this.textLabel.transform.localPosition = pos;

    }


}
