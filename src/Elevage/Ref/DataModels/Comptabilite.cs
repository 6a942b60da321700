/*
 * Models an accounting entry with a label, a group and a validity period. Create checks its inputs
 * and starts the entry with an empty group and no end date. LinkGroupe and CloseComptabilite then
 * set those two values. The dynamic constructor starts from ComptabiliteId.None and passes the
 * database record to LoadFromDb, while PopulateFromDb copies the record's fields and returns the
 * id read from it.
 */
using GallaTor.Domain.DataModels;
using Lordaren.Elevage.Ref.StrongIds;
using System;

namespace Lordaren.Elevage.Ref.DataModels;

public sealed class Comptabilite : DataModelUserTracking<ComptabiliteId, Comptabilite>
{
    public string Libelle { get; private set; }
    public string Groupe { get; private set; }
    public DateOnly DateDebutValidite { get; private set; }
    public DateOnly? DateFinValidite { get; private set; }


    private Comptabilite(dynamic model) : base(ComptabiliteId.None)
    {
        LoadFromDb(model);
    }

    private Comptabilite(ComptabiliteId id, string libelle, DateOnly dtDebValidite) : base(id)
    {
        Libelle = libelle;
        Groupe = string.Empty;
        DateDebutValidite = dtDebValidite;
        // Default of a nullable DateOnly is null, so a new entry has no end of validity.
        DateFinValidite = default;
    }

    public static Comptabilite Create(string id, string libelle, DateOnly dtDebValidite)
    {
        ArgumentException.ThrowIfNullOrEmpty(id);
        ArgumentException.ThrowIfNullOrEmpty(libelle);
        // An unset DateOnly (0001-01-01) is treated as a missing start date.
        if (dtDebValidite == default)
            throw new ArgumentNullException(nameof(dtDebValidite));

        return new Comptabilite(new ComptabiliteId(id), libelle, dtDebValidite);
    }

    public void LinkGroupe(string groupe)
    {
        // Only null is rejected, so an empty string clears the group.
        ArgumentNullException.ThrowIfNull(groupe);
        Groupe = groupe;
    }

    public void CloseComptabilite(DateOnly dtFinValidite)
    {
        DateFinValidite = dtFinValidite;
    }

    protected override ComptabiliteId PopulateFromDb(dynamic poco, string typeName)
    {
        Libelle = poco.Libelle;
        Groupe = poco.Groupe;
        DateDebutValidite = poco.DtDebValidite;
        DateFinValidite = poco.DtFinValidite;
        PopulateUserTrackingFromDb(poco);

        return new ComptabiliteId(poco.IdComptabilite);
    }
}
