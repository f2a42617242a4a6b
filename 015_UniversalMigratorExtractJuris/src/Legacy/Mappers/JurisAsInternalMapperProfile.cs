namespace UniversalMigrator.Extract.Juris.Legacy.Mappers;

/// <summary>
/// The mapping of Juris records onto the store's packets. The matter note agent imports it whole;
/// the conversions it needs stand in the agents and in the base's text helpers (FromText), so it
/// holds no member of its own yet.
/// </summary>
internal static class JurisAsInternalMapperProfile
{
}
