// Ignore Spelling: Octagri

using GallaTor.Data;
using GallaTor.Domain.Repositories;

using Lordaren.Data.Repositories;
using Lordaren.Elevage.Octagri.Entities;
using Lordaren.Elevage.Octagri.StrongIds;

namespace Lordaren.Elevage.Octagri.Repositories;

/// <summary>
/// EntrepriseOctagri lookups: by key through IDataSelect and by the business codes below, with no
/// write contracts.
/// </summary>
public interface IEntrepriseOctagriRepository : IDataSelect<EntrepriseOctagri, EntrepriseOctagriId>, IDapperDbTransaction
{
    /// <summary>
    /// Returns one entity for a numDetenteur.
    /// </summary>
    Task<EntrepriseOctagri> GetByNumDetenteurAsync(string numDetenteur, CancellationToken cancellationToken);

    /// <summary>
    /// Returns one entity for a codeOctagri.
    /// </summary>
    Task<EntrepriseOctagri> GetByCodeOctagriAsync(string codeOctagri, CancellationToken cancellationToken);

    /// <summary>
    /// Counts records for a numDetenteur, so callers can tell zero from several before asking for a
    /// single entity.
    /// </summary>
    Task<int> GetCountNumDetenteurAsync(string numDetenteur, CancellationToken cancellationToken);
}
