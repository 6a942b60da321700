/*
 * Composite key that identifies an address by its parent id, its table type and its address type.
 * All three values are set only in the constructor, and equality, hashing and ToString each use
 * all three, so two instances built from the same values count as the same key.
 */
using System;
using GallaTor.Extensions;

namespace Lordaren.Elevage.Octagri.StrongIds;

/// <summary>
/// Permet de s'assurer que l'identifiant
/// est correct.
/// </summary>
[Serializable]
public sealed class AdresseOctagriId : IEquatable<AdresseOctagriId>, GallaTor.Domain.Entities.IEntityKey
{
    public AdresseOctagriId(
        string parentId,
        OctagriTableType typeTable,
        OctagriAdresseType typeAdresse)
    {
        // This rejects null and "", but a whitespace-only parent id such as " " is accepted.
        if (string.IsNullOrEmpty(parentId))
        {
            throw new ArgumentException("« parentId » ne peut une chaine vide.", nameof(parentId));
        }
        ParentId = parentId;
        TypeTable = typeTable;
        TypeAdresse = typeAdresse;
    }

    public string ParentId { get; private set; }

    public OctagriTableType TypeTable { get; private set; }

    public OctagriAdresseType TypeAdresse { get; private set; }

    public static bool operator ==(AdresseOctagriId? obj1, AdresseOctagriId? obj2)
    {
        // This also returns true when both sides are null, before the one-sided null checks.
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

    public static bool operator !=(AdresseOctagriId obj1, AdresseOctagriId obj2)
    {
        return !(obj1 == obj2);
    }

    public bool Equals(AdresseOctagriId? other)
    {
        // If parameter is null, return false.
        if (other is null)
        {
            return false;
        }

        // String != compares ordinally and is case-sensitive, so "a" and "A" are different
        // parents.
        if (ParentId != other.ParentId)
        {
            return false;
        }

        if (TypeTable != other.TypeTable)
        {
            return false;
        }

        if (TypeAdresse != other.TypeAdresse)
        {
            return false;
        }

        return true;
    }

    public override bool Equals(object? obj)
    {
        return Equals(obj as AdresseOctagriId);
    }

    public override int GetHashCode()
    {
        // This hashes the same three fields that Equals compares, so equal keys always get equal
        // hash codes.
        return HashCode.Combine(ParentId, TypeTable, TypeAdresse);
    }

    public override string ToString()
    {
        // The int casts write the enums' numbers rather than their names, so parent "P1" with
        // values 2 and 3 reads "P1-2-3".
        return "{0}-{1}-{2}".ToFormatInvariant(ParentId, (int)TypeTable, (int)TypeAdresse);
    }
}
