/*
 * Builds the fake query rows that the entity loaders read, as ExpandoObject instances whose
 * members come from anonymous objects. Row does the conversion, and Set changes one column
 * afterwards. Adresse and Entreprise return complete canned rows; the entreprise row nests three
 * address rows under its own id. Created and Updated are fixed timestamps that both test classes
 * import statically.
 */
using System.Dynamic;
using Lordaren.Elevage.Octagri;

namespace Lordaren.Tests;

/// <summary>
/// Rows as a query returns them, with every column that the entities read.
/// </summary>
internal static class TestRows
{
    /// <summary>
    /// Fixed audit timestamps, so assertions compare exact values instead of the current time.
    /// </summary>
    public static readonly DateTime Created = new(2024, 1, 15, 8, 30, 0);
    public static readonly DateTime Updated = new(2024, 3, 2, 17, 0, 0);

    /// <summary>
    /// Copies each public instance property of the anonymous object into a new ExpandoObject
    /// through its IDictionary view, keyed by property name. A null value is stored as a key
    /// holding null, so the column still exists.
    /// </summary>
    public static ExpandoObject Row(object columns)
    {
        IDictionary<string, object?> row = new ExpandoObject();
        foreach (var property in columns.GetType().GetProperties())
        {
            row[property.Name] = property.GetValue(columns);
        }
        return (ExpandoObject)row;
    }

    /// <summary>
    /// Extension that adds or overwrites one column and returns the same row so calls can be
    /// chained. The row is changed in place, not copied.
    /// </summary>
    public static ExpandoObject Set(this ExpandoObject row, string column, object? value)
    {
        ((IDictionary<string, object?>)row)[column] = value;
        return row;
    }

    /// <summary>
    /// The enum values are stored as int, and the parent id ties the address to its owner row.
    /// </summary>
    public static ExpandoObject Adresse(string parentId, OctagriTableType typeTable, OctagriAdresseType typeAdresse) => Row(new
    {
        OctParentId = parentId,
        TypeTable = (int)typeTable,
        TypeAdresse = (int)typeAdresse,
        OctDestinataire1 = "GAEC du Causse",
        OctDestinataire2 = "Service élevage",
        OctCpltAdr = "",
        OctNumVoie = "12",
        OctRep = "B",
        OctRepLibelle = "Bis",
        OctTypeVoie = "RTE",
        OctTypeVoieLibelle = "Route",
        OctIntituleVoie = "de Laissac",
        OctDistSpec = "BP 7",
        OctCodeDepartement = "12",
        OctCP = "12000",
        OctCommuneEtrangere = (string?)null,
        OctCommune = "12202",
        OctCommuneLibelle = "RODEZ",
        OctInsee = "12202",
        OctPays = "FR",
        OctPaysLibelle = "France",
        OctCedex = (string?)null,
        OctCodeCedex = (string?)null,
        OctCodeCedexLibelle = (string?)null,
        OctAncienCodeInsee = (string?)null,
        Adresse = "12 bis route de Laissac",
        Commune = "Rodez",
    });

    /// <summary>
    /// EntId ENT-1 is the parent id of each nested address and the value the anomaly tests expect
    /// as EntrepriseId. AdresseLivraison is null, so one address slot is empty.
    /// </summary>
    public static ExpandoObject Entreprise() => Row(new
    {
        EntId = "ENT-1",
        EntCodeId = "OCT-1",
        EntSiren = "123456789",
        EntNumagrin = "AG123",
        EntNumDet = "12345678",
        EntCleRdo = "K",
        EntCodeInt = "I-1",
        EntPhone = "0565123456",
        EntFax = (string?)null,
        EntMobPrinc = "0612345678",
        EntAdrMailPrinc = "gaec@causse.fr",
        EntCorpName = "GAEC du Causse",
        EntShortCorpName = "Causse",
        EntFormeJur = "GAEC",
        EntFormeJurLibelle = "Groupement agricole",
        EntDateCreaEnt = (DateTime?)new DateTime(2001, 5, 1),
        EntDateCessJur = (DateTime?)null,
        EntDateCessEco = (DateTime?)null,
        DateCessation = (DateTime?)null,
        EntStatFiche = "V",
        EntStatFicheLibelle = "Validée",
        Actif = true,
        EntCreId = "ACT-1",
        EntCrDt = Created,
        EntModId = "ACT-2",
        EntUpD = Updated,
        EntCodeApe = "0141Z",
        EntCodeApeLibelle = "Élevage de vaches laitières",
        AdresseJuridique = Adresse("ENT-1", OctagriTableType.Entreprise, OctagriAdresseType.Juridique),
        AdresseCorrespondance = Adresse("ENT-1", OctagriTableType.Entreprise, OctagriAdresseType.Correspondance),
        AdresseFacturation = Adresse("ENT-1", OctagriTableType.Entreprise, OctagriAdresseType.Facturation),
        AdresseLivraison = (ExpandoObject?)null,
    });
}
