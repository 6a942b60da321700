// Stand-in for the GallaTor framework: data models loaded from database rows, with user tracking.
namespace GallaTor.Domain.DataModels;

/// <summary>
/// Marks a data model's key.
/// </summary>
public interface IDataModelKey
{
}

public abstract class DataModelUserTracking<TKey, TSelf>
    where TKey : IDataModelKey
{
    protected DataModelUserTracking(TKey id)
    {
        Id = id;
    }

    public TKey Id { get; private set; }

    public string? IdUserCreation { get; private set; }

    public DateTime? DateCreation { get; private set; }

    public string? IdUserModification { get; private set; }

    public DateTime? DateModification { get; private set; }

    /// <summary>
    /// Builds the data model from a row, as its repository does.
    /// </summary>
    public static TSelf FromDb(object row) => Rows.Build<TSelf>(row);

    protected void LoadFromDb(dynamic model)
    {
        object row = model;
        Id = PopulateFromDb(row, row.GetType().Name);
    }

    protected abstract TKey PopulateFromDb(dynamic poco, string typeName);

    /// <summary>
    /// Reads who created and last changed the row and when; a row without these columns leaves them unset.
    /// </summary>
    protected void PopulateUserTrackingFromDb(dynamic poco)
    {
        object row = poco;
        if (Rows.TryGet(row, "IdUserCreation", out var idUserCreation)) IdUserCreation = (string?)idUserCreation;
        if (Rows.TryGet(row, "DtCreation", out var dtCreation)) DateCreation = (DateTime?)dtCreation;
        if (Rows.TryGet(row, "IdUserModification", out var idUserModification)) IdUserModification = (string?)idUserModification;
        if (Rows.TryGet(row, "DtModification", out var dtModification)) DateModification = (DateTime?)dtModification;
    }

    protected static DateOnly? EnsureDateToDateOnly(dynamic? value)
    {
        object? date = value;
        return date switch
        {
            DateTime dateTime => DateOnly.FromDateTime(dateTime),
            _ => (DateOnly?)date,
        };
    }
}
