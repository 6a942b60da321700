using Lordaren.Core.Entities;
using Lordaren.Core.StrongIds;
using Lordaren.Core;

namespace Lordaren.Elevage.Core.Repositories;
/// <summary>
/// Looks up third parties (tiers); every overload returns the latest ("dernier") entry that
/// matches.
/// </summary>
public interface ITiersRepository
{
    /// <summary>
    /// Gets the last <see cref="Tiers"/> entity based on a strong id.
    /// </summary>
    Task<Tiers> GetDernierByIdAsync(TiersId id);

    /// <summary>
    /// Gets the last <see cref="Tiers"/> entity based on an identification code.
    /// </summary>
    /// <param name="numTiers">Identification code</param>
    /// <param name="typeTiers">Tiers type</param>
    Task<Tiers> GetDernierByIdAsync(string numTiers, TypologieTiers typeTiers);

    /// <summary>
    /// Gets the last <see cref="Tiers"/> entity based on its unique identification code.
    /// </summary>
    Task<Tiers> GetDernierByCodeOctagriAsync(string codeOctagri);
}
