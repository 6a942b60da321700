namespace Lordaren.Belterex.StrongIds;

/// <summary>
/// Key of a herd: the country code and the herd number in that country.
/// </summary>
public sealed record PaysCheptelId(string CodePays, string NumeroCheptel);
