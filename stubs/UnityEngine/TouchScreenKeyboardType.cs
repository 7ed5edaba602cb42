// Engine stand-in (Unity is not rebuilt): the kinds of on-screen keyboard (there is no keyboard here).
namespace UnityEngine
{
    public enum TouchScreenKeyboardType
    {
        Default,
        ASCIICapable,
        NumbersAndPunctuation,
        URL,
        NumberPad,
        PhonePad,
        NamePhonePad,
        EmailAddress,
        NintendoNetworkAccount,
        Social,
        Search,
        DecimalPad,
        OneTimeCode,
    }
}
