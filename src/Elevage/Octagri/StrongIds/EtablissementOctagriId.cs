namespace Lordaren.Elevage.Octagri.StrongIds;

/// <summary>
/// Key of an establishment in the Octagri registry, read from one column. Two keys are equal when
/// their ids are.
/// </summary>
[Serializable]
public sealed record EtablissementOctagriId(string Id) : GallaTor.Domain.Entities.IEntityKey
{
    public override string ToString() => Id;
}
