/*
 * Holds the Text that shows this panel's message.
 */
using UnityEngine;
using UnityEngine.UI;

public class CongratsPanel : MonoBehaviour
{
    public Text ref_message;
}
