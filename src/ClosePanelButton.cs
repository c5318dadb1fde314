/*
 * Hides the parent panel when clicked, or when Return is pressed while this button is active.
 */
using UnityEngine;

public class ClosePanelButton : Button
{

    void MouseDown()
    {
        transform.parent.gameObject.SetActive(false);
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Return))
        {
            transform.parent.gameObject.SetActive(false);
        }
    }
}
