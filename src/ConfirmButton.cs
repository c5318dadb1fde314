/*
 * Submits the player's answer through Player when clicked.
 */
using UnityEngine;

public class ConfirmButton : Button
{
    void MouseDown()
    {
        Player.Instance.Answer();
    }
}
