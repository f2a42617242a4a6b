using Framework;
using UniversalMigrator.Agents;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.LandeTro;

/// <summary>
/// The source database comes in Target_Database; each Include_* section switches on what its
/// agents write, and the document content is read from the cache path.
/// </summary>
public record MigrationEngineOptions : TargetMigrationEngineOptionsBase
{
	public Include_Office Include_Office { get; init; } = new();
	public Include_User Include_User { get; init; } = new();
	public Include_Contact Include_Contact { get; init; } = new();
	public Include_ContactPostalAddress Include_ContactPostalAddress { get; init; } = new();
	public Include_ContactEmailAddress Include_ContactEmailAddress { get; init; } = new();
	public Include_ContactPhoneNumber Include_ContactPhoneNumber { get; init; } = new();
	public Include_ContactWebAddress Include_ContactWebAddress { get; init; } = new();
	public Include_Matter Include_Matter { get; init; } = new();
	public Include_MatterParticipatingUser Include_MatterParticipatingUser { get; init; } = new();
	public Include_DocumentCategory Include_DocumentCategory { get; init; } = new();
	public Include_DocumentFile Include_DocumentFile { get; init; } = new();
	public Include_DocumentFileVersion Include_DocumentFileVersion { get; init; } = new();
	public Include_DocumentFileVersionNote Include_DocumentFileVersionNote { get; init; } = new();
	public Include_DocumentContent_CachePath Include_DocumentContent_CachePath { get; init; } = new();

	/// <summary>
	/// Each call starts a fresh engine over these options.
	/// </summary>
	public override IAsyncEnumerable<object> InvokeAsync(ILogger Logger, CancellationToken Token) => new MigrationEngine().InvokeAsync(this, Logger, Token);
}
