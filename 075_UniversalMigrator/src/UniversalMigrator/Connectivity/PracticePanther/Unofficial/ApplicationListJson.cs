/*
 * Holds one integration application row from the unofficial PracticePanther grid, keyed by a
 * string id, with Name and RedirectUrl defaulting to empty.
 */
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.PracticePanther.Unofficial;

/// <summary>
/// https://app.practicepanther.com/Services/MainGridService.svc/
/// GetApplications?key=Administration:Integrations&method=GetApplications
/// </summary>
public record ApplicationListJson : IdRecord<string>
{
	/// <summary />
	[JsonPropertyName("Name")]
	public string Name { get; init; } = string.Empty;
	/// <summary />
	[JsonPropertyName("RedirectUrl")]
	public string RedirectUrl { get; init; } = string.Empty;

	/// <summary>
	/// Appends only Name after the base display parts, so RedirectUrl stays out of debugger
	/// summaries.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder).Data.Add(this.Name);
}
