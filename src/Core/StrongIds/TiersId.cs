/*
 * Value key of a tiers: five values fixed by the constructor, then compared and hashed field by
 * field. The optional start date is included, so two ids that differ only by that date are
 * different keys. The operators, both Equals overloads and GetHashCode use the same five fields,
 * so equal ids always hash alike.
 */
using System;
using GallaTor.Domain.Entities;

namespace Lordaren.Core.StrongIds;

/// <summary>
/// Permet de s'assurer que l'identifiant
/// est correct.
/// </summary>
[Serializable]
public class TiersId : ITiersId, IEquatable<TiersId>, IEntityKey
{
    public TiersId(
        string numero,
        TypologieTiers typologie,
        string codeOctagri,
        string numeroDetenteur,
        DateTime? dateDebutActivite = null)
    {
        Numero = numero;
        Typologie = typologie;
        CodeOctagri = codeOctagri;
        NumeroDetenteur = numeroDetenteur;
        DateDebutActivite = dateDebutActivite;
    }

    /// <summary>
    /// Lets a derived key copy the five values of any ITiersId.
    /// </summary>
    protected TiersId(ITiersId tiersId)
        : this(tiersId.Numero, tiersId.Typologie, tiersId.CodeOctagri, tiersId.NumeroDetenteur, tiersId.DateDebutActivite)
    {
    }

    public string Numero { get; private set; }

    public TypologieTiers Typologie { get; private set; }

    public string CodeOctagri { get; private set; }

    public string NumeroDetenteur { get; private set; }

    public DateTime? DateDebutActivite { get; private set; }

    /// <summary>
    /// Typology name then number, e.g. "Cheptel 12345678".
    /// </summary>
    public string FormattedNumeroTiers => $"{Typologie} {Numero}";

    public static bool operator ==(TiersId? obj1, TiersId? obj2)
    {
        // Covers two nulls as well as one shared instance; after it, a single null means unequal.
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

    /// <summary>
    /// The parameters are declared non-nullable, but nulls go through == and behave the same.
    /// </summary>
    public static bool operator !=(TiersId obj1, TiersId obj2)
    {
        return !(obj1 == obj2);
    }

    public bool Equals(TiersId? other)
    {
        if (other is null)
        {
            return false;
        }

        return Numero == other.Numero
            && Typologie == other.Typologie
            && CodeOctagri == other.CodeOctagri
            && NumeroDetenteur == other.NumeroDetenteur
            && DateDebutActivite == other.DateDebutActivite;
    }

    public override bool Equals(object? obj)
    {
        return Equals(obj as TiersId);
    }

    public override int GetHashCode()
    {
        return HashCode.Combine(Numero, Typologie, CodeOctagri, NumeroDetenteur, DateDebutActivite);
    }

    public override string ToString()
    {
        return FormattedNumeroTiers;
    }
}
