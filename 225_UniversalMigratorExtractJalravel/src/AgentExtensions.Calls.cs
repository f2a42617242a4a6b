using System.Collections.Generic;

namespace UniversalMigrator.Extract.Jalravel
{
	/// <summary>
	/// The entity id read off an id itself (id.GetEntityId()), as the agents call it beside the plain
	/// AgentExtensions.GetEntityId(Id).
	/// </summary>
	internal static class AgentExtensions_EntityId
	{
		public static string GetEntityId(this long? Id) => AgentExtensions.GetEntityId(Id);

		public static string GetEntityId(this long Id) => AgentExtensions.GetEntityId(Id);
	}

	internal static partial class AgentExtensions
	{
		/// <summary>
		/// The first of the values that is not null, as StringExtensions.Coalesce gives it, for
		/// callers that call it as a plain function.
		/// </summary>
		public static string Coalesce(IEnumerable<string?> Values) => Values.Coalesce();
	}
}
