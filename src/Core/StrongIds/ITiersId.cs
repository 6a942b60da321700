namespace Lordaren.Core.StrongIds;

/// <summary>
/// Identity of a third party (tiers): its number within its typology, with its Octagri code,
/// holder number and start of activity.
/// </summary>
public interface ITiersId
{
    string Numero { get; }

    TypologieTiers Typologie { get; }

    string CodeOctagri { get; }

    string NumeroDetenteur { get; }

    DateTime? DateDebutActivite { get; }

    /// <summary>
    /// The number as shown to a user, its typology then its number.
    /// </summary>
    string FormattedNumeroTiers { get; }
}
