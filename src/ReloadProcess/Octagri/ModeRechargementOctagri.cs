// Ignore Spelling: Octagri

namespace Lordaren.ReloadProcess.Octagri;

/// <summary>
/// Reload mode; 0 is the enum's default value and 1 and 2 are the selectable modes.
/// </summary>
public enum ModeRechargementOctagri
{
    NonDefini = 0,

    Complet = 1,

    Differentiel = 2,
}
