// Stand-in for the device's on-screen keyboard: Open returns a keyboard whose text the host types.
using UnityEngine;

public enum iPhoneKeyboardType { Default, ASCIICapable, NumbersAndPunctuation, URL, NumberPad, PhonePad, NamePhonePad, EmailAddress }

public class iPhoneKeyboard
{
    public string text;

    /// <summary>The keyboard opened last, which the host types into.</summary>
    public static iPhoneKeyboard current;

    public static iPhoneKeyboard Open(string text, iPhoneKeyboardType type)
    {
        current = new iPhoneKeyboard { text = text ?? "" };
        Debug.Log("Keyboard opened (" + type + "): " + current.text);
        return current;
    }
}
