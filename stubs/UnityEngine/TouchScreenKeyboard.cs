// Stand-in for UnityEngine's TouchScreenKeyboard: the last opened one is EngineLoop.Keyboard, whose text the player sets.
namespace UnityEngine
{
    public class TouchScreenKeyboard
    {
        public string text { get; set; }

        public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType)
        {
            EngineLoop.Keyboard = new TouchScreenKeyboard { text = text };
            return EngineLoop.Keyboard;
        }
    }

    public enum TouchScreenKeyboardType { ASCIICapable = 1 }
}
