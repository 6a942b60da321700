// Stand-in for the GallaTor framework: entities loaded from database rows.
namespace GallaTor.Domain.Entities;

/// <summary>
/// Marks an entity's key.
/// </summary>
public interface IEntityKey
{
}

public abstract class Entity<TKey, TSelf>
    where TKey : IEntityKey
{
    protected Entity()
    {
    }

    protected Entity(TKey id)
    {
        Id = id;
    }

    public TKey Id { get; private set; } = default!;

    /// <summary>
    /// Builds the entity from a row, as its repository does.
    /// </summary>
    public static TSelf FromDb(object row) => Rows.Build<TSelf>(row);

    protected void LoadFromDb(dynamic model)
    {
        object row = model;
        Id = PopulateFromDb(row, row.GetType().Name);
    }

    protected abstract TKey PopulateFromDb(dynamic poco, string typeName);

    /// <summary>
    /// Builds a nested entity from its row; a null row gives null.
    /// </summary>
    protected T? BuildEntity<T>(dynamic? model)
        where T : class
    {
        object? row = model;
        return row is null ? null : Rows.Build<T>(row);
    }
}
