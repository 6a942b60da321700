// Ignore Spelling: Octagri

using GallaTor.Data;
using GallaTor.Domain.Repositories;

using Lordaren.Data.Repositories;
using Lordaren.ReloadProcess.Octagri.Entities;
using Lordaren.ReloadProcess.Octagri.StrongIds;

namespace Lordaren.ReloadProcess.Octagri.Repositories;

/// <summary>
/// Gathers the CRUD, select, insert, update and delete contracts for SuiviMajOctagri keyed by
/// SuiviMajOctagriId, plus IDapperDbTransaction.
/// </summary>
public interface ISuiviMajOctagriRepository :
    IDataCrudOperations<SuiviMajOctagri, SuiviMajOctagriId>, IDataSelect<SuiviMajOctagri, SuiviMajOctagriId>, IDataInsert<SuiviMajOctagri, SuiviMajOctagriId>,
    IDataUpdate<SuiviMajOctagri>, IDataDelete<SuiviMajOctagriId>, IDapperDbTransaction
{
    /// <summary>
    /// Builds SQL command text for one record and writes its dates with the dateFormat string the
    /// caller passes.
    /// </summary>
    string GetSqlCommand(SuiviMajOctagri suivi, string dateFormat);

    /// <summary>
    /// Takes the key as tableName; the result is nullable, so callers must handle the case with no
    /// date.
    /// </summary>
    Task<DateTime?> GetMaxDateLastModifAsync(SuiviMajOctagriId tableName, CancellationToken cancellationToken);
}
