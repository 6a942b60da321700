namespace Lordaren.Elevage.Octagri.StrongIds;

/// <summary>
/// Key of a company in the Octagri registry, read from one column. Two keys are equal when their
/// ids are.
/// </summary>
[Serializable]
public sealed record EntrepriseOctagriId(string Id) : GallaTor.Domain.Entities.IEntityKey
{
    public override string ToString() => Id;
}
