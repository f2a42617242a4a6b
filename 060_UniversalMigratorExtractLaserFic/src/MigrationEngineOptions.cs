/*
 * Holds the settings for one extraction run as twenty-two init-only properties, one for each kind
 * of item: users, and for folders, files and file versions their notes, custom field categories,
 * participating custom field definitions, definitions, presets and values. InvokeAsync is the
 * entry point. It hands the whole options record, together with the logger and cancellation token,
 * to a new MigrationEngine and returns that engine's asynchronous stream of objects to the caller
 * unchanged.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.LaserFiche;

public record MigrationEngineOptions : TargetMigrationEngineOptionsBase
{
	/// <summary>
	/// Every setting is init-only, so it is fixed once the record is built, and a property left
	/// unset keeps its type's default value.
	/// </summary>
	public Include_User Include_User {get;init;}
	public Include_DocumentFolder Include_DocumentFolder {get;init;}
	public Include_DocumentFolderNote Include_DocumentFolderNote {get;init;}
	public Include_DocumentFolderCustomFieldCategory Include_DocumentFolderCustomFieldCategory {get;init;}
	public Include_DocumentFolderCustomFieldCategoryParticipatingCustomFieldDefinition Include_DocumentFolderCustomFieldCategoryParticipatingCustomFieldDefinition {get;init;}
	public Include_DocumentFolderCustomFieldDefinition Include_DocumentFolderCustomFieldDefinition {get;init;}
	public Include_DocumentFolderCustomFieldPreset Include_DocumentFolderCustomFieldPreset {get;init;}
	public Include_DocumentFolderCustomFieldValue Include_DocumentFolderCustomFieldValue {get;init;}
	public Include_DocumentFile Include_DocumentFile {get;init;}
	public Include_DocumentFileNote Include_DocumentFileNote {get;init;}
	public Include_DocumentFileCustomFieldCategory Include_DocumentFileCustomFieldCategory {get;init;}
	public Include_DocumentFileCustomFieldCategoryParticipatingCustomFieldDefinition Include_DocumentFileCustomFieldCategoryParticipatingCustomFieldDefinition {get;init;}
	public Include_DocumentFileCustomFieldDefinition Include_DocumentFileCustomFieldDefinition {get;init;}
	public Include_DocumentFileCustomFieldPreset Include_DocumentFileCustomFieldPreset {get;init;}
	public Include_DocumentFileCustomFieldValue Include_DocumentFileCustomFieldValue {get;init;}
	public Include_DocumentFileVersion Include_DocumentFileVersion {get;init;}
	public Include_DocumentFileVersionNote Include_DocumentFileVersionNote {get;init;}
	public Include_DocumentFileVersionCustomFieldCategory Include_DocumentFileVersionCustomFieldCategory {get;init;}
	public Include_DocumentFileVersionCustomFieldCategoryParticipatingCustomFieldDefinition Include_DocumentFileVersionCustomFieldCategoryParticipatingCustomFieldDefinition {get;init;}
	public Include_DocumentFileVersionCustomFieldDefinition Include_DocumentFileVersionCustomFieldDefinition {get;init;}
	public Include_DocumentFileVersionCustomFieldPreset Include_DocumentFileVersionCustomFieldPreset {get;init;}
	public Include_DocumentFileVersionCustomFieldValue Include_DocumentFileVersionCustomFieldValue {get;init;}
	
	public MigrationEngineOptions() : base() {}
	/// <summary>
	/// A new MigrationEngine is created on each call and is passed this record, so the engine gets
	/// every setting above through this one argument.
	/// </summary>
	public override System.Collections.Generic.IAsyncEnumerable<object>	InvokeAsync(Framework.ILogger Logger, System.Threading.CancellationToken Token) => new MigrationEngine().InvokeAsync(this, Logger, Token);
}
