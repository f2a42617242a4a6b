/*
 * An email record whose debugger display adds source, subject and status from Properties after the
 * base display; a null Properties passes null to each part.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.HubSpot;

public record EmailJson : CustomObjectJson
{
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
		.Type.Add(Properties?.TryGetValue(CustomProperties.Email_Source))
		.Data.Add(Properties?.TryGetValue(CustomProperties.Email_Subject))
		.Status.Add(Properties?.TryGetValue(CustomProperties.Email_Status));
}
