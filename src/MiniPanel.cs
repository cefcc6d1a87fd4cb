/*
 * Holds the Text in which this panel's message is shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class MiniPanel : MonoBehaviour
{
    public Text ref_message;
}
