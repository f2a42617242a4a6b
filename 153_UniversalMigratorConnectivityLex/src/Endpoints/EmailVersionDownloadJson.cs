using System.Text.Json;

namespace UniversalMigrator.Connectivity.LexWorkplace.Endpoints;

/// <summary>
/// Information about an email download.
/// </summary>
public record EmailVersionDownloadJson : JsonRecord
{
	/// <summary>
	/// The URL that can be used to download the email.
	/// </summary>
	public string? Url { get; init; }

	/// <inheritdoc/>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		// Shows the download URL in the debugger text after the base record's data.
		return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Url);
	}
}
