/*
 * Holds one anomaly raised when checking an Octagri third party, built either from a check result
 * through Create or from a stored row through PopulateFromDb. The species flags, category, breeder
 * name and commune are only filled from a stored row; a newly created anomaly keeps them false or
 * empty. Only the status can change afterwards, through UpdateStatut.
 */
namespace Lordaren.Elevage.Ipg.Entities;

using GallaTor.Domain.Entities;
using Lordaren.Core;
using Lordaren.Core.StrongIds;
using Lordaren.Elevage.Ipg.StrongIds;
using Lordaren.Elevage.Octagri.StrongIds;
using Lordaren.ReloadProcess.Octagri;

public sealed class AnoChepOctagri : Entity<
        AnoChepOctagriId,
        AnoChepOctagri
    >
{
    #region Initializations

    /// <summary>
    /// Rebuilds an entity from a stored row passed as a dynamic object.
    /// </summary>
    private AnoChepOctagri(dynamic model) => LoadFromDb(model);

    private AnoChepOctagri(
        AnoChepOctagriId id,
        EntrepriseOctagriId entrepriseId,
        TiersOctagriCheckResultType codeAnomalie,
        string libelleAnomalie,
        DateTime dateAnomalie,
        char statut
    )
        : base(id)
    {
        EntrepriseId = entrepriseId;
        CodeAnomalie = codeAnomalie;
        LibelleAnomalie = libelleAnomalie;
        DateAnomalie = dateAnomalie;
        Statut = statut;

        // A check result carries none of these values, so they start as false or empty strings
        // rather than null.
        EstBovins = false;
        EstOvins = false;
        EstCaprins = false;
        EstPorcins = false;
        EstVolailles = false;
        Categorie = string.Empty;
        NomEleveur = string.Empty;
        Commune = string.Empty;
    }

    #endregion Initializations

    #region Properties

    public EntrepriseOctagriId EntrepriseId { get; private set; }
    public TiersOctagriCheckResultType CodeAnomalie { get; private set; }
    public string LibelleAnomalie { get; private set; }
    public DateTime DateAnomalie { get; private set; }
    public char Statut { get; private set; }
    public bool EstBovins { get; private set; }
    public bool EstOvins { get; private set; }
    public bool EstCaprins { get; private set; }
    public bool EstPorcins { get; private set; }
    public bool EstVolailles { get; private set; }
    public string Categorie { get; private set; }
    public string NomEleveur { get; private set; }
    public string Commune { get; private set; }

    #endregion Properties

    #region Factories

    public static AnoChepOctagri Create(TiersOctagriCheckResult result)
    {
        // The second part is the same one PopulateFromDb reads from the Synchro column, so every
        // new anomaly gets 2 there.
        var id = new AnoChepOctagriId(result.IdTiers, 2);

        // When the result has no Entreprise, null is passed on through the null-forgiving
        // operator, so EntrepriseId can be null.
        EntrepriseOctagriId? entrepriseId = null;
        if (result.Entreprise is not null)
        {
            entrepriseId = result.Entreprise.Id;
        }

        return new AnoChepOctagri(
            id,
            entrepriseId!,
            result.Result,
            result.UserMessage,
            DateTime.Now,
            '-'
        );
    }

    #endregion Factories

    #region Commands

    /// <summary>
    /// Any character is accepted as the new status.
    /// </summary>
    public void UpdateStatut(char statut) => Statut = statut;

    #endregion Commands

    #region LoadFromDb

    protected override AnoChepOctagriId PopulateFromDb(
        dynamic? poco,
        string typeName
    )
    {
        // When the row has no company id, EntrepriseId keeps its current value.
        if (poco.IdEntOctagri is not null)
        {
            EntrepriseId = new(poco.IdEntOctagri);
        }

        // The cast does no range check, so an unknown number becomes an enum value with no name.
        CodeAnomalie = (TiersOctagriCheckResultType)poco.CodeAnomalie;
        LibelleAnomalie = poco.LibelleAnomalie;
        DateAnomalie = poco.DtAnomalie;
        Statut = poco.Statut;
        EstBovins = poco.EstBovins;
        EstOvins = poco.EstOvins;
        EstCaprins = poco.EstCaprins;
        EstPorcins = poco.EstPorcins;
        EstVolailles = poco.EstVolailles;
        Categorie = poco.Categorie;
        NomEleveur = poco.NomEleveur;
        Commune = poco.Commune;

        // The third-party id is rebuilt from the Cheptel and CodeEntOctagri columns, always with
        // the Cheptel typology and an empty last part.
        TiersId id = new TiersId(
            poco.Cheptel,
            TypologieTiers.Cheptel,
            poco.CodeEntOctagri,
            string.Empty
        );

        return new AnoChepOctagriId(id, poco.Synchro);
    }

    #endregion LoadFromDb
}
