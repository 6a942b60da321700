// Ignore Spelling: Octagri

using GallaTor.Data;
using GallaTor.Domain.Repositories;

using Lordaren.Data.Repositories;
using Lordaren.Elevage.Octagri.Entities;
using Lordaren.Elevage.Octagri.StrongIds;

namespace Lordaren.Elevage.Octagri.Repositories;

/// <summary>
/// Address repository with only select and transaction contracts, so it has no insert, update or
/// delete.
/// </summary>
public interface IAdresseOctagriRepository : IDataSelect<AdresseOctagri, AdresseOctagriId>, IDapperDbTransaction
{
    /// <summary>
    /// Returns SQL text rather than running a query; the caller supplies the parameter name, the
    /// table kind and the address kind.
    /// </summary>
    string BuildSqlById(string parentIdParamName, OctagriTableType typeTable, OctagriAdresseType typeAdresse);
}
