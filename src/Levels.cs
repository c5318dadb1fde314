/// <summary>
/// Three level kinds, declared Area, SubArea, Osso, with values 0-2.
/// </summary>
public enum Levels
{
    Area,
    SubArea,
    Osso
}
