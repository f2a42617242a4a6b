/*
 * A deal record whose debugger display adds the deal type, name and stage from Properties after
 * the base display; a null Properties passes null to each part.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.HubSpot;

public record DealJson : CustomObjectJson
{
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
		.Type.Add(Properties?.TryGetValue(CustomProperties.Deal_Type))
		.Data.Add(Properties?.TryGetValue(CustomProperties.Deal_Subject))
		.Status.Add(Properties?.TryGetValue(CustomProperties.Deal_Stage));
}
