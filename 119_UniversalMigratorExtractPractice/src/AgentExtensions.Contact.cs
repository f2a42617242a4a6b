namespace UniversalMigrator.Extract.PracticeEvolve;

internal static partial class AgentExtensions
{
	/// <summary>
	/// Clients and suppliers become the contacts of their entities, so a contact's id is the id of
	/// its entity.
	/// </summary>
	public static string GetContactId(long? EntityId)
	{
		return GetEntityId(EntityId);
	}
}
