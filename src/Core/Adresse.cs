/*
 * Keeps a postal address with its phones, fax and mail, each changed only through its Set method,
 * and derives every display text from these fields on each read. The formatted properties build on
 * one another: phones are shown in pairs, postcode and town share a line, and each larger block
 * joins smaller ones through Join, which drops null, empty and blank parts so that no empty line
 * or stray separator appears. CompareAdresse looks only at the eight postal fields. BaseTiers owns
 * one instance per tiers and forwards its setters to it.
 */
namespace Lordaren.Core;

/// <summary>
/// A postal address with the phones, fax and mail that go with it, and its text as shown to a user:
/// one line a part, the empty ones left out.
/// </summary>
public sealed class Adresse : IAdresse
{
    public string Destinataire1 { get; private set; } = string.Empty;

    public string Destinataire2 { get; private set; } = string.Empty;

    public string ComplementAdresse { get; private set; } = string.Empty;

    public string AdresseVoie { get; private set; } = string.Empty;

    public string DistributionSpeciale { get; private set; } = string.Empty;

    public string CodePostal { get; private set; } = string.Empty;

    public string Commune { get; private set; } = string.Empty;

    public string Pays { get; private set; } = string.Empty;

    public string Telephone1 { get; private set; } = string.Empty;

    public string Telephone2 { get; private set; } = string.Empty;

    public string Fax { get; private set; } = string.Empty;

    public string Mail { get; private set; } = string.Empty;

    /// <summary>
    /// Trimmed so that one missing part leaves no stray space: postcode "12000" with an empty town
    /// gives "12000", and both empty give "", which Join then drops.
    /// </summary>
    public string CodePostalCommune => $"{CodePostal} {Commune}".Trim();

    /// <summary>
    /// The second recipient line names the contact or the service.
    /// </summary>
    public string NomContact => Destinataire2;

    public string Telephone1Formatted => FormatTelephone(Telephone1);

    public string Telephone2Formatted => FormatTelephone(Telephone2);

    public string FaxFormatted => FormatTelephone(Fax);

    public string TelephonesFormatted => Join(" - ", Telephone1Formatted, Telephone2Formatted);

    /// <summary>
    /// The fax joins the already joined phones, so a fax alone shows without a leading " - ".
    /// </summary>
    public string TelephonesFaxFormatted => Join(" - ", TelephonesFormatted, FaxFormatted);

    public string AdresseSeuleFormatted => Join(Environment.NewLine, ComplementAdresse, AdresseVoie, DistributionSpeciale, CodePostalCommune);

    /// <summary>
    /// The street block is one multi-line part here, so the result is the recipients first, then
    /// the street lines.
    /// </summary>
    public string AdresseCompleteFormatted => Join(Environment.NewLine, Destinataire1, Destinataire2, AdresseSeuleFormatted);

    public string AdresseCompleteAvecPaysFormatted => Join(Environment.NewLine, AdresseCompleteFormatted, Pays);

    public string AdresseCompleteTelFaxFormatted => Join(Environment.NewLine, AdresseCompleteFormatted, TelephonesFaxFormatted);

    public string AdresseCompleteAvecPaysTelFaxFormatted => Join(Environment.NewLine, AdresseCompleteAvecPaysFormatted, TelephonesFaxFormatted);

    /// <summary>
    /// Setters store the value as given: no trimming, no check, and null is accepted; the
    /// formatters treat null like empty.
    /// </summary>
    public void SetDestinataire1(string destinataire1) => Destinataire1 = destinataire1;

    public void SetDestinataire2(string destinataire2) => Destinataire2 = destinataire2;

    public void SetComplementAdresse(string complementAdresse) => ComplementAdresse = complementAdresse;

    public void SetAdresseVoie(string adresseVoie) => AdresseVoie = adresseVoie;

    public void SetDistributionSpeciale(string distributionSpeciale) => DistributionSpeciale = distributionSpeciale;

    public void SetCodePostal(string codePostal) => CodePostal = codePostal;

    public void SetCommune(string commune) => Commune = commune;

    public void SetPays(string pays) => Pays = pays;

    public void SetTelephone1(string telephone1) => Telephone1 = telephone1;

    public void SetTelephone2(string telephone2) => Telephone2 = telephone2;

    public void SetFax(string fax) => Fax = fax;

    public void SetMail(string mail) => Mail = mail;

    /// <summary>
    /// Ordinal, case-sensitive equality on the postal fields only; phones, fax and mail are
    /// ignored, and a null argument gives false.
    /// </summary>
    public bool CompareAdresse(IAdresse otherAdresse)
    {
        return otherAdresse is not null
            && Destinataire1 == otherAdresse.Destinataire1
            && Destinataire2 == otherAdresse.Destinataire2
            && ComplementAdresse == otherAdresse.ComplementAdresse
            && AdresseVoie == otherAdresse.AdresseVoie
            && DistributionSpeciale == otherAdresse.DistributionSpeciale
            && CodePostal == otherAdresse.CodePostal
            && Commune == otherAdresse.Commune
            && Pays == otherAdresse.Pays;
    }

    /// <summary>
    /// A ten-digit number is shown in pairs, "05 65 12 34 56"; anything else as given.
    /// </summary>
    private static string FormatTelephone(string telephone)
    {
        // "+33 5 65 00 00 00" fails the length test and comes back unchanged; a null comes back as
        // null.
        if (telephone is null || telephone.Length != 10 || !telephone.All(char.IsAsciiDigit))
        {
            return telephone!;
        }

        // "0565123456" splits into five pairs, giving "05 65 12 34 56".
        return string.Join(' ', telephone.Chunk(2).Select(pair => new string(pair)));
    }

    private static string Join(string separator, params string[] parts)
    {
        // A part made only of spaces counts as blank too.
        return string.Join(separator, parts.Where(part => !string.IsNullOrWhiteSpace(part)));
    }
}
