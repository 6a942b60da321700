// Ignore Spelling: Octagri

using Lordaren.ReloadProcess.Octagri.Entities;
using Lordaren.ReloadProcess.Octagri.StrongIds;

namespace Lordaren.ReloadProcess.Octagri;

/// <summary>
/// Outcome codes for matching a holder against Octagri. The hundreds digit gives the level: 1xx
/// company, 2xx establishment, 3xx site, 4xx site links. Values are fixed numbers, so keep them
/// when reordering.
/// </summary>
public enum TiersOctagriCheckResultType
{
    /// <summary>
    /// Not set.
    /// </summary>
    NotSet = 0,

    #region Ok

    /// <summary>
    /// Valid data.
    /// </summary>
    IsValid = 1,

    #endregion Ok

    #region Common

    /// <summary>
    /// Entreprise, etablissement ou lieu_geographique
    /// <br/>Ne peut être chargé en base de donnée.
    /// </summary>
    UnableToLoadEntity = 2,

    #endregion Common

    #region Entreprise

    /// <summary>
    /// Entreprise inactive.
    /// </summary>
    EntrepriseInactive = 101,

    /// <summary>
    /// Entreprise non liée à un (ou plusieurs) détenteur.
    /// </summary>
    EntrepriseNotLinked = 102,

    /// <summary>
    /// Entreprise sans détenteur().
    /// </summary>
    EntrepriseNoDetenteurLinked = 103,

    /// <summary>
    /// Entreprise avec plusieurs détenteurs.
    /// </summary>
    EntrepriseIncorrectNumberOfDetenteurLinked = 104,

    /// <summary>
    /// Entreprise avec plusieurs détenteurs identiques.
    /// </summary>
    EntrepriseToManyDetenteurLinked = 105,

    /// <summary>
    /// Company has no NUMAGRIN. The 11x codes run 111 to 116, each for tiers or company with
    /// missing or bad SIREN or NUMAGRIN.
    /// </summary>
    EntrepriseNoNumagrin = 115,

    /// <summary>
    /// Third party has no NUMAGRIN.
    /// </summary>
    TiersNoNumagrin = 114,

    /// <summary>
    /// Company has no SIREN.
    /// </summary>
    EntrepriseNoSiren = 112,

    /// <summary>
    /// Third party has no SIREN.
    /// </summary>
    TiersNoSiren = 111,

    /// <summary>
    /// Company NUMAGRIN fails validation.
    /// </summary>
    EntrepriseBadNumagrin = 116,

    /// <summary>
    /// Company SIREN fails validation.
    /// </summary>
    EntrepriseBadSiren = 113,

    #endregion Entreprise

    #region Etablissement

    /// <summary>
    /// Entreprise sans établissement.
    /// </summary>
    EntrepriseNoEtablissement = 201,

    /// <summary>
    /// Entreprise sans établissement actif.
    /// </summary>
    EntrepriseNoEtablissementActif = 202,

    /// <summary>
    /// Etablissement sans Siret.
    /// </summary>
    EtablissementNoSiret = 212,

    /// <summary>
    /// Tiers sans Siret.
    /// </summary>
    TiersNoSiret = 211,

    /// <summary>
    /// Etablissement avec un Siret qui ne valide pas la clé de controle Siren (Luhn).
    /// </summary>
    EtablissementBadSiret = 213,

    /// <summary>
    /// Establishment has no NUMAGRIT. The 21x codes follow the same scheme as 11x, applied to SIRET
    /// and NUMAGRIT.
    /// </summary>
    EtablissementNoNumagrit = 215,

    /// <summary>
    /// Third party has no NUMAGRIT.
    /// </summary>
    TiersNoNumagrit = 214,

    /// <summary>
    /// Establishment NUMAGRIT fails validation.
    /// </summary>
    EtablissementBadNumagrit = 216,

    #endregion Etablissement

    #region LieuGeographique

    /// <summary>
    /// Etablissement sans lieu géographique.
    /// </summary>
    EtablissementNoLieuGeographique = 301,

    /// <summary>
    /// Etablissement sans lieu géographique actif.
    /// </summary>
    EtablissementNoLieuGeographiqueActif = 302,

    /// <summary>
    /// Establishment has no active site with a herd.
    /// </summary>
    EtablissementNoLieuGeographiqueActifWithCheptel = 303,

    /// <summary>
    /// Establishment has more than one active site with a herd.
    /// </summary>
    EtablissementToManyLieuGeographiqueActifWithCheptel = 304,

    #endregion LieuGeographique

    #region LieuGeographiqueInfo
    /// <summary>
    /// Lieu géographique sans établissement.
    /// </summary>
    LieuGeographiqueNoEtablissement = 401,

    /// <summary>
    /// Lieu géographique sans entreprise.
    /// </summary>
    LieuGeographiqueNoEnterprise = 402,

    /// <summary>
    /// Site is attached to a company other than the expected one.
    /// </summary>
    LieuGeographiqueNotCorrectEnterprise = 403,
    #endregion LieuGeographiqueInfo
}
