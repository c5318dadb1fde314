/// <summary>
/// Result state of an answer: none yet, right or wrong.
/// </summary>
public enum Answered
{
    None,
    Right,
    Wrong
}
