// Ignore Spelling: Octagri

using GallaTor.Data;
using GallaTor.Domain.Repositories;

using Lordaren.Data.Repositories;
using Lordaren.Elevage.Octagri.Entities;
using Lordaren.Elevage.Octagri.StrongIds;

namespace Lordaren.Elevage.Octagri.Repositories;

/// <summary>
/// EtablissementOctagri lookups with only select and transaction contracts; every query below
/// returns a collection, so callers must handle zero or many rows.
/// </summary>
public interface IEtablissementOctagriRepository : IDataSelect<EtablissementOctagri, EtablissementOctagriId>, IDapperDbTransaction
{
    /// <summary>
    /// Lists the establishments of a parent EntrepriseOctagriId, the key type used by
    /// IEntrepriseOctagriRepository.
    /// </summary>
    Task<IReadOnlyCollection<EtablissementOctagri>> GetAllByEntrepriseAsync(EntrepriseOctagriId id, CancellationToken cancellationToken);

    /// <summary>
    /// Lists the establishments that match a siret.
    /// </summary>
    Task<IReadOnlyCollection<EtablissementOctagri>> GetAllBySiretAsync(string siret, CancellationToken cancellationToken);

    /// <summary>
    /// Lists the establishments that match a numagrit.
    /// </summary>
    Task<IReadOnlyCollection<EtablissementOctagri>> GetAllByNumagritAsync(string numagrit, CancellationToken cancellationToken);

    /// <summary>
    /// Lists the establishments that match a codeEtablissement.
    /// </summary>
    Task<IReadOnlyCollection<EtablissementOctagri>> GetAllByCodeEtablissementAsync(string codeEtablissement, CancellationToken cancellationToken);
}
