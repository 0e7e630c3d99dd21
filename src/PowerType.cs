/// <summary>
/// Six power kinds, with NONE first and so the default value.
/// </summary>
public enum PowerType
{
    NONE, POWH, POWV, POWT,POW5, POW6
}
