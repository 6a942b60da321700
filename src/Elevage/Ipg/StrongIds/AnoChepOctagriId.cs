/*
 * Identifies a herd record by three values taken from an ITiersId and a synchronisation byte: the
 * herd number, its Octagri code and the indicator. The constructor is the only place in this class
 * that sets them. Equality, the operators and the hash code all compare these same three values,
 * so equal instances can stand in for each other as keys.
 */
using Lordaren.Core.StrongIds;
using GallaTor.Domain.Entities;
using System;

namespace Lordaren.Elevage.Ipg.StrongIds;

public sealed class AnoChepOctagriId : IEquatable<AnoChepOctagriId>, IEntityKey
{
    /// <summary>
    /// A constant for not empty value in database when the code is not set
    /// to solve the duplicate of primary keys problem.
    /// </summary>
    private const string NOENT = "Exxxxxxxxx";

    public AnoChepOctagriId(ITiersId id, byte indicateurSynchro)
    {
        ArgumentNullException.ThrowIfNull(id, nameof(id));
        // Null and empty codes both become the same constant, so two ids lacking a code compare
        // equal.
        if (string.IsNullOrEmpty(id.CodeOctagri))
        {
            CodeOctagri = NOENT;
        }
        else
        {
            CodeOctagri = id.CodeOctagri;
        }
        Cheptel = id.Numero;
        IndicateurSynchronisation = indicateurSynchro;
    }

    #region Properties

    public string Cheptel { get; private set; }

    /// <summary>
    /// Code Octagri
    /// </summary>
    public string CodeOctagri { get; private set; }

    public byte IndicateurSynchronisation { get; private set; }

    #endregion Properties

    #region Operators

    public static bool operator ==(AnoChepOctagriId obj1, AnoChepOctagriId obj2)
    {
        // This check also covers both sides being null, which returns true.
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

    public static bool operator !=(AnoChepOctagriId obj1, AnoChepOctagriId obj2)
    {
        return !(obj1 == obj2);
    }

    #endregion Operators

    #region Iequatable

    public bool Equals(AnoChepOctagriId other)
    {
        if (other is null)
        {
            return false;
        }
        // String comparisons here are ordinal and case-sensitive.
        if (Cheptel != other.Cheptel)
        {
            return false;
        }
        if (CodeOctagri != other.CodeOctagri)
        {
            return false;
        }
        if (IndicateurSynchronisation != other.IndicateurSynchronisation)
        {
            return false;
        }
        return true;
    }

    #endregion Iequatable
    #region Object

    public override bool Equals(object obj)
    {
        // A null or differently typed argument becomes null through the cast, so the result is
        // false.
        return Equals(obj as AnoChepOctagriId);
    }

    public override int GetHashCode()
    {
        // Uses exactly the fields that Equals compares, which keeps hashing consistent with
        // equality.
        return HashCode.Combine(Cheptel, CodeOctagri, IndicateurSynchronisation);
    }

    public override string ToString()
    {
        // For example, herd "A1" with no code and indicator 1 gives "A1/Exxxxxxxxx [1]".
        return $"{Cheptel}/{CodeOctagri} [{IndicateurSynchronisation}]";
    }

    #endregion Object
}
