/*
 * Covers the Octagri reload process. A TiersOctagriCheckResult describes one herd check. An
 * AnoChepOctagri anomaly is either created from such a result or read back from a stored row, and
 * it is keyed by the composite AnoChepOctagriId. SuiviMajOctagri records when a table was last
 * reloaded, in which mode and how many records were handled. Anomalies made by Create take their
 * id, company and message from the check result, while FromDb rebuilds them from TestRows rows.
 */
using Lordaren.Core;
using Lordaren.Core.StrongIds;
using Lordaren.Elevage.Ipg.Entities;
using Lordaren.Elevage.Ipg.StrongIds;
using Lordaren.Elevage.Octagri.Entities;
using Lordaren.Elevage.Octagri.StrongIds;
using Lordaren.ReloadProcess.Octagri;
using Lordaren.ReloadProcess.Octagri.Entities;
using Lordaren.ReloadProcess.Octagri.StrongIds;
using static Lordaren.Tests.TestRows;

namespace Lordaren.Tests;

public class ReloadProcessTests
{
    /// <summary>
    /// Herd tiers used by most tests. The herd number appears as both the first and the fourth
    /// part, and OCT-1 is the Octagri code.
    /// </summary>
    private static readonly TiersId Cheptel = new("12345678", TypologieTiers.Cheptel, "OCT-1", "12345678");

    [Fact]
    public void A_tiers_check_records_a_herd_anomaly()
    {
        var result = new TiersOctagriCheckResult(Cheptel)
        {
            Entreprise = EntrepriseOctagri.FromDb(Entreprise()),
            Result = TiersOctagriCheckResultType.EntrepriseInactive,
            UserMessage = "Entreprise inactive",
        };

        // Create takes the herd number and Octagri code from the tiers and sets the
        // synchronisation indicator to 2. It takes the company id from the loaded entreprise's
        // EntId, and the code and message from the result.
        var anomalie = AnoChepOctagri.Create(result);
        // The status starts as '-' and is read before UpdateStatut so that both values can be
        // checked.
        var statutInitial = anomalie.Statut;
        anomalie.UpdateStatut('T');

        // An EntrepriseInactive result does not pass. FormattedNumeroTiers prefixes the number
        // with the typology name.
        Assert.False(result.Passed);
        Assert.Equal("Cheptel 12345678", result.FormattedNumeroTiers);
        Assert.Equal(("12345678", "OCT-1", (byte)2), (anomalie.Id.Cheptel, anomalie.Id.CodeOctagri, anomalie.Id.IndicateurSynchronisation));
        Assert.Equal(new EntrepriseOctagriId("ENT-1"), anomalie.EntrepriseId);
        Assert.Equal((TiersOctagriCheckResultType.EntrepriseInactive, "Entreprise inactive"), (anomalie.CodeAnomalie, anomalie.LibelleAnomalie));
        Assert.Equal(('-', 'T'), (statutInitial, anomalie.Statut));
    }

    [Fact]
    public void A_stored_herd_anomaly_is_read_back()
    {
        // The row has no column for the fourth tiers part, so the expected id uses an empty string
        // there. Synchro 1 becomes the indicator.
        var anomalie = AnoChepOctagri.FromDb(Row(new
        {
            IdEntOctagri = (string?)"ENT-1", CodeAnomalie = 201, LibelleAnomalie = "Sans établissement",
            DtAnomalie = Created, Statut = 'T', EstBovins = true, EstOvins = false, EstCaprins = false,
            EstPorcins = false, EstVolailles = false, Categorie = "VL", NomEleveur = "Vidal", Commune = "Rodez",
            Cheptel = "12345678", CodeEntOctagri = "OCT-1", Synchro = (byte)1,
        }));

        Assert.Equal(new AnoChepOctagriId(new TiersId("12345678", TypologieTiers.Cheptel, "OCT-1", ""), 1), anomalie.Id);
        Assert.Equal(new EntrepriseOctagriId("ENT-1"), anomalie.EntrepriseId);
        // CodeAnomalie 201 in the row is expected to read back as EntrepriseNoEtablissement.
        Assert.Equal((TiersOctagriCheckResultType.EntrepriseNoEtablissement, Created, 'T'), (anomalie.CodeAnomalie, anomalie.DateAnomalie, anomalie.Statut));
        Assert.Equal((true, false, "VL", "Vidal", "Rodez"), (anomalie.EstBovins, anomalie.EstOvins, anomalie.Categorie, anomalie.NomEleveur, anomalie.Commune));
    }

    [Fact]
    public void An_anomaly_from_a_result_without_a_company_has_no_company()
    {
        // No Entreprise is set on the result, so there is no company id to copy.
        var anomalie = AnoChepOctagri.Create(new TiersOctagriCheckResult(Cheptel) { Result = TiersOctagriCheckResultType.UnableToLoadEntity });

        Assert.Null(anomalie.EntrepriseId);
    }

    [Theory]
    [InlineData(TiersOctagriCheckResultType.IsValid, true)]
    [InlineData(TiersOctagriCheckResultType.NotSet, false)]
    [InlineData(TiersOctagriCheckResultType.EntrepriseNoSiren, false)]
    public void Only_a_valid_check_passes(TiersOctagriCheckResultType type, bool passed)
    {
        // Among these three cases only IsValid passes; NotSet fails just like EntrepriseNoSiren.
        Assert.Equal(passed, new TiersOctagriCheckResult(Cheptel) { Result = type }.Passed);
    }

    [Fact]
    public void AnoChepOctagriId_fills_a_missing_code_and_compares_all_parts()
    {
        // An empty or a null Octagri code is replaced by the same filler, so both ids are equal
        // and hash alike. A different indicator or a real code still makes the ids differ.
        var sansCode = new AnoChepOctagriId(new TiersId("12345678", TypologieTiers.Cheptel, "", ""), 2);
        var nul = new AnoChepOctagriId(new TiersId("12345678", TypologieTiers.Cheptel, null!, ""), 2);

        Assert.Equal("Exxxxxxxxx", sansCode.CodeOctagri);
        Assert.Equal(sansCode, nul);
        Assert.Equal(sansCode.GetHashCode(), nul.GetHashCode());
        Assert.NotEqual(sansCode, new AnoChepOctagriId(new TiersId("12345678", TypologieTiers.Cheptel, "", ""), 1));
        Assert.NotEqual(sansCode, new AnoChepOctagriId(Cheptel, 2));
    }

    [Fact]
    public void SuiviMajOctagri_tracks_a_reload()
    {
        // Captured before Create so the InRange check can bound the timestamp set by the update.
        var avant = DateTimeOffset.Now;
        var suivi = SuiviMajOctagri.Create(new SuiviMajOctagriId("ENTREPRISE"), ModeRechargementOctagri.Complet, 120);
        suivi.UpdateDernierTraitement(ModeRechargementOctagri.Differentiel, 7);

        // ModeDernierTraitement 1 is expected to load as Complet, and TableName also serves as the
        // id.
        var stocke = SuiviMajOctagri.FromDb(Row(new
        {
            TableName = "ETABLISSEMENT", DtDernierTraitement = new DateTimeOffset(Updated), ModeDernierTraitement = 1, NbEnrTraites = 42,
        }));

        Assert.Equal(new SuiviMajOctagriId("ENTREPRISE"), suivi.TableName);
        Assert.InRange(suivi.DateDernierTraitement, avant, DateTimeOffset.Now);
        Assert.Equal((ModeRechargementOctagri.Differentiel, 7), (suivi.ModeDernierTraitement, suivi.NbEnrTraites));
        Assert.Equal(new SuiviMajOctagriId("ETABLISSEMENT"), stocke.Id);
        Assert.Equal(stocke.Id, stocke.TableName);
        Assert.Equal((new DateTimeOffset(Updated), ModeRechargementOctagri.Complet, 42), (stocke.DateDernierTraitement, stocke.ModeDernierTraitement, stocke.NbEnrTraites));
    }
}
