using System;
using Lordaren.Core.StrongIds;

namespace Lordaren.Elevage.Octagri.StrongIds;

/// <summary>
/// Permet de s'assurer que l'identifiant
/// est correct.
/// </summary>
[Serializable]
public sealed class EntrepriseTiersId : TiersId, IEquatable<EntrepriseTiersId>
{
    #region Constructeurs

    public EntrepriseTiersId(ITiersId tiersId)
        : base(tiersId) { }

    #endregion

    #region Object overrides

    public static bool operator ==(EntrepriseTiersId? obj1, EntrepriseTiersId? obj2)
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

    public static bool operator !=(EntrepriseTiersId obj1, EntrepriseTiersId obj2)
    {
        return !(obj1 == obj2);
    }

    /// <summary>
    /// Equality is typed: Equals(object) only matches another EntrepriseTiersId, so a plain TiersId
    /// with the same number compares unequal through that path.
    /// </summary>
    public bool Equals(EntrepriseTiersId? other)
    {
        // If parameter is null, return false.
        if (other is null)
        {
            return false;
        }

        // The comparison itself is delegated to TiersId, so the rule for what makes two partner
        // ids equal lives there.
        return base.Equals(other);
    }

    /// <summary>
    /// Override du Equals.
    /// </summary>
    /// <param name="obj">L'object à comparer.</param>
    /// <returns>True si les deux objets sont identiques.</returns>
    public override bool Equals(object? obj)
    {
        return Equals(obj as EntrepriseTiersId);
    }

    public override int GetHashCode()
    {
        // Reuses the base hash so it agrees with the base equality used above.
        return base.GetHashCode();
    }

    public override string ToString()
    {
        // Prints the formatted partner number rather than a raw key.
        return base.FormattedNumeroTiers;
    }

    #endregion
}
