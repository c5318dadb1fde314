/*
 * Closes the parent panel, then goes to the next question while Player has lives left, or reports
 * a miss with "-1" when none remain.
 */
using UnityEngine;

public class NextQuestionButton : Button
{
    void MouseDown()
    {
        transform.parent.gameObject.SetActive(false);
        if (Player.Instance.vidas > 0)
        {
            Player.Instance.GoToNextQuestion();
        }
        else
        {
            Player.Instance._Miss("-1");
        }
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Return))
        {
            // Pressing Return calls MouseDown directly, so no click sound plays.
            MouseDown();
        }
    }
}
