namespace Lordaren.Elevage.Octagri.StrongIds;

/// <summary>
/// Key of a geographic site in the Octagri registry, read from one column. Two keys are equal when
/// their ids are.
/// </summary>
[Serializable]
public sealed record LieuGeographiqueOctagriId(string Id) : GallaTor.Domain.Entities.IEntityKey
{
    public override string ToString() => Id;
}
