// The library's start: a company loaded from a row, an organisation mapped to its response, and
// the organisation list call.
using System.Dynamic;
using GallaTor.Mapping;
using Lordaren.Elevage.Octagri;
using Lordaren.Elevage.Octagri.Entities;
using Lordaren.Elevage.Ref.ApiCalls;
using Lordaren.Elevage.Ref.DataModels;
using Lordaren.Elevage.Ref.DTOs;
using Lordaren.Elevage.Ref.Mappings;
using Lordaren.Elevage.Ref.StrongIds;

// Turns a column map into an ExpandoObject row: writing through its IDictionary view makes each
// key a member read by name, and a null value is kept as a present member whose value is null.
static ExpandoObject Row(Dictionary<string, object?> columns)
{
    var row = new ExpandoObject();
    foreach (var (column, value) in columns)
    {
        ((IDictionary<string, object?>)row)[column] = value;
    }
    return row;
}

// The registry's address is the caller's setting.
OctagriUriBuilder.BaseUri = new Uri(Environment.GetEnvironmentVariable("OCTAGRI_URL") ?? "https://octagri.example/");

// Address row nested in the company row below as its legal address; the other three address
// columns of that row are null.
var adresse = Row(new()
{
    ["OctParentId"] = "ENT-1", ["TypeTable"] = 1, ["TypeAdresse"] = 1,
    ["OctDestinataire1"] = "GAEC du Causse", ["OctDestinataire2"] = "", ["OctCpltAdr"] = "",
    ["OctNumVoie"] = "12", ["OctRep"] = "B", ["OctRepLibelle"] = "Bis", ["OctTypeVoie"] = "RTE",
    ["OctTypeVoieLibelle"] = "Route", ["OctIntituleVoie"] = "de Laissac", ["OctDistSpec"] = "",
    ["OctCodeDepartement"] = "12", ["OctCP"] = "12000", ["OctCommuneEtrangere"] = null, ["OctCommune"] = "12202",
    ["OctCommuneLibelle"] = "RODEZ", ["OctInsee"] = "12202", ["OctPays"] = "FR", ["OctPaysLibelle"] = "France",
    ["OctCedex"] = null, ["OctCodeCedex"] = null, ["OctCodeCedexLibelle"] = null, ["OctAncienCodeInsee"] = null,
    ["Adresse"] = "12 bis route de Laissac", ["Commune"] = "Rodez",
});
// FromDb builds the company from this row, whose AdresseJuridique column holds the address row
// above.
var entreprise = EntrepriseOctagri.FromDb(Row(new()
{
    ["EntId"] = "ENT-1", ["EntCodeId"] = "OCT-1", ["EntSiren"] = "123456789", ["EntNumagrin"] = "AG123",
    ["EntNumDet"] = "12345678", ["EntCleRdo"] = "K", ["EntCodeInt"] = "I-1", ["EntPhone"] = "0565123456",
    ["EntFax"] = null, ["EntMobPrinc"] = null, ["EntAdrMailPrinc"] = "gaec@causse.fr",
    ["EntCorpName"] = "GAEC du Causse", ["EntShortCorpName"] = "Causse", ["EntFormeJur"] = "GAEC",
    ["EntFormeJurLibelle"] = "Groupement agricole", ["EntDateCreaEnt"] = new DateTime(2001, 5, 1),
    ["EntDateCessJur"] = null, ["EntDateCessEco"] = null, ["DateCessation"] = null,
    ["EntStatFiche"] = "V", ["EntStatFicheLibelle"] = "Validée", ["Actif"] = true,
    ["EntCreId"] = "ACT-1", ["EntCrDt"] = new DateTime(2024, 1, 15), ["EntModId"] = "ACT-2", ["EntUpD"] = new DateTime(2024, 3, 2),
    ["EntCodeApe"] = "0141Z", ["EntCodeApeLibelle"] = "Élevage de vaches laitières",
    ["AdresseJuridique"] = adresse, ["AdresseCorrespondance"] = null, ["AdresseFacturation"] = null, ["AdresseLivraison"] = null,
}));
Console.WriteLine($"Entreprise {entreprise.Id} {entreprise.Denomination} (SIREN {entreprise.Siren})");
// Prints the legal address as lines, with blank parts left out and the country last.
Console.WriteLine(entreprise.AdresseJuridiqueOctagri.AdresseCompleteAvecPaysFormatted);
// The link is built under OctagriUriBuilder.BaseUri, so it needs the setting made above; the
// company id becomes the last path segment.
Console.WriteLine($"Octagri : {entreprise.LienHttpOctagri}");

var organisme = Organisme.Create("ORG1", "CA12", "Chambre d'agriculture de l'Aveyron", false, "Chambre d'agriculture", new DateOnly(2024, 1, 1));
organisme.LinkComptabilite(new ComptabiliteId("C01"));
// Map<OrganismeResponse> is served by OrganismeProfile, the only profile given to this mapper.
IMapper mapper = new Mapper(new OrganismeProfile());
Console.WriteLine(mapper.Map<OrganismeResponse>(organisme));

// Only builds the request under the route prefix "api"; nothing is sent, and just its method and
// relative address are printed.
var appel = new RefApiCallBuilder("api").Organismes.GetAll(true, new DateOnly(2024, 5, 1), new ComptabiliteId("C01"));
Console.WriteLine($"{appel.Method} {appel.RelativeUri}");
