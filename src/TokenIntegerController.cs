/*
 * Gives an integer typed into an InputField, plus the token id it fills. Value falls back to
 * defaultValue when no field is assigned or the text is not an integer.
 */
using UnityEngine;
using UnityEngine.UI;

public class TokenIntegerController : MonoBehaviour
{
    public string TokenId;
    public InputField inputField;

    public int defaultValue;

    #region UI Callbacks

    public int Value
    {
        get
        {
            int value = defaultValue;
            // A failed TryParse sets value to 0, so defaultValue is restored. For example, "abc"
            // gives defaultValue and "42" gives 42.
            if (inputField != null && !int.TryParse(inputField.text, out value))
            {
                value = defaultValue;
            }

            return value;
        }           
    }

    public string ValueAsAString
    {
        get
        {           
            return Value.ToString();
        }
    }
    #endregion



}
