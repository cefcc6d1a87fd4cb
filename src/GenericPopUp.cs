/*
 * setPopUp writes its title, message and button label into the popup's three Texts.
 */
using UnityEngine;
using UnityEngine.UI;

public class GenericPopUp : MonoBehaviour
{
    public Text ref_title, ref_message, ref_buttonText;

    public void setPopUp(string title, string message, string buttonText, string type)
    {
        ref_title.text = title;
        ref_message.text = message;
        ref_buttonText.text = buttonText;
    }
}
