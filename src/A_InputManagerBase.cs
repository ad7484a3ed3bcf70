using UnityEngine;

public class A_InputManagerBase
{
    /// <summary>
    /// A phone's back key arrives as Escape.
    /// </summary>
    public static bool IsEscapeButtonPressed()
    {
        return Input.GetKeyDown(KeyCode.Escape);
    }
}
