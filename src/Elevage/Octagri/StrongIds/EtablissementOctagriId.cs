using System;

namespace Lordaren.Elevage.Octagri.StrongIds;

/// <summary>
/// Key of an establishment in the Octagri registry, read from one column.
/// </summary>
[Serializable]
public sealed class EtablissementOctagriId : IEquatable<EtablissementOctagriId>, GallaTor.Domain.Entities.IEntityKey
{
    public EtablissementOctagriId(string id)
    {
        Id = id;
    }

    public string Id { get; private set; }

    public static bool operator ==(EtablissementOctagriId? obj1, EtablissementOctagriId? obj2)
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

    public static bool operator !=(EtablissementOctagriId obj1, EtablissementOctagriId obj2)
    {
        return !(obj1 == obj2);
    }

    public bool Equals(EtablissementOctagriId? other)
    {
        if (other is null)
        {
            return false;
        }

        return Id == other.Id;
    }

    public override bool Equals(object? obj)
    {
        return Equals(obj as EtablissementOctagriId);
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
