/*
 * Holds the settings for a folder migration and hands them to the engine that runs it. Every
 * setting is an init-only property over a readonly field, so an instance is fixed once it is
 * built, and a `with` expression yields a changed copy. The field sets and path trimmers start
 * from shared default instances. Every other setting keeps its type's default value unless an
 * object initializer sets it. InvokeAsync passes the whole record, along with the caller's logger
 * and cancellation token, to a newly created MigrationEngine and returns that engine's
 * asynchronous result stream.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using Framework;
using UniversalMigrator.Agents;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Inject.Folder;

[ DynamicallyIncludes<Include_Contact> ]
public record MigrationEngineOptions() : InjectorEngineOptionsBase
{
	/// <summary>
	/// <inheritdoc cref="Data_Insert"/>
	/// </summary>
	public Data_Insert Data_Insert
	{
		get => dataInsert;
		// Because the setter is init-only, this value can only be set in an object initializer or
		// a `with` expression, never after construction.
		init => dataInsert = value;
	}
	/// <summary>
	/// <inheritdoc cref="Data_Update"/>
	/// </summary>
	public Data_Update Data_Update
	{
		get => dataUpdate;
		init => dataUpdate = value;
	}

	/// <summary>
	/// <inheritdoc cref="Target_Path_Contact_Template"/>
	/// </summary>
	public Target_Path_Contact_Template
		Target_Path_Contact_Template
	{
		get => targetPathContactTemplate;
		init => targetPathContactTemplate = value;
	}

	/// <summary>
	/// <inheritdoc cref="Target_Path_Matter_Template"/>
	/// </summary>
	public Target_Path_Matter_Template
		Target_Path_Matter_Template
	{
		get => targetPathMatterTemplate;
		init => targetPathMatterTemplate = value;
	}

	/// <summary>
	/// <inheritdoc cref="Target_Path_Document_Templates"/>
	/// </summary>
	public Target_Path_Document_Templates
		Target_Path_Document_Templates
	{
		get => targetPathDocumentTemplates;
		init => targetPathDocumentTemplates = value;
	}

	/// <summary>
	/// <inheritdoc cref="Include_Contact"/>
	/// </summary>
	public Include_Contact Include_Contact
	{
		get => includeContact;
		init => includeContact = value;
	}

	/// <summary>
	/// <inheritdoc cref="Include_Matter"/>
	/// </summary>
	public Include_Matter Include_Matter
	{
		get => includeMatter;
		init => includeMatter = value;
	}

	/// <summary>
	/// <inheritdoc cref="Include_DocumentFile"/>
	/// </summary>
	public Include_DocumentFile
		Include_DocumentFile
	{
		get => includeDocumentFile;
		init => includeDocumentFile = value;
	}

	/// <summary>
	/// <inheritdoc cref="Include_DocumentFileVersion"/>
	/// </summary>
	public Include_DocumentFileVersion
		Include_DocumentFileVersion
	{
		get => includeDocumentFileVersion;
		init => includeDocumentFileVersion = value;
	}

	/// <summary>
	/// <inheritdoc cref="Include_DocumentContent_HumanPath"/>
	/// </summary>
	public Include_DocumentContent_HumanPath
		Include_DocumentContent_HumanPath
	{
		get => includeDocumentContentHumanPath;
		init => includeDocumentContentHumanPath = value;
	}

	/// <summary>
	/// <inheritdoc cref="Include_DocumentFolder"/>
	/// </summary>
	public Include_DocumentFolder
		Include_DocumentFolder
	{
		get => includeDocumentFolder;
		init => includeDocumentFolder = value;
	}

	/// <summary>
	/// <inheritdoc cref="Include_DocumentFileVersion_Symlink"/>
	/// </summary>
	public Include_DocumentFileVersion_Symlink
		Include_DocumentFileVersion_Symlink
	{
		get => includeDocumentFileVersionSymlink;
		init => includeDocumentFileVersionSymlink = value;
	}

	/// <summary>
	/// No field initializer backs this setting, so unless an initializer sets it, it holds
	/// default(PersonNameFormat).
	/// </summary>
	public PersonNameFormat Format_Name_Person
	{
		get => formatNamePerson;
		init => formatNamePerson = value;
	}

	/// <summary>
	/// <inheritdoc cref="Target_Path_Contact_Defaults"/>
	/// </summary>
	public ContactFieldSet
		Target_Path_Contact_Defaults
	{
		get => targetPathContactDefaults;
		init => targetPathContactDefaults = value;
	}

	/// <summary>
	/// <inheritdoc cref="Target_Path_Matter_Defaults"/>
	/// </summary>
	public MatterFieldSet
		Target_Path_Matter_Defaults
	{
		get => targetPathMatterDefaults;
		init => targetPathMatterDefaults = value;
	}

	/// <summary>
	/// <inheritdoc cref="Target_Path_Document_Defaults"/>
	/// </summary>
	public DocumentFieldSet
		Target_Path_Document_Defaults
	{
		get => targetPathDocumentDefaults;
		init => targetPathDocumentDefaults = value;
	}

	/// <summary>
	/// <inheritdoc cref="Target_Path_Contact_Trimmer"/>
	/// </summary>
	public ContactPathTrimmer
		Target_Path_Contact_Trimmer
	{
		get => targetPathContactTrimmer;
		init => targetPathContactTrimmer = value;
	}

	/// <summary>
	/// <inheritdoc cref="Target_Path_Matter_Trimmer"/>
	/// </summary>
	public MatterPathTrimmer
		Target_Path_Matter_Trimmer
	{
		get => targetPathMatterTrimmer;
		init => targetPathMatterTrimmer = value;
	}

	/// <summary>
	/// <inheritdoc cref="Target_Path_Folder_Trimmer"/>
	/// </summary>
	public FolderPathTrimmer
		Target_Path_Folder_Trimmer
	{
		get => targetPathFolderTrimmer;
		init => targetPathFolderTrimmer = value;
	}

	/// <summary>
	/// <inheritdoc cref="Target_Path_Document_Trimmer"/>
	/// </summary>
	public DocumentPathTrimmer
		Target_Path_Document_Trimmer
	{
		get => targetPathDocumentTrimmer;
		init => targetPathDocumentTrimmer = value;
	}

	#region Defaults

	/// <summary>
	/// Field initializers run before an object initializer's init accessors. A caller who leaves a
	/// property out therefore keeps the shared default, and a caller who sets it replaces the
	/// default for that instance only.
	/// </summary>
	private readonly ContactFieldSet
		targetPathContactDefaults = ContactFieldSets.Default;

	private readonly MatterFieldSet
		targetPathMatterDefaults = MatterFieldSets.Default;

	private readonly DocumentFieldSet
		targetPathDocumentDefaults = DocumentFieldSets.Default;

	/// <summary>
	/// Each of the four trimmers comes from its own member of PathTrimmerTemplates.Default, one
	/// each for contacts, matters, folders and documents. A FolderPathTrimmerBase limits single
	/// folder names through MaxFolderLength. The document trimmer is a FilePathTrimmerBase and
	/// limits the file name through MaxLength.
	/// </summary>
	private readonly ContactPathTrimmer
		targetPathContactTrimmer = PathTrimmerTemplates.Default.Contacts;

	private readonly MatterPathTrimmer
		targetPathMatterTrimmer = PathTrimmerTemplates.Default.Matters;

	private readonly FolderPathTrimmer
		targetPathFolderTrimmer = PathTrimmerTemplates.Default.Folders;

	private readonly DocumentPathTrimmer
		targetPathDocumentTrimmer = PathTrimmerTemplates.Default.Documents;

	#endregion

	/// <summary>
	/// Nothing initializes these fields, so a reference type stays null and a value type stays zero
	/// until its init accessor is used. Code that reads these settings must cope with that.
	/// </summary>
	private readonly Data_Insert dataInsert;
	private readonly Data_Update dataUpdate;
	private readonly Target_Path_Contact_Template targetPathContactTemplate;
	private readonly Target_Path_Matter_Template targetPathMatterTemplate;
	private readonly Target_Path_Document_Templates targetPathDocumentTemplates;
	private readonly Include_Contact includeContact;
	private readonly Include_Matter includeMatter;
	private readonly Include_DocumentFile includeDocumentFile;
	private readonly Include_DocumentFileVersion includeDocumentFileVersion;
	private readonly Include_DocumentContent_HumanPath includeDocumentContentHumanPath;
	private readonly Include_DocumentFolder includeDocumentFolder;
	private readonly Include_DocumentFileVersion_Symlink includeDocumentFileVersionSymlink;
	private readonly PersonNameFormat formatNamePerson;

	/// <summary>
	/// A new MigrationEngine is built on each call, so no engine instance is shared between runs.
	/// Passing `this` gives the engine every setting above in one object, and the token is
	/// forwarded unchanged, so cancelling it reaches the engine directly.
	/// </summary>
	public override IAsyncEnumerable<object>
		InvokeAsync(ILogger Logger, CancellationToken Token)
		=> new MigrationEngine()
			.InvokeAsync(this, Logger, Token);
}
