/*
 * Base of the tiers entities, keyed by TiersId or a subtype: it holds identity numbers, names, end
 * of activity and cattle category, which only derived classes change through the protected setters
 * while loading. The tiers' own address is one Adresse created with the entity and never replaced;
 * the phone, fax, mail and postal setters write into it, so its formatted texts follow them. The
 * mailing and billing addresses are separate references, null until set.
 */
using GallaTor.Domain.Entities;
using Lordaren.Core.StrongIds;

namespace Lordaren.Core.Entities;

/// <summary>
/// Base of the third-party entities (tiers): identity numbers, names, its own address with phones
/// and mail, and the mailing and billing addresses it uses.
/// </summary>
public abstract class BaseTiers<TId, TSelf> : Entity<TId, TSelf>
    where TId : TiersId
{
    public string ExternalTableId { get; private set; } = string.Empty;

    public string Siren { get; private set; } = string.Empty;

    public string Numagrin { get; private set; } = string.Empty;

    public string Siret { get; private set; } = string.Empty;

    public string Numagrit { get; private set; } = string.Empty;

    public string Denomination { get; private set; } = string.Empty;

    public string DenominationCourte { get; private set; } = string.Empty;

    /// <summary>
    /// Null when the tiers has no end of activity.
    /// </summary>
    public DateTime? DateFinActivite { get; private set; }

    public string CategorieCheptelBovin { get; private set; } = string.Empty;

    /// <summary>
    /// The tiers' own address, with its phones, fax and mail.
    /// </summary>
    public Adresse Adresse { get; } = new Adresse();

    /// <summary>
    /// Holds the given object itself, not a copy, so it can be the same instance as another address
    /// of the entity, as the tests check with Assert.Same.
    /// </summary>
    public IAdresse? AdresseCourrier { get; private set; }

    public IAdresse? AdresseFacturation { get; private set; }

    protected void SetExternalTableId(string externalTableId) => ExternalTableId = externalTableId;

    protected void SetSiren(string siren) => Siren = siren;

    protected void SetNumagrin(string numagrin) => Numagrin = numagrin;

    protected void SetSiret(string siret) => Siret = siret;

    protected void SetNumagrit(string numagrit) => Numagrit = numagrit;

    protected void SetDenomination(string denomination) => Denomination = denomination;

    protected void SetDenominationCourte(string denominationCourte) => DenominationCourte = denominationCourte;

    protected void SetDateFinActivite(DateTime? dateFinActivite) => DateFinActivite = dateFinActivite;

    protected void SetCategorieCheptelBovin(string categorieCheptelBovin) => CategorieCheptelBovin = categorieCheptelBovin;

    /// <summary>
    /// Goes into Adresse, so Telephone1Formatted and the joined phone texts pick it up.
    /// </summary>
    protected void SetTelephone1(string telephone1) => Adresse.SetTelephone1(telephone1);

    protected void SetTelephone2(string telephone2) => Adresse.SetTelephone2(telephone2);

    protected void SetFax(string fax) => Adresse.SetFax(fax);

    protected void SetMail(string mail) => Adresse.SetMail(mail);

    protected void SetDestinataire1(string destinataire1) => Adresse.SetDestinataire1(destinataire1);

    protected void SetDestinataire2(string destinataire2) => Adresse.SetDestinataire2(destinataire2);

    protected void SetComplementAdresse(string complementAdresse) => Adresse.SetComplementAdresse(complementAdresse);

    protected void SetAdresseVoie(string adresseVoie) => Adresse.SetAdresseVoie(adresseVoie);

    protected void SetDistributionSpeciale(string distributionSpeciale) => Adresse.SetDistributionSpeciale(distributionSpeciale);

    protected void SetCodePostal(string codePostal) => Adresse.SetCodePostal(codePostal);

    protected void SetCommune(string commune) => Adresse.SetCommune(commune);

    protected void SetPays(string pays) => Adresse.SetPays(pays);

    /// <summary>
    /// There is no null check; passing null leaves the address unset.
    /// </summary>
    protected void SetAdresseCourrier(IAdresse adresseCourrier) => AdresseCourrier = adresseCourrier;

    protected void SetAdresseFacturation(IAdresse adresseFacturation) => AdresseFacturation = adresseFacturation;
}
