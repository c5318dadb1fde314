/*
 * Base for clickable buttons: a click plays Player's click sound and sends "MouseDown" to the
 * subclass, and clickability is the 2D collider's enabled flag.
 */
using UnityEngine;
using Database;

public class Button : MonoBehaviour
{
    public bool ignorePopUp;
    private bool popUpOver = false;

    /// <summary>
    /// While a popup is over a button that doesn't ignore popups, SetClickable cannot re-enable it
    /// until PopUpOver(false) arrives.
    /// </summary>
    void PopUpOver(bool popUpOver){
        this.popUpOver = popUpOver && !ignorePopUp;
        SetClickable(!this.popUpOver);
    }

    bool clickable
    {
        get { return collider2D.enabled; }
        set { collider2D.enabled = value; }
    }

    public void SetClickable(bool clickable)
    {
        this.clickable = clickable && !popUpOver;
    }

    void OnMouseDown()
    {
        Player.Instance.click.Play();
        SendMessage("MouseDown");
    }
}
