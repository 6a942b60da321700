namespace Lordaren.Data.Repositories;

// Repository contracts for entities whose key is set by the caller rather than by the database.
// The library's caller implements the repositories and nothing in the library calls a member, so
// none is declared.

public interface IDataCrudOperationsWithPk<TEntity, TKey> { }

public interface IDataInsertWithPk<TEntity, TKey> { }
