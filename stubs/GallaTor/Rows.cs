// Stand-in for the GallaTor framework: how an entity or data model is built from a row.
using System.Reflection;

namespace GallaTor.Domain;

/// <summary>
/// A row is any object with the named members: a query's dictionary row or a plain object.
/// </summary>
internal static class Rows
{
    /// <summary>
    /// Builds T through its private constructor that takes the row.
    /// </summary>
    public static T Build<T>(object row)
    {
        var ctor = typeof(T).GetConstructor(BindingFlags.Instance | BindingFlags.NonPublic, [typeof(object)])
            ?? throw new InvalidOperationException($"{typeof(T).FullName} has no constructor taking a row.");
        return (T)ctor.Invoke(BindingFlags.DoNotWrapExceptions, null, [row], null);
    }

    public static bool TryGet(object row, string name, out object? value)
    {
        if (row is IDictionary<string, object?> columns)
        {
            return columns.TryGetValue(name, out value);
        }
        var property = row.GetType().GetProperty(name);
        value = property?.GetValue(row);
        return property is not null;
    }
}
