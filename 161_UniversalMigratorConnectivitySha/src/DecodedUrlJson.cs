/*
 * Holds one optional decoded URL string and shows it as the data part of the debugger display.
 */
namespace UniversalMigrator.Connectivity.Sharepoint;

public record DecodedUrlJson : DisplayRecord
{
	public string? DecodedUrl { get; init; }

	/// <inheritdoc/>
	public override DisplayBuilder GetDebuggerDisplayBuilder (DisplayBuilder Builder)
	=>
	base.GetDebuggerDisplayBuilder(Builder)
	.Data.Add(DecodedUrl);
}
