/*
 * Holds an organisation with its validity dates, contact details, accounting link and Octagri
 * settings. Create builds a new one after checking its required values, while the dynamic
 * constructor rebuilds one from a database row. New instances start with empty strings for the
 * optional text and null for the end date and accounting code. The Update, Clear, Link and Close
 * methods each replace one group of fields in place. PopulateFromDb maps row columns to properties
 * and returns the id read from the row.
 */
using System;

using GallaTor.Domain.DataModels;

using Lordaren.Elevage.Ref.StrongIds;

namespace Lordaren.Elevage.Ref.DataModels;

public sealed class Organisme : DataModelUserTracking<OrganismeId, Organisme>
{
    /// <summary>
    /// Starts from OrganismeId.None; the stored values come through LoadFromDb, and PopulateFromDb
    /// returns the id read from the IdOrganisme column.
    /// </summary>
    private Organisme(dynamic model) :
        base(OrganismeId.None)
    {
        LoadFromDb(model);
    }

    private Organisme(OrganismeId id,
                          string libelleCourt,
                          string libelleLong,
                          bool estExterne,
                          string denomination,
                          DateOnly dtDebValidite)
        : base(id)
    {
        LibelleCourt = libelleCourt;
        LibelleLong = libelleLong;
        EstExterne = estExterne;
        Denomination = denomination;
        // Optional contact and Octagri text starts as empty strings rather than null.
        Adresse1 = string.Empty;
        Adresse2 = string.Empty;
        CodePostal = string.Empty;
        Ville = string.Empty;
        Telephone = string.Empty;
        Fax = string.Empty;
        Mail = string.Empty;
        DateDebutValidite = dtDebValidite;
        // A new organisme has no end date and no accounting code; CloseOrganisme and
        // LinkComptabilite set them later.
        DateFinValidite = null;
        CodeComptabilite = null;
        NomService = string.Empty;
        IdentifiantChambreOctagri = string.Empty;
        PrefixeServiceOctagri = string.Empty;
        ServiceOctagri = string.Empty;
    }

    public string LibelleCourt { get; private set; }
    public string LibelleLong { get; private set; }
    public bool EstExterne { get; private set; }
    public string Denomination { get; private set; }
    public string Adresse1 { get; private set; }
    public string Adresse2 { get; private set; }
    public string CodePostal { get; private set; }
    public string Ville { get; private set; }
    public string Telephone { get; private set; }
    public string Fax { get; private set; }
    public string Mail { get; private set; }
    public DateOnly DateDebutValidite { get; private set; }
    public DateOnly? DateFinValidite { get; private set; }
    public ComptabiliteId CodeComptabilite { get; private set; }
    public string NomService { get; private set; }
    public string IdentifiantChambreOctagri { get; private set; }
    public string PrefixeServiceOctagri { get; private set; }
    public string ServiceOctagri { get; private set; }

    public static Organisme Create(
        string id,
        string libelleCourt,
        string libelleLong,
        bool estExterne,
        string denomination,
        DateOnly dtDebValidite)
    {
        // Each required text argument must be non-null and non-empty; estExterne has no check.
        ArgumentException.ThrowIfNullOrEmpty(id);
        ArgumentException.ThrowIfNullOrEmpty(libelleCourt);
        ArgumentException.ThrowIfNullOrEmpty(libelleLong);
        ArgumentException.ThrowIfNullOrEmpty(denomination);

        // A default DateOnly counts as a missing start date and raises ArgumentNullException, even
        // though DateOnly is a value type.
        if (dtDebValidite == default)
        {
            throw new ArgumentNullException(nameof(dtDebValidite));
        }

        return new Organisme(new OrganismeId(id), libelleCourt, libelleLong, estExterne, denomination, dtDebValidite);
    }

    /// <summary>
    /// Replaces all nine contact fields, Denomination included, with no checks, so null or empty
    /// values are stored as given, unlike in Create.
    /// </summary>
    public void UpdateCoordonnees(string denomination, string adresse1, string adresse2, string cPostal, string ville, string telephone, string fax, string mail, string nomService)
    {
        Denomination = denomination;
        Adresse1 = adresse1;
        Adresse2 = adresse2;
        CodePostal = cPostal;
        Ville = ville;
        Telephone = telephone;
        Fax = fax;
        Mail = mail;
        NomService = nomService;
    }

    public void UpdateOctagriSettings(string identifiantChambreOctagri, string prefixeServiceOctagri, string serviceOctagri)
    {
        IdentifiantChambreOctagri = identifiantChambreOctagri;
        PrefixeServiceOctagri = prefixeServiceOctagri;
        ServiceOctagri = serviceOctagri;
    }

    /// <summary>
    /// Restores the three Octagri fields to the empty strings a newly created organisme has.
    /// </summary>
    public void ClearOctagriSettings()
    {
        IdentifiantChambreOctagri = string.Empty;
        PrefixeServiceOctagri = string.Empty;
        ServiceOctagri = string.Empty;
    }

    public void LinkComptabilite(ComptabiliteId comptabiliteId)
    {
        ArgumentNullException.ThrowIfNull(comptabiliteId);
        CodeComptabilite = comptabiliteId;
    }

    /// <summary>
    /// The end date is stored as given; it is not compared with DateDebutValidite here.
    /// </summary>
    public void CloseOrganisme(DateOnly dtFinValidite)
    {
        DateFinValidite = dtFinValidite;
    }

    protected override OrganismeId PopulateFromDb(dynamic poco, string typeName)
    {
        LibelleCourt = poco.LibelleCourt;
        LibelleLong = poco.LibelleLong;
        EstExterne = poco.EstExterne;
        Denomination = poco.Denomination;
        Adresse1 = poco.Adresse1;
        Adresse2 = poco.Adresse2;
        // The postal code column is named CPostal in the row.
        CodePostal = poco.CPostal;
        Ville = poco.Ville;
        Telephone = poco.Telephone;
        Fax = poco.Fax;
        Mail = poco.Mail;
        // Both date columns pass through EnsureDateToDateOnly to become DateOnly values.
        DateDebutValidite = EnsureDateToDateOnly(poco.DtDebValidite);
        DateFinValidite = EnsureDateToDateOnly(poco.DtFinValidite);

        // A null column leaves CodeComptabilite unchanged, so it stays at its current value, null
        // on a freshly loaded instance.
        if (poco.CdComptabilite != null)
        {
            CodeComptabilite = new ComptabiliteId(poco.CdComptabilite);
        }

        NomService = poco.NomService;
        IdentifiantChambreOctagri = poco.IdentifiantChambreOctagri;
        PrefixeServiceOctagri = poco.PrefixeServiceOctagri;
        ServiceOctagri = poco.ServiceOctagri;

        // The user tracking fields are filled from the same row.
        PopulateUserTrackingFromDb(poco);

        // The id is returned to the caller rather than assigned here.
        return new OrganismeId(poco.IdOrganisme);
    }
}
