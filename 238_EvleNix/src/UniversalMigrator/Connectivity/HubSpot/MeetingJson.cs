/*
 * A meeting record whose debugger display adds type, title and location from Properties, with
 * location as the postfix; a null Properties passes null to each part.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.HubSpot;

public record MeetingJson : CustomObjectJson
{
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
		.Type.Add(Properties?.TryGetValue(CustomProperties.Meeting_Type))
		.Data.Add(Properties?.TryGetValue(CustomProperties.Meeting_Subject))
		.Postfix.Add(Properties?.TryGetValue(CustomProperties.Meeting_Location));
}
