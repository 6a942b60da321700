/*
 * Records when an accounting entry was last synchronized for one software code, keyed by that
 * pair. Create stamps the current local time, while the database path starts from an empty id and
 * PopulateFromDb rebuilds the key, timestamp and user-tracking fields from a dynamic row.
 */
using Lordaren.Elevage.Ref.StrongIds;
using GallaTor.Domain.DataModels;

namespace Lordaren.Elevage.Ref.DataModels;
public sealed class ComptabiliteSync : DataModelUserTracking<ComptabiliteSyncId, ComptabiliteSync> {
    private ComptabiliteSync(dynamic model) : base(ComptabiliteSyncId.None) {
        LoadFromDb(model);
    }

    private ComptabiliteSync(ComptabiliteSyncId syncId, DateTime dtLastSync) : base(syncId) {
        DateTimeLastSync = dtLastSync;
    }

    public DateTime DateTimeLastSync { get; private set; }

    public static ComptabiliteSync Create(ComptabiliteId comptaId, string cdLogiciel) {

        ArgumentNullException.ThrowIfNull(comptaId);
        // Empty codes are rejected as well as null, since the code is half of the key.
        ArgumentException.ThrowIfNullOrEmpty(cdLogiciel);

        ComptabiliteSyncId syncId = new(comptaId, cdLogiciel);

        return new ComptabiliteSync(syncId, DateTime.Now);
    }

    public void UpdateLastSyncToNow() {
        // Uses local time, as Create does, so stored stamps stay comparable.
        DateTimeLastSync = DateTime.Now;
    }

    protected override ComptabiliteSyncId PopulateFromDb(dynamic poco, string typeName) {
        DateTimeLastSync = poco.DtLastSync;
        PopulateUserTrackingFromDb(poco);
        return new ComptabiliteSyncId(new ComptabiliteId(poco.CdComptabilite), poco.CdLogiciel);
    }
}
