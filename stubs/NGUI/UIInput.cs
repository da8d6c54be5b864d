// Stand-in for NGUI's UIInput: keeps the value and shows it (or the default text) in its label; there is no keyboard.
using UnityEngine;

public class UIInput : MonoBehaviour
{
	public enum KeyboardType { Default, NumberPad, EmailAddress }
	public enum Validation { None }
	public delegate char OnValidate(string text, int charIndex, char addedChar);

	public UILabel label;
	public KeyboardType keyboardType = KeyboardType.Default;
	public Validation validation = Validation.None;
	public int characterLimit;
	public OnValidate onValidate;

	[SerializeField] string mValue = "";
	[SerializeField] string mDefaultText = "";

	public string value { get { return mValue; } set { mValue = value ?? ""; UpdateLabel(); } }
	public string defaultText { get { return mDefaultText; } set { mDefaultText = value ?? ""; UpdateLabel(); } }

	void UpdateLabel()
	{
		if (label == null) label = GetComponentInChildren<UILabel>();
		if (label != null) label.text = mValue.Length == 0 ? mDefaultText : mValue;
	}
}
