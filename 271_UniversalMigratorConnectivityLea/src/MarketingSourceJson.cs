/*
 * Marketing source as read from JSON, holding only its name. The name is added to the debugger
 * display.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.LeadDocket;

public record MarketingSourceJson : JsonRecord<long>
{
	public string SourceName { get; init => field = value; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
		.Data.Add(SourceName);
}
