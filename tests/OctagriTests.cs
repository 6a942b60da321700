/*
 * Loads each Octagri registry entity and the company tiers from rows built by the TestRows
 * helpers, then checks the values read, the nested addresses, the registry links and key equality.
 * Adresse(parent, table, type) gives an address row, Entreprise() gives a company row, and Set
 * changes one column and returns the row, so each test starts from the same data and varies only
 * what it checks. Created and Updated are the shared tracking dates. Tests that read
 * LienHttpOctagri first set the static OctagriUriBuilder.BaseUri, because the link is built under
 * it and every test shares that setting.
 */
using Lordaren.Core;
using Lordaren.Core.StrongIds;
using Lordaren.Elevage.Octagri;
using Lordaren.Elevage.Octagri.Entities;
using Lordaren.Elevage.Octagri.StrongIds;
using static Lordaren.Tests.TestRows;

namespace Lordaren.Tests;

public class OctagriTests
{
    /// <summary>
    /// Base address that the link tests set; each expected link is this base plus the page name and
    /// the entity id.
    /// </summary>
    private static readonly Uri Registre = new("https://octagri.example/");

    [Fact]
    public void ActeurOctagri_is_loaded_from_a_row()
    {
        // The row carries every actor column, each with a distinct value, so a swapped column
        // shows up.
        var acteur = ActeurOctagri.FromDb(Row(new
        {
            ActId = "ACT-7", ActName = "Vidal", ActFstName = "Anne", ActCode = "AV", ActFonction = "Technicienne",
            ActMail = "anne.vidal@octagri.example", ActWinLogin = "DOM\\avidal", ActNomPrenom = "Vidal Anne",
            ActCreId = "ACT-1", ActCrDt = Created, ActModId = "ACT-2", ActUpDt = Updated,
            ActNumEmployee = "E042", ActLogin = "avidal",
        }));

        Assert.Equal(new ActeurOctagriId("ACT-7"), acteur.Id);
        Assert.Equal(("Vidal", "Anne", "AV", "Technicienne"), (acteur.Nom, acteur.Prenom, acteur.Code, acteur.Fonction));
        Assert.Equal(("anne.vidal@octagri.example", "DOM\\avidal", "Vidal Anne"), (acteur.Mail, acteur.WindowsLogin, acteur.NomPrenom));
        Assert.Equal(("E042", "avidal"), (acteur.NumeroEmploye, acteur.Login));
        // Creator and modifier come back as ActeurOctagriId keys, not strings, next to their
        // dates.
        Assert.Equal((new ActeurOctagriId("ACT-1"), Created), (acteur.IdUserCreation, acteur.DateCreation));
        Assert.Equal((new ActeurOctagriId("ACT-2"), Updated), (acteur.IdUserModification, acteur.DateModification));
    }

    [Fact]
    public void AdresseOctagri_is_loaded_from_a_row_and_compared()
    {
        var adresse = AdresseOctagri.FromDb(Adresse("ENT-1", OctagriTableType.Entreprise, OctagriAdresseType.Juridique));
        // Different parent, table, type and INSEE code, yet the test expects the two addresses to
        // compare equal: only the postal fields count.
        var memeAdresse = AdresseOctagri.FromDb(Adresse("LOC-9", OctagriTableType.Etablissement, OctagriAdresseType.Correspondance).Set("OctInsee", "99999"));

        Assert.Equal(new AdresseOctagriId("ENT-1", OctagriTableType.Entreprise, OctagriAdresseType.Juridique), adresse.Id);
        Assert.Equal(("12", "B", "RTE", "de Laissac"), (adresse.NumeroVoie, adresse.Repetition, adresse.TypeVoie, adresse.IntituleVoie));
        Assert.Equal(("12202", "FR", "12"), (adresse.Insee, adresse.CodePays, adresse.CodeDepartement));
        Assert.Equal(("12000", "Rodez", "France"), (adresse.CodePostal, adresse.Commune, adresse.Pays));
        // NomContact is the second recipient line of the row.
        Assert.Equal(("12000 Rodez", "Service élevage"), (adresse.CodePostalCommune, adresse.NomContact));
        Assert.True(adresse.CompareAdresse(memeAdresse));
    }

    [Fact]
    public void AdresseOctagri_formats_its_lines_leaving_out_the_empty_ones()
    {
        var adresse = AdresseOctagri.FromDb(Adresse("ENT-1", OctagriTableType.Entreprise, OctagriAdresseType.Juridique));
        // Joins with Environment.NewLine, the separator the formatters use, so the expectation
        // holds on any platform.
        string Lines(params string[] lines) => string.Join(Environment.NewLine, lines);

        // Expects three lines, without recipients or country, and no empty line where a part is
        // blank.
        Assert.Equal(Lines("12 bis route de Laissac", "BP 7", "12000 Rodez"), adresse.AdresseSeuleFormatted);
        Assert.Equal(Lines("GAEC du Causse", "Service élevage", "12 bis route de Laissac", "BP 7", "12000 Rodez", "France"),
                     adresse.AdresseCompleteAvecPaysFormatted);
    }

    /// <summary>
    /// Each case changes one postal column of an otherwise identical row; any one change must make
    /// the comparison false.
    /// </summary>
    [Theory]
    [InlineData("OctDestinataire2", "Direction")]
    [InlineData("OctCP", "12850")]
    [InlineData("OctPaysLibelle", "Espagne")]
    public void CompareAdresse_is_false_when_a_postal_field_differs(string column, string value)
    {
        var adresse = AdresseOctagri.FromDb(Adresse("ENT-1", OctagriTableType.Entreprise, OctagriAdresseType.Juridique));
        var autre = AdresseOctagri.FromDb(Adresse("ENT-1", OctagriTableType.Entreprise, OctagriAdresseType.Juridique).Set(column, value));

        Assert.False(adresse.CompareAdresse(autre));
    }

    [Fact]
    public void EntrepriseOctagri_is_loaded_with_its_addresses_and_link()
    {
        // Sets the shared static base before loading, since the link is built under it.
        OctagriUriBuilder.BaseUri = Registre;

        var entreprise = EntrepriseOctagri.FromDb(Entreprise());

        Assert.Equal(new EntrepriseOctagriId("ENT-1"), entreprise.Id);
        Assert.Equal(("OCT-1", "123456789", "AG123", "12345678"), (entreprise.CodeOctagri, entreprise.Siren, entreprise.Numagrin, entreprise.NumeroDetenteur));
        // The phones are kept raw here, without the pair formatting of the tiers address.
        Assert.Equal(("K", "I-1", "0565123456", "0612345678"), (entreprise.CleRdo, entreprise.CodeInterne, entreprise.TelephoneFixe, entreprise.TelephoneMobile));
        Assert.Equal(("GAEC du Causse", "Causse", "GAEC", "gaec@causse.fr"), (entreprise.Denomination, entreprise.DenominationCourte, entreprise.FormeJuridique, entreprise.Mail));
        Assert.Equal(new DateTime(2001, 5, 1), entreprise.DateCreationEntreprise);
        Assert.Null(entreprise.DateCessation);
        Assert.Equal(("V", true, "0141Z"), (entreprise.StatutFiche, entreprise.EstActif, entreprise.CodeApe));
        Assert.Equal((new ActeurOctagriId("ACT-1"), Created, new ActeurOctagriId("ACT-2"), Updated),
                     (entreprise.IdUserCreation, entreprise.DateCreation, entreprise.IdUserModification, entreprise.DateModification));
        // Three addresses load with their own type, and the missing delivery address stays null.
        Assert.Equal(OctagriAdresseType.Juridique, entreprise.AdresseJuridiqueOctagri.Id.TypeAdresse);
        Assert.Equal(OctagriAdresseType.Correspondance, entreprise.AdresseCorrespondanceOctagri.Id.TypeAdresse);
        Assert.Equal(OctagriAdresseType.Facturation, entreprise.AdresseFacturationOctagri.Id.TypeAdresse);
        Assert.Null(entreprise.AdresseLivraisonOctagri);
        // The link is the base, then the page name "entreprise", then the company id.
        Assert.Equal(new Uri("https://octagri.example/entreprise/ENT-1"), entreprise.LienHttpOctagri);
    }

    [Fact]
    public void EtablissementOctagri_is_loaded_from_a_row()
    {
        OctagriUriBuilder.BaseUri = Registre;

        var etablissement = EtablissementOctagri.FromDb(EtablissementRow());

        Assert.Equal(new EtablissementOctagriId("LOC-9"), etablissement.Id);
        // The parent company key comes from the LocEntId column.
        Assert.Equal(new EntrepriseOctagriId("ENT-1"), etablissement.EntrepriseId);
        Assert.Equal(("E-01", "12345678900017", "Site de Rodez"), (etablissement.EtablissementId, etablissement.Siret, etablissement.Nom));
        Assert.Equal(new DateTime(2005, 9, 1), etablissement.DateOuverture);
        Assert.Null(etablissement.DateCessation);
        Assert.Equal((Created, Updated), (etablissement.DateCreation, etablissement.DateModification));
        // The address built from the nested row carries the establishment table type.
        Assert.Equal(OctagriTableType.Etablissement, etablissement.AdresseJuridiqueOctagri.Id.TypeTable);
        Assert.Equal(OctagriAdresseType.Correspondance, etablissement.AdresseCorrespondanceOctagri.Id.TypeAdresse);
        Assert.Equal(new Uri("https://octagri.example/etablissement/LOC-9"), etablissement.LienHttpOctagri);
    }

    [Fact]
    public void LieuGeographiqueOctagri_is_loaded_from_a_row()
    {
        OctagriUriBuilder.BaseUri = Registre;

        var lieu = LieuGeographiqueOctagri.FromDb(LieuRow());

        Assert.Equal(new LieuGeographiqueOctagriId("LG-3"), lieu.Id);
        Assert.Equal((new EntrepriseOctagriId("ENT-1"), new EtablissementOctagriId("LOC-9")), (lieu.EntrepriseId, lieu.EtablissementId));
        Assert.Equal(("FR12345678", "CI-3"), (lieu.Numero, lieu.CodeIdentification));
        Assert.Equal(new DateTime(2006, 4, 1), lieu.DateOuverture);
        Assert.Equal((Created, Updated), (lieu.DateCreation, lieu.DateModification));
        // The address's parent is the site's own id, as given in its nested row.
        Assert.Equal("LG-3", lieu.AdresseJuridiqueOctagri.Id.ParentId);
        Assert.Equal(new Uri("https://octagri.example/lieu-geographique/LG-3"), lieu.LienHttpOctagri);
    }

    [Fact]
    public void Optional_company_and_establishment_ids_stay_unset_on_a_null_column()
    {
        // No BaseUri is set here, since no link is read; a null id column gives a null key, not a
        // key holding null.
        var etablissement = EtablissementOctagri.FromDb(EtablissementRow().Set("LocEntId", null));
        var lieu = LieuGeographiqueOctagri.FromDb(LieuRow().Set("LgEntId", null).Set("LgEtaId", null));

        Assert.Null(etablissement.EntrepriseId);
        Assert.Null(lieu.EntrepriseId);
        Assert.Null(lieu.EtablissementId);
    }

    [Fact]
    public void EntrepriseTiers_is_loaded_with_its_own_address_and_the_addresses_present()
    {
        // The row is the company row plus the tiers columns, so Octagri and tiers values load
        // together.
        var tiers = EntrepriseTiers.FromDb(EntrepriseTiersRow());

        // TypeTiers 1 becomes TypologieTiers.Cheptel; the key matches only when all five values
        // match, the start date included.
        Assert.Equal(new TiersId("12345678", TypologieTiers.Cheptel, "OCT-1", "12345678", new DateTime(2001, 5, 1)), tiers.Id);
        Assert.Equal("Cheptel 12345678", tiers.Id.ToString());
        Assert.Equal(("123456789", "12345678900017", "AG123", "AT456"), (tiers.Siren, tiers.Siret, tiers.Numagrin, tiers.Numagrit));
        Assert.Equal(("GAEC du Causse", "Causse", "EXT-4", "VL"), (tiers.Denomination, tiers.DenominationCourte, tiers.ExternalTableId, tiers.CategorieCheptelBovin));
        Assert.Equal((null, null, null), (tiers.DateFinActivite, tiers.DateCessationJuridique, tiers.DateCessationEconomique));
        // Both phones have ten digits, so each is shown in pairs, and the two are joined by " - ".
        Assert.Equal("05 65 12 34 56 - 06 12 34 56 78", tiers.Adresse.TelephonesFormatted);
        // The fax is not ten plain digits, so it is kept as given.
        Assert.Equal(("+33 5 65 00 00 00", "gaec@causse.fr"), (tiers.Adresse.FaxFormatted, tiers.Adresse.Mail));
        Assert.Equal(("GAEC du Causse", "12000 Rodez"), (tiers.Adresse.Destinataire1, tiers.Adresse.CodePostalCommune));
        // Same instance: the mailing address is the correspondence address object itself.
        Assert.Same(tiers.AdresseCorrespondanceOctagri, tiers.AdresseCourrier);
        // The row's null AdresseFacturation leaves the billing address unset.
        Assert.Null(tiers.AdresseFacturation);
        Assert.Equal((new ActeurOctagriId("ACT-1"), Created, new ActeurOctagriId("ACT-2"), Updated),
                     (tiers.IdUserCreation, tiers.DateCreation, tiers.IdUserModification, tiers.DateModification));
    }

    [Fact]
    public void EntrepriseTiersId_is_equal_only_to_its_own_type()
    {
        // Without a start date, the key holds null in that field.
        var tiersId = new TiersId("12345678", TypologieTiers.Cheptel, "OCT-1", "12345678");
        var entrepriseTiersId = new EntrepriseTiersId(tiersId);

        Assert.True(entrepriseTiersId.Equals((object)new EntrepriseTiersId(tiersId)));
        // A plain TiersId with the same values is still not equal to the derived key.
        Assert.False(entrepriseTiersId.Equals((object)tiersId));
        // Keys that differ only by CodeOctagri are unequal.
        Assert.NotEqual(entrepriseTiersId, new EntrepriseTiersId(new TiersId("12345678", TypologieTiers.Cheptel, "OCT-2", "12345678")));
    }

    /// <summary>
    /// The nullable casts type the columns that a test later sets to null; (DateTime?)null is
    /// needed because an anonymous member cannot be a bare null.
    /// </summary>
    private static System.Dynamic.ExpandoObject EtablissementRow() => Row(new
    {
        LocId = "LOC-9", LocEntId = (string?)"ENT-1", LocEtabId = "E-01", LocSiret = "12345678900017", LocNumagrit = "AT456",
        LocCodeInterne = "I-9", LocCleRDO = "K", LocTypeEtablissement = "P", TypeEtablissementLibelle = "Principal",
        LocCateg = "EXP", CategLibelle = "Exploitation", LocApet = "0141Z", ApetLibelle = "Élevage",
        LocDateCreationEtab = (DateTime?)new DateTime(2005, 9, 1), LocDateCessation = (DateTime?)null,
        LocMotifCessation = (string?)null, MotifCessationLibelle = (string?)null, LocStatut = "V", StatutLibelle = "Validée",
        Actif = true, LocNotes = "", LocNotesVal = "", LocName = "Site de Rodez", LocPhone = "0565123456",
        LocMobile = "", LocFax = "", LocEmail = "site@causse.fr",
        LocCreId = "ACT-1", LocCrDt = Created, LocModId = "ACT-2", LocUpd = Updated,
        AdresseJuridique = Adresse("LOC-9", OctagriTableType.Etablissement, OctagriAdresseType.Juridique),
        AdresseCorrespondance = Adresse("LOC-9", OctagriTableType.Etablissement, OctagriAdresseType.Correspondance),
    });

    /// <summary>
    /// A site row with only a legal address, nested as its own row.
    /// </summary>
    private static System.Dynamic.ExpandoObject LieuRow() => Row(new
    {
        LgId = "LG-3", LgEntId = (string?)"ENT-1", LgEtaId = (string?)"LOC-9", LgNumId = "FR12345678",
        LgCodeIdentification = "CI-3", LgCleRDO = "K", LgCodeInterne = "I-3",
        LgDateCreat = (DateTime?)new DateTime(2006, 4, 1), LgDateCess = (DateTime?)null,
        LgMotCess = (string?)null, MotCessLibelle = (string?)null, LgNote = "", LgNotesVal = "",
        LgTypAct = "BV", TypActLibelle = "Bovins", LgStatut = "V", StatutLibelle = "Validée", Actif = true,
        LgCreId = "ACT-1", LgCrDt = Created, LgModId = "ACT-2", LgUpD = Updated,
        AdresseJuridique = Adresse("LG-3", OctagriTableType.LieuGeographique, OctagriAdresseType.Juridique),
    });

    /// <summary>
    /// Starts from the company row and adds the tiers columns; DtFinActivite and AdresseFacturation
    /// are null for the null checks above.
    /// </summary>
    private static System.Dynamic.ExpandoObject EntrepriseTiersRow() => Entreprise()
        .Set("NumeroTiers", "12345678").Set("TypeTiers", 1).Set("CodeOctagri", "OCT-1").Set("NumDetenteur", "12345678")
        .Set("DtDebActivite", new DateTime(2001, 5, 1)).Set("ExternalTableId", "EXT-4")
        .Set("Siren", "123456789").Set("Numagrin", "AG123").Set("Siret", "12345678900017").Set("Numagrit", "AT456")
        .Set("Tel1", "0565123456").Set("Tel2", "0612345678").Set("Fax", "+33 5 65 00 00 00").Set("Mail", "gaec@causse.fr")
        .Set("Denomination", "GAEC du Causse").Set("DenominationCourte", "Causse")
        .Set("Destinataire1", "GAEC du Causse").Set("Destinataire2", "").Set("ComplAdresse", "")
        .Set("AdresseVoie", "12 bis route de Laissac").Set("DistribSpeciale", "").Set("CPostal", "12000")
        .Set("Commune", "Rodez").Set("Pays", "France")
        .Set("DtFinActivite", null).Set("CategorieCheptelBovin", "VL")
        .Set("AdresseFacturation", null);
}
