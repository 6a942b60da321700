/*
 * Exercises the reference-data layer: the Organisme, Comptabilite, ComptabiliteParam and
 * ComptabiliteSync entities through their Create factories, their mutators and their FromDb
 * loaders. It also covers the Organisme mapping profile, the API call builder and the not-found
 * error. The loaders are fed ExpandoObject rows from TestRows, so the property names in each
 * anonymous object must match the columns that FromDb reads. Each test builds its own entities.
 * The only shared values are the Debut and Fin dates here and the Created and Updated timestamps
 * imported from TestRows.
 */
using System.Net;
using GallaTor.Mapping;
using Lordaren.Elevage.Octagri;
using Lordaren.Elevage.Octagri.StrongIds;
using Lordaren.Elevage.Ref.ApiCalls;
using Lordaren.Elevage.Ref.DataModels;
using Lordaren.Elevage.Ref.DTOs;
using Lordaren.Elevage.Ref.Errors;
using Lordaren.Elevage.Ref.Mappings;
using Lordaren.Elevage.Ref.StrongIds;
using Lordaren.ReloadProcess.Octagri.StrongIds;
using static Lordaren.Tests.TestRows;

namespace Lordaren.Tests;

public class RefTests
{
    /// <summary>
    /// Start of validity given to the factories, and the closing date given to the Close methods,
    /// so assertions compare against the same two values.
    /// </summary>
    private static readonly DateOnly Debut = new(2024, 1, 1);
    private static readonly DateOnly Fin = new(2024, 12, 31);

    [Fact]
    public void Organisme_is_created_updated_and_closed()
    {
        // The fifth argument must not be empty, as the factory test below shows.
        var organisme = Organisme.Create("ORG1", "CA12", "Chambre d'agriculture", true, "Chambre", Debut);
        // Only the first, fourth, fifth and ninth arguments are asserted below; they land in
        // Denomination, CodePostal, Ville and NomService.
        organisme.UpdateCoordonnees("Chambre de l'Aveyron", "Carrefour de l'agriculture", "", "12026", "Rodez", "0565738000", "", "contact@aveyron.example", "Élevage");
        organisme.UpdateOctagriSettings("CH12", "EL", "Service élevage");
        organisme.LinkComptabilite(new ComptabiliteId("C01"));
        // Closing sets only the end of validity. The start keeps the value given to Create, as the
        // last assertion checks.
        organisme.CloseOrganisme(Fin);

        Assert.Equal((new OrganismeId("ORG1"), "CA12", "Chambre d'agriculture", true), (organisme.Id, organisme.LibelleCourt, organisme.LibelleLong, organisme.EstExterne));
        Assert.Equal(("Chambre de l'Aveyron", "12026", "Rodez", "Élevage"), (organisme.Denomination, organisme.CodePostal, organisme.Ville, organisme.NomService));
        Assert.Equal(("CH12", "EL", "Service élevage"), (organisme.IdentifiantChambreOctagri, organisme.PrefixeServiceOctagri, organisme.ServiceOctagri));
        Assert.Equal((new ComptabiliteId("C01"), Debut, (DateOnly?)Fin), (organisme.CodeComptabilite, organisme.DateDebutValidite, organisme.DateFinValidite));

        // Clearing resets the three Octagri settings to empty strings rather than null, which is
        // why the next assertion compares them with "".
        organisme.ClearOctagriSettings();

        Assert.Equal(("", "", ""), (organisme.IdentifiantChambreOctagri, organisme.PrefixeServiceOctagri, organisme.ServiceOctagri));
    }

    [Fact]
    public void Organisme_is_loaded_from_a_row_with_dates_and_user_tracking()
    {
        // The row stores DtDebValidite as a midnight DateTime, yet the assertion expects the
        // DateOnly Debut, so loading is expected to convert it. A null DtFinValidite leaves the
        // organisme open-ended.
        var organisme = Organisme.FromDb(OrganismeRow());

        Assert.Equal((new OrganismeId("ORG1"), "CA12", "12026"), (organisme.Id, organisme.LibelleCourt, organisme.CodePostal));
        Assert.Equal((Debut, (DateOnly?)null), (organisme.DateDebutValidite, organisme.DateFinValidite));
        Assert.Equal(new ComptabiliteId("C01"), organisme.CodeComptabilite);
        // The audit columns are read straight from the row, using the shared Created and Updated
        // timestamps.
        Assert.Equal(("jdupont", (DateTime?)Created, "avidal", (DateTime?)Updated),
                     (organisme.IdUserCreation, organisme.DateCreation, organisme.IdUserModification, organisme.DateModification));
    }

    [Fact]
    public void Factories_refuse_an_empty_id_or_label_and_an_unset_start_date()
    {
        // xUnit's Assert.Throws matches the exact exception type. So an empty id, or an empty
        // fifth argument, must raise a plain ArgumentException. An unset (default) start date must
        // raise ArgumentNullException, a subclass that would not satisfy the ArgumentException
        // checks.
        Assert.Throws<ArgumentException>(() => Organisme.Create("", "CA12", "Chambre", false, "Chambre", Debut));
        Assert.Throws<ArgumentException>(() => Organisme.Create("ORG1", "CA12", "Chambre", false, "", Debut));
        Assert.Throws<ArgumentNullException>(() => Organisme.Create("ORG1", "CA12", "Chambre", false, "Chambre", default));
        Assert.Throws<ArgumentException>(() => Comptabilite.Create("", "Compta", Debut));
        Assert.Throws<ArgumentException>(() => Comptabilite.Create("C01", "", Debut));
        Assert.Throws<ArgumentNullException>(() => Comptabilite.Create("C01", "Compta", default));
        // A null ComptabiliteId is reported as ArgumentNullException, in the same way as an unset
        // date.
        Assert.Throws<ArgumentNullException>(() => ComptabiliteParam.Create(null!, "TVA", "20", Debut));
        Assert.Throws<ArgumentException>(() => ComptabiliteParam.Create(new ComptabiliteId("C01"), "", "20", Debut));
        Assert.Throws<ArgumentNullException>(() => ComptabiliteParam.Create(new ComptabiliteId("C01"), "TVA", "20", default));
    }

    [Fact]
    public void Ids_refuse_an_empty_name_parent_or_zero()
    {
        // Zero is refused as a param id. A whitespace-only table name counts as empty. An empty
        // parent id is refused even when the table and address types are valid.
        Assert.Throws<ArgumentException>(() => new ComptabiliteParamId(0));
        Assert.Throws<ArgumentException>(() => new SuiviMajOctagriId("  "));
        Assert.Throws<ArgumentException>(() => new AdresseOctagriId("", OctagriTableType.Entreprise, OctagriAdresseType.Juridique));
    }

    [Fact]
    public void Comptabilite_is_created_linked_closed_and_loaded()
    {
        var comptabilite = Comptabilite.Create("C01", "Comptabilité générale", Debut);
        comptabilite.LinkGroupe("G1");
        comptabilite.CloseComptabilite(Fin);

        // This row carries DateOnly values directly, unlike OrganismeRow, which uses DateTime.
        var stockee = Comptabilite.FromDb(Row(new { IdComptabilite = "C02", Libelle = "Analytique", Groupe = "G2", DtDebValidite = Debut, DtFinValidite = (DateOnly?)null }));

        Assert.Equal((new ComptabiliteId("C01"), "Comptabilité générale", "G1", Debut, (DateOnly?)Fin),
                     (comptabilite.Id, comptabilite.Libelle, comptabilite.Groupe, comptabilite.DateDebutValidite, comptabilite.DateFinValidite));
        Assert.Equal((new ComptabiliteId("C02"), "Analytique", "G2", Debut, (DateOnly?)null),
                     (stockee.Id, stockee.Libelle, stockee.Groupe, stockee.DateDebutValidite, stockee.DateFinValidite));
    }

    [Fact]
    public void ComptabiliteParam_is_created_updated_closed_and_loaded()
    {
        var param = ComptabiliteParam.Create(new ComptabiliteId("C01"), "TVA", "20", Debut);
        param.Update("5.5");
        param.CloseParam(Fin);

        // IdParamCompta 7 becomes the id, and Valeur "10" stays a string.
        var stocke = ComptabiliteParam.FromDb(Row(new { IdParamCompta = 7, CdComptabilite = "C01", CdParametre = "TVA", Valeur = "10", DtDebValidite = Debut, DtFinValidite = (DateOnly?)null }));

        // A param made by Create has no database id yet, so its Id is None. Update replaced "20"
        // with "5.5".
        Assert.Equal((ComptabiliteParamId.None, new ComptabiliteId("C01"), "TVA", "5.5", (DateOnly?)Fin),
                     (param.Id, param.CodeComptabilite, param.CodeParametre, param.Valeur, param.DateFinValidite));
        Assert.Equal((new ComptabiliteParamId(7), new ComptabiliteId("C01"), "10", Debut), (stocke.Id, stocke.CodeComptabilite, stocke.Valeur, stocke.DateDebutValidite));
    }

    [Fact]
    public void ComptabiliteSync_is_created_refreshed_and_loaded()
    {
        var sync = ComptabiliteSync.Create(new ComptabiliteId("C01"), "SAGE");
        // The creation time is kept to show that the refresh never moves the timestamp backwards.
        // The check uses >= rather than > because both reads may fall on the same clock tick.
        var creation = sync.DateTimeLastSync;
        sync.UpdateLastSyncToNow();

        var stockee = ComptabiliteSync.FromDb(Row(new { CdComptabilite = "C01", CdLogiciel = "SAGE", DtLastSync = Updated }));

        // The id is the pair of accounting code and software code, so the loaded row with the same
        // pair has an equal id.
        Assert.Equal(new ComptabiliteSyncId(new ComptabiliteId("C01"), "SAGE"), sync.Id);
        Assert.True(sync.DateTimeLastSync >= creation);
        Assert.Equal((sync.Id, Updated), (stockee.Id, stockee.DateTimeLastSync));
    }

    [Fact]
    public void Organisme_is_mapped_to_its_response_and_back()
    {
        IMapper mapper = new Mapper(new OrganismeProfile());
        var organisme = Organisme.FromDb(OrganismeRow());
        organisme.CloseOrganisme(Fin);

        // Round trip: entity to response, response back to entity, then that entity to a response
        // again. The two responses must be equal, so no asserted field is lost in either
        // direction.
        var response = mapper.Map<OrganismeResponse>(organisme);
        var retour = mapper.Map<Organisme>(response);

        // Fin comes from the CloseOrganisme call above, not from the row, whose end date is null.
        Assert.Equal(new OrganismeResponse("ORG1", "CA12", "Chambre d'agriculture", false, "Chambre", "Carrefour", "", "12026", "Rodez",
                                           "0565738000", "", "contact@aveyron.example", Debut, Fin, "C01", "Élevage", "CH12", "EL", "Service élevage"),
                     response);
        Assert.Equal(response, mapper.Map<OrganismeResponse>(retour));
        // An organisme that was never linked to a comptabilite maps to a null CdComptabilite.
        Assert.Null(mapper.Map<OrganismeResponse>(Organisme.Create("ORG2", "A", "B", false, "C", Debut)).CdComptabilite);
    }

    [Fact]
    public void Organisation_calls_carry_only_the_filters_given()
    {
        var organismes = new RefApiCallBuilder("api").Organismes;

        // The query keeps the order withEx, dtRech, compta and writes the date as yyyy-MM-dd, here
        // 2024-05-01.
        var filtree = organismes.GetAll(true, new DateOnly(2024, 5, 1), new ComptabiliteId("C01"));
        var parId = organismes.GetById(new OrganismeId("ORG 1"));

        Assert.Equal((HttpMethod.Get, "api/ref/organismes?withEx=true&dtRech=2024-05-01&compta=C01"), (filtree.Method, filtree.RelativeUri.ToString()));
        // With all three filters null, no query string is added, not even a bare question mark.
        Assert.Equal("api/ref/organismes", organismes.GetAll(null, null, null).RelativeUri.ToString());
        // The id is escaped into the path, so the space in "ORG 1" becomes %20.
        Assert.Equal((HttpMethod.Get, "api/ref/organismes/ORG%201"), (parId.Method, parId.RelativeUri.ToString()));
    }

    [Fact]
    public void A_missing_organisation_is_reported_as_not_found()
    {
        var erreur = RefErrors.Organisme.NotFound(new OrganismeId("ORG9"));

        // The error code is the entity's full type name followed by ":NotFound". The message
        // quotes the id, and the status maps to 404.
        Assert.Equal("Lordaren.Elevage.Ref.DataModels.Organisme:NotFound", erreur.Code);
        Assert.Contains("'ORG9'", erreur.Message);
        Assert.Equal(HttpStatusCode.NotFound, erreur.StatusCode);
    }

    /// <summary>
    /// Shared source row for the Organisme loading and mapping tests: EstExterne is false, there is
    /// no end date, it is linked to comptabilite C01 and all audit columns are set.
    /// </summary>
    private static System.Dynamic.ExpandoObject OrganismeRow() => Row(new
    {
        IdOrganisme = "ORG1", LibelleCourt = "CA12", LibelleLong = "Chambre d'agriculture", EstExterne = false,
        Denomination = "Chambre", Adresse1 = "Carrefour", Adresse2 = "", CPostal = "12026", Ville = "Rodez",
        Telephone = "0565738000", Fax = "", Mail = "contact@aveyron.example",
        DtDebValidite = new DateTime(2024, 1, 1), DtFinValidite = (DateTime?)null, CdComptabilite = (string?)"C01",
        NomService = "Élevage", IdentifiantChambreOctagri = "CH12", PrefixeServiceOctagri = "EL", ServiceOctagri = "Service élevage",
        IdUserCreation = "jdupont", DtCreation = Created, IdUserModification = "avidal", DtModification = Updated,
    });
}
