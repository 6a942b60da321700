// Stand-in for the GallaTor framework: the repository contracts that src/ extends. The library's
// caller implements the repositories and nothing in src/ calls a member, so none is declared.
namespace GallaTor.Domain.Repositories
{
    public interface IDataCrudOperations<TEntity, TKey> { }

    public interface IDataSelect<TEntity, TKey> { }

    public interface IDataInsert<TEntity, TKey> { }

    public interface IDataUpdate<TEntity> { }

    public interface IDataDelete<TKey> { }

    public interface IDataCrudOperationsWithUser<TEntity, TKey> { }

    public interface IDataInsertWithUser<TEntity, TKey> { }

    public interface IDataUpdateWithUser<TEntity> { }
}

namespace GallaTor.Data
{
    public interface IDapperDbTransaction { }
}
