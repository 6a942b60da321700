// Ignore Spelling: Octagri

using GallaTor.Data;
using GallaTor.Domain.Repositories;

using Lordaren.Belterex.StrongIds;
using Lordaren.Data.Repositories;
using Lordaren.Elevage.Octagri.Entities;
using Lordaren.Elevage.Octagri.StrongIds;

namespace Lordaren.Elevage.Octagri.Repositories;

/// <summary>
/// LieuGeographiqueOctagri lookups with only select and transaction contracts; two queries return
/// one place and two return collections.
/// </summary>
public interface ILieuGeographiqueOctagriRepository : IDataSelect<LieuGeographiqueOctagri, LieuGeographiqueOctagriId>, IDapperDbTransaction
{
    /// <summary>
    /// Looks up a place by a PaysCheptelId from the Belterex namespace and returns a single place.
    /// </summary>
    Task<LieuGeographiqueOctagri> GetByCheptelAsync(PaysCheptelId id, CancellationToken cancellationToken);

    /// <summary>
    /// Returns a single place for a codeIdentification.
    /// </summary>
    Task<LieuGeographiqueOctagri> GetByCodeIdentificationAsync(string codeIdentification, CancellationToken cancellationToken);

    /// <summary>
    /// Lists the places under a parent EntrepriseOctagriId.
    /// </summary>
    Task<IReadOnlyCollection<LieuGeographiqueOctagri>> GetAllByEntrepriseAsync(EntrepriseOctagriId id, CancellationToken cancellationToken);

    /// <summary>
    /// Lists the places under a parent EtablissementOctagriId.
    /// </summary>
    Task<IReadOnlyCollection<LieuGeographiqueOctagri>> GetAllByEtablissementAsync(EtablissementOctagriId id, CancellationToken cancellationToken);
}
