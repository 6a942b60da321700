// Ignore Spelling: Octagri

using Lordaren.Data.Repositories;
using Lordaren.Elevage.Ipg.StrongIds;
using GallaTor.Data;
using GallaTor.Domain.Repositories;

namespace Lordaren.Elevage.Ipg.Repositories;

/// <summary>
/// Gathers the generic CRUD, select, insert-with-key, update and delete contracts for
/// AnoChepOctagri keyed by AnoChepOctagriId, plus IDapperDbTransaction, into one repository.
/// </summary>
public interface IAnoCheptOctagriRepository :
    IDataCrudOperationsWithPk<Entities.AnoChepOctagri, AnoChepOctagriId>, IDataSelect<Entities.AnoChepOctagri, AnoChepOctagriId>, IDataInsertWithPk<Entities.AnoChepOctagri, AnoChepOctagriId>,
    IDataUpdate<Entities.AnoChepOctagri>, IDataDelete<AnoChepOctagriId>, IDapperDbTransaction
{
    /// <summary>
    /// Filters on a single-character status and returns the matching rows as a read-only
    /// collection.
    /// </summary>
    Task<IReadOnlyCollection<Entities.AnoChepOctagri>> GetAllByStatutAsync(char statut, CancellationToken cancellationToken);
    /// <summary>
    /// Bulk insert whose single bool reports on the whole batch, not on each entity.
    /// </summary>
    Task<bool> InsertManyAsync(IEnumerable<Entities.AnoChepOctagri> entities, CancellationToken cancellationToken);
}
