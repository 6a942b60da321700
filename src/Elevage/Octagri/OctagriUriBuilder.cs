// Ignore Spelling: Octagri

using Lordaren.Elevage.Octagri.StrongIds;

namespace Lordaren.Elevage.Octagri;

/// <summary>
/// Builds the links to the Octagri registry's pages, under the base address that the caller sets.
/// </summary>
public static class OctagriUriBuilder
{
    /// <summary>
    /// The registry's base address, a setting of the caller, e.g. "https://octagri.example/".
    /// </summary>
    public static Uri? BaseUri { get; set; }

    public static Uri BuildEnterpriseUri(EntrepriseOctagriId id) => BuildUri("entreprise", id.ToString());

    public static Uri BuildEtablissementUri(EtablissementOctagriId id) => BuildUri("etablissement", id.ToString());

    public static Uri BuildLieuGeographiqueUri(LieuGeographiqueOctagriId id) => BuildUri("lieu-geographique", id.ToString());

    private static Uri BuildUri(string page, string id) => new(BaseUri!, $"{page}/{Uri.EscapeDataString(id)}");
}
