// Ignore Spelling: Octagri

using GallaTor.Data;
using GallaTor.Domain.Repositories;

using Lordaren.Data.Repositories;
using Lordaren.Elevage.Octagri.Entities;
using Lordaren.Elevage.Octagri.StrongIds;

namespace Lordaren.Elevage.Octagri.Repositories;

/// <summary>
/// EntrepriseTiers lookups with only select and transaction contracts; it has the same two
/// single-entity lookups as IEntrepriseOctagriRepository but no count.
/// </summary>
public interface IEntrepriseTiersRepository : IDataSelect<EntrepriseTiers, EntrepriseTiersId>, IDapperDbTransaction
{
    /// <summary>
    /// Returns one EntrepriseTiers for a numDetenteur.
    /// </summary>
    Task<EntrepriseTiers> GetByNumDetenteurAsync(string numDetenteur, CancellationToken cancellationToken);

    /// <summary>
    /// Returns one EntrepriseTiers for a codeOctagri.
    /// </summary>
    Task<EntrepriseTiers> GetByCodeOctagriAsync(string codeOctagri, CancellationToken cancellationToken);
}
