/*
 * Flat, immutable response shape for an organisme: plain strings and dates, with the accounting
 * code reduced to its raw string or null.
 */
namespace Lordaren.Elevage.Ref.DTOs;

public sealed record OrganismeResponse(
string IdOrganisme,
string LibelleCourt,
string LibelleLong,
bool EstExterne,
string Denomination,
string Adresse1,
string Adresse2,
string CPostal,
string Ville,
string Telephone,
string Fax,
string Mail,
DateOnly DtDebValidite,
DateOnly? DtFinValidite,
string? CdComptabilite,
string? NomService,
string? IdentifiantChambreOctagri,
string? PrefixeServiceOctagri,
string? ServiceOctagri
);
