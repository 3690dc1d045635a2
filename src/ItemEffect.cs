/// <summary>
/// Holds three effect values; Pulsing is 0, so an unset ItemEffect defaults to Pulsing, not None.
/// </summary>
public enum ItemEffect
{
    Pulsing,
    Fade,
    None,
}
