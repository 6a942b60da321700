using Lordaren.Core.StrongIds;

namespace Lordaren.Core.Entities;

/// <summary>
/// The latest entry of a third party (tiers), as its repository returns it.
/// </summary>
public sealed class Tiers : BaseTiers<TiersId, Tiers>
{
    private Tiers(dynamic model)
    {
        LoadFromDb(model);
    }

    protected override TiersId PopulateFromDb(dynamic poco, string typeName)
    {
        return new TiersId(poco.NumeroTiers,
                           (TypologieTiers)poco.TypeTiers,
                           poco.CodeOctagri,
                           poco.NumDetenteur,
                           (DateTime)poco.DtDebActivite);
    }
}
