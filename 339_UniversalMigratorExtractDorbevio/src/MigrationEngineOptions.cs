/*
 * Holds the settings for a Dorbevio extraction run in an immutable record and starts that run.
 * InvokeAsync builds a new MigrationEngine, passes it this object as Options along with the logger
 * and cancellation token, and returns the engine's asynchronous stream of objects. All properties
 * are init-only, so they can be set only in an object initializer or a with-expression. A changed
 * copy is made with with-expressions rather than by changing an existing instance.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Threading;
namespace UniversalMigrator.Extract.Dorbevio;

using Framework;
using UniversalMigrator.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;

/// <summary>
/// As a record, two instances compare equal by property values, so option sets with the same
/// settings count as equal.
/// </summary>
public record MigrationEngineOptions : TargetMigrationEngineOptionsBase
{
	public Include_User Include_User { get; init; }
	
	public Include_Contact Include_Contact { get; init; }
	
	public Include_Matter Include_Matter { get; init; }
	
	public Include_DocumentCategory Include_DocumentCategory { get; init; }
	
	public Include_DocumentContent_CachePath Include_DocumentContent_CachePath { get; init; }
	
	public Include_DocumentFile Include_DocumentFile { get; init; }
	
	public Include_DocumentFileVersion Include_DocumentFileVersion { get; init; }
	
	public Include_DocumentFolder Include_DocumentFolder { get; init; }
	
	public Include_DiagnosticContent_CachePath Include_DiagnosticContent_CachePath { get; init; }

	/// <summary>
	/// These bool flags default to false, so each one stays off unless an initializer sets it to
	/// true.
	/// </summary>
	public bool Include_DocumentFile_Stacked { get; init; }
	
	public bool Include_DocumentFile_Original { get; init; }
	
	public bool Include_DocumentFile_Annotated { get; init; }
	
	public bool Include_DocumentFile_Redacted { get; init; }

	/// <summary>
	/// Nullable, so this stays null unless an initializer sets a number.
	/// </summary>
	public int? Include_DocumentVersions_MaxPageCount { get; init; }
	
	public bool Include_DocumentVersions_Original_Synthesized { get; init; }
	
	public bool Include_DocumentVersions_Annotated_Synthesized { get; init; }
	
	public bool Include_DocumentVersions_Redacted_Synthesized { get; init; }
	
	public bool Include_DocumentVersions_Original_AllowMissingPages { get; init; }
	
	public bool Include_DocumentVersions_Annotated_AllowMissingPages { get; init; }
	
	public bool Include_DocumentVersions_Redacted_AllowMissingPages { get; init; }

	/// <summary>
	/// Starts as an empty string from the constructor, not null, so code reading it gets a non-null
	/// string even when no initializer sets it.
	/// </summary>
	public string Include_DocumentContent_Pdf_Root { get; init; }
	
	public string Include_DocumentContent_Tif_Root { get; init; }
	
	public bool Include_DocumentContent_SynthesizeTo_Root_Overwrite { get; init; }
	
	public bool Include_DocumentContent_InFolder_OfType_Normal { get; init; }
	
	public bool Include_DocumentContent_InFolder_OfType_Binder { get; init; }
	
	public bool Include_DocumentContent_InFolder_OfType_ScannerInbox { get; init; }
	
	public bool Include_DocumentContent_InFolder_OfType_Trash { get; init; }
	
	public bool Include_DocumentContent_InFolder_OfType_CityDump { get; init; }
	
	public bool Include_DocumentContent_InFolder_OfType_ArchiveRoot { get; init; }
	
	public bool Include_DocumentContent_InFolder_OfType_Archive { get; init; }
	
	public bool Include_DocumentContent_InFolder_OfType_Case { get; init; }
	
	public bool Include_DocumentContent_InFolder_OfType_InboxRoot { get; init; }
	
	public bool Include_DocumentContent_InFolder_OfType_Inbox { get; init; }
	
	public bool Include_DocumentContent_InFolder_OfType_FilingQueueRoot { get; init; }
	
	public bool Include_DocumentContent_InFolder_OfType_FilingQueue { get; init; }
	
	public bool Include_DocumentContent_MatterId_Exists { get; init; }
	
	public bool Include_DocumentContent_MatterId_Empty { get; init; }
	
	public bool Include_DocumentContent_InFolder_WithPath { get; init; }
	
	/// <summary>
	/// A nullable ImmutableArray keeps "not set" (null) apart from an empty array. It defaults to
	/// null because the constructor leaves it alone.
	/// </summary>
	public ImmutableArray<string>? Include_DocumentContent_InFolder_WithPath_Value { get; init; }
	
	public bool Include_DocumentContent_InFolder_WithPath_Value_RelativeToRoot { get; init; }

	public Filter_Ids<DocumentFilePacket, long> Filter_DocumentFiles { get; init; }

	/// <inheritdoc />
	public override IAsyncEnumerable<object> InvokeAsync(ILogger Logger, CancellationToken Token) => new MigrationEngine().InvokeAsync(Options: this, Logger, Token);

	/// <summary>
	/// Initializer values are assigned after this body runs, so a root path given in an initializer
	/// replaces the empty string set here.
	/// </summary>
	public MigrationEngineOptions()
	{
		this.Include_DocumentContent_Pdf_Root = "";
		this.Include_DocumentContent_Tif_Root = "";
	}
}
