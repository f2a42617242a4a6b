/*
 * A company contact whose CompanyId serves as the record's key, with a debugger display showing
 * that id and the company name.
 */
namespace UniversalMigrator.Connectivity.ZolaSuite;

public record ContactCompanyJson : ContactBaseJson
{
	public required long CompanyId { get; init; }

	public required string CompanyName { get; init; } = string.Empty;

	public long? ContactTypeId { get; init; }

	protected override long GetId() => CompanyId;

	/// <summary>
	/// Starts from the base builder's output, then adds the id and the name.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>

			base.GetDebuggerDisplayBuilder(Builder)
				  .Id.Add(CompanyId)
				.Data.Add(CompanyName);
}
