// Ignore Spelling: Octagri

namespace Lordaren.Elevage.Octagri;

/// <summary>
/// Kind of table a record belongs to; IAdresseOctagriRepository.BuildSqlById takes it as a filter.
/// </summary>
public enum OctagriTableType
{
    NonDefini = 0,

    Entreprise = 1,

    Etablissement = 2,

    LieuGeographique = 3,
}

/// <summary>
/// Kind of address; 0 is the enum's default value.
/// </summary>
public enum OctagriAdresseType
{
    NonDefini = 0,

    Juridique = 1,

    Correspondance = 2,

    Facturation = 3,

    Livraison = 4,
}
