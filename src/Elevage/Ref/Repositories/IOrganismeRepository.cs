/*
 * Declares the data-access contract for Organisme records keyed by OrganismeId: CRUD, with
 * user-aware insert and update, select, delete and Dapper transaction support, plus one filtered
 * list query.
 */
using GallaTor.Data;
using GallaTor.Domain.Repositories;
using Lordaren.Elevage.Ref.DataModels;
using Lordaren.Elevage.Ref.StrongIds;

namespace Lordaren.Elevage.Ref.Repositories;

public interface IOrganismeRepository
    : IDataCrudOperationsWithUser<Organisme, OrganismeId>,
        IDataSelect<Organisme, OrganismeId>,
        IDataInsertWithUser<Organisme, OrganismeId>,
        IDataUpdateWithUser<Organisme>,
        IDataDelete<OrganismeId>,
        IDapperDbTransaction
{
    /// <summary>
    /// The externe flag and search date are nullable and may be omitted, while ComptabiliteId must
    /// always be given; results come back as a read-only collection.
    /// </summary>
    Task<IReadOnlyCollection<Organisme>> GetAllByFilerAsync(
        bool? withExterne,
        DateOnly? dateRecherche,
        ComptabiliteId comptaId,
        CancellationToken cancellationToken
    );
}
