namespace Lordaren.Core;

/// <summary>
/// A postal address: its two recipient lines, its street lines, postcode, town and country.
/// </summary>
public interface IAdresse
{
    string Destinataire1 { get; }

    string Destinataire2 { get; }

    string ComplementAdresse { get; }

    string AdresseVoie { get; }

    string DistributionSpeciale { get; }

    string CodePostal { get; }

    string Commune { get; }

    string Pays { get; }

    /// <summary>
    /// True when the postal fields of both addresses are equal.
    /// </summary>
    bool CompareAdresse(IAdresse otherAdresse);
}
