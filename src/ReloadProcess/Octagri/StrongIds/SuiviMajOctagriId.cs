/*
 * Wraps a non-blank string as an entity key, with ordinal value equality and a ToString that
 * returns the raw string.
 */
using System;

namespace Lordaren.ReloadProcess.Octagri.StrongIds;

/// <summary>
/// Permet de s'assurer que l'identifiant
/// est correct.
/// </summary>
[Serializable]
public sealed class SuiviMajOctagriId : IEquatable<SuiviMajOctagriId>, GallaTor.Domain.Entities.IEntityKey
{
    public SuiviMajOctagriId(string id)
    {
        // Null, "" and whitespace-only strings such as "  " are rejected, but surrounding spaces
        // in a real id like " a " are kept as they are.
        if (string.IsNullOrWhiteSpace(id))
        {
            throw new ArgumentException("« id » ne peut une chaine vide.", nameof(id));
        }
        Id = id;
    }

    public string Id { get; private set; }

    /// <summary>
    /// Two nulls compare equal, while one null against an instance compares unequal.
    /// </summary>
    public static bool operator ==(SuiviMajOctagriId? obj1, SuiviMajOctagriId? obj2)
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

    public static bool operator !=(SuiviMajOctagriId obj1, SuiviMajOctagriId obj2)
    {
        return !(obj1 == obj2);
    }

    public bool Equals(SuiviMajOctagriId? other)
    {
        // If parameter is null, return false.
        if (other is null)
        {
            return false;
        }

        // The comparison is ordinal and case-sensitive, so "Tiers" and "tiers" are different keys.
        return Id == other.Id;
    }

    public override bool Equals(object? obj)
    {
        return Equals(obj as SuiviMajOctagriId);
    }

    public override int GetHashCode()
    {
        // The string's own hash agrees with the ordinal equality used above.
        return Id.GetHashCode();
    }

    public override string ToString()
    {
        // The id is returned exactly as given, without any prefix or formatting.
        return Id;
    }
}
