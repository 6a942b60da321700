// Ignore Spelling: Octagri

namespace Lordaren.Elevage.Octagri;

/// <summary>
/// Audit data: the ActeurOctagriId and timestamp of a record's creation and of its last
/// modification.
/// </summary>
public interface IOctagriUpdateInfo
{
    StrongIds.ActeurOctagriId IdUserCreation { get; }

    DateTime DateCreation { get; }

    StrongIds.ActeurOctagriId IdUserModification { get; }

    DateTime DateModification { get; }
}
