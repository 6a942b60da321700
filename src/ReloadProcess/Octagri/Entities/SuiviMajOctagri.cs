/*
 * Records, for each table name, when a reload last ran, in which mode, and how many records it
 * handled. New entries come from Create, which stamps the current time. Entries read back from
 * storage go through the dynamic constructor, and PopulateFromDb copies the stored columns into
 * the properties and returns the key. After a later run, UpdateDernierTraitement overwrites all
 * three values in place.
 */
using System;
using GallaTor.Domain.Entities;


namespace Lordaren.ReloadProcess.Octagri.Entities;

/// <summary>
/// Représente le suivi des imports de données.
/// </summary>
public sealed class SuiviMajOctagri
    : Entity<StrongIds.SuiviMajOctagriId, SuiviMajOctagri>
{
    private SuiviMajOctagri(dynamic model)
    {
        LoadFromDb(model);
    }

    /// <summary>
    /// The table name is passed to the base class as the entity key and also kept in TableName.
    /// </summary>
    private SuiviMajOctagri(
        StrongIds.SuiviMajOctagriId tableName,
        DateTimeOffset dtDernierTraitement,
        ModeRechargementOctagri modeDernierTraitement,
        int nbEnrTraites)
        : base(tableName)
    {
        TableName = tableName;
        DateDernierTraitement = dtDernierTraitement;
        ModeDernierTraitement = modeDernierTraitement;
        NbEnrTraites = nbEnrTraites;
    }

    /// <summary>
    /// The dynamic constructor does not assign this directly; PopulateFromDb sets it instead, so
    /// default! silences the nullability warning.
    /// </summary>
    public StrongIds.SuiviMajOctagriId TableName { get; private set; } = default!;

    public DateTimeOffset DateDernierTraitement { get; private set; }

    public ModeRechargementOctagri ModeDernierTraitement { get; private set; }

    public int NbEnrTraites { get; private set; }

    public static SuiviMajOctagri Create(StrongIds.SuiviMajOctagriId tableName,
                                         ModeRechargementOctagri modeDernierTraitement,
                                         int nbEnrTraites)
    {
        // Callers cannot choose the timestamp: it is always the local clock at creation, with its
        // offset.
        return new SuiviMajOctagri(tableName,
                                   DateTimeOffset.Now,
                                   modeDernierTraitement,
                                   nbEnrTraites);
    }

    public void UpdateDernierTraitement(
            ModeRechargementOctagri modeDernierTraitement,
            int nbEnrTraites)
    {
        // All three values are replaced together, so nothing from the previous run is kept.
        DateDernierTraitement = DateTimeOffset.Now;
        ModeDernierTraitement = modeDernierTraitement;
        NbEnrTraites = nbEnrTraites;
    }

    protected override StrongIds.SuiviMajOctagriId PopulateFromDb(
            dynamic poco,
            string typeName)
    {
        DateDernierTraitement = poco.DtDernierTraitement;
        // The stored number is cast without a range check, so a value the enum does not define
        // passes through unchanged.
        ModeDernierTraitement = (ModeRechargementOctagri)poco.ModeDernierTraitement;
        NbEnrTraites = poco.NbEnrTraites;
        // A blank stored name makes this constructor throw ArgumentException, and the load fails.
        TableName = new StrongIds.SuiviMajOctagriId(poco.TableName);
        return TableName;
    }
}
