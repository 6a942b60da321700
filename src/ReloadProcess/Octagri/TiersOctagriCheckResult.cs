using Lordaren.Core.StrongIds;
using Lordaren.Elevage.Octagri.Entities;

namespace Lordaren.ReloadProcess.Octagri;

/// <summary>
/// Représente le résultat de la vérification d'une ligne
/// responsable pour l'import de données.
/// </summary>
public sealed class TiersOctagriCheckResult
{
    public TiersOctagriCheckResult(TiersId tId)
    {
        IdTiers = tId;
    }

    public TiersId IdTiers { get; private set; }

    /// <summary>
    /// Toutes les autres propriétés de la
    /// classes proviennent de la classes
    /// <see cref="EntrepriseOctagri"/>.
    /// </summary>
    public EntrepriseOctagri? Entreprise { get; set; }

    public TiersOctagriCheckResultType Result { get; set; }

    public string? UserMessage { get; set; }

    public string FormattedNumeroTiers
    {
        get
        {
            // The null check keeps this getter from throwing, so the check result stays
            // displayable even without a partner id.
            return IdTiers is null ? string.Empty : IdTiers.FormattedNumeroTiers;
        }
    }

    public bool Passed
    {
        get
        {
            // Only IsValid counts as passed; every other result type, including the enum default,
            // fails the check.
            return Result == TiersOctagriCheckResultType.IsValid;
        }
    }
}
