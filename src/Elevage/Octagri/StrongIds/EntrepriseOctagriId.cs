using System;

namespace Lordaren.Elevage.Octagri.StrongIds;

/// <summary>
/// Key of a company in the Octagri registry, read from one column.
/// </summary>
[Serializable]
public sealed class EntrepriseOctagriId : IEquatable<EntrepriseOctagriId>, GallaTor.Domain.Entities.IEntityKey
{
    public EntrepriseOctagriId(string id)
    {
        Id = id;
    }

    public string Id { get; private set; }

    public static bool operator ==(EntrepriseOctagriId? obj1, EntrepriseOctagriId? obj2)
    {
        if (ReferenceEquals(obj1, obj2))
        {
            return true;
        }

        if (obj1 is null)
        {
            return false;
        }

        if (obj2 is null)
        {
            return false;
        }

        return obj1.Equals(obj2);
    }

    public static bool operator !=(EntrepriseOctagriId obj1, EntrepriseOctagriId obj2)
    {
        return !(obj1 == obj2);
    }

    public bool Equals(EntrepriseOctagriId? other)
    {
        if (other is null)
        {
            return false;
        }

        return Id == other.Id;
    }

    public override bool Equals(object? obj)
    {
        return Equals(obj as EntrepriseOctagriId);
    }

    public override int GetHashCode()
    {
        return HashCode.Combine(Id);
    }

    public override string ToString()
    {
        return Id;
    }
}
