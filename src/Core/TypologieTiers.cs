namespace Lordaren.Core;

/// <summary>
/// Kind of third party (tiers) a number identifies.
/// </summary>
public enum TypologieTiers
{
    NonDefini = 0,

    Cheptel = 1,
}
