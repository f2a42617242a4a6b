/*
 * Holds the settings an agent uses to build target folder paths: parsed path templates for
 * contacts, matters and documents, field-set defaults, a person name format and one trimmer per
 * path kind. The parameterless constructor keeps the property initializers, so all three template
 * arrays stay empty. The MigrationEngineOptions constructor parses either the supplied template
 * text or the built-in default. It overrides the other settings only where an option is given.
 * ContactAgent reads these values through its AgentOptions when composing a contact path.
 */
using System.Collections.Immutable;
using System.Linq;
using StringTokenFormatter.Impl;
using UniversalMigrator.Agents;

namespace UniversalMigrator.Inject.Folder.Agents;

internal record AgentOptions : DisplayRecord
{
	public AgentOptions()
	{
	}

	public AgentOptions(MigrationEngineOptions Options)
		: this()
	{
		// TryGetValue is only reached when the option object is present; a null at either step
		// falls back to the default template string before parsing.
		string Target_Path_Contact_Template_ = Options.Target_Path_Contact_Template?.TryGetValue() ?? ContactPathTemplates.Default;

		this.Target_Path_Contact_Template = FieldSet.ParsePathTemplate(Target_Path_Contact_Template_);

		string Target_Path_Matter_Template_ = Options.Target_Path_Matter_Template?.TryGetValue() ?? MatterPathTemplates.Default;

		this.Target_Path_Matter_Template = FieldSet.ParsePathTemplate(Target_Path_Matter_Template_);

		// Each entry in the document template list is parsed into its own array, giving one parsed
		// template per entry in the order supplied.
		this.Target_Path_Document_Templates =
			(Options.Target_Path_Document_Templates?.TryGetValue() ?? DocumentPathTemplates.Defaults)
				.Select(FieldSet.ParsePathTemplate)
				.ToImmutableArray();

		this.Target_Path_Contact_Defaults = Options.Target_Path_Contact_Defaults;
		this.Target_Path_Matter_Defaults = Options.Target_Path_Matter_Defaults;
		this.Target_Path_Document_Defaults = Options.Target_Path_Document_Defaults;

		// On the right-hand side the property still holds its initializer value, so a null option
		// keeps that default rather than clearing it.
		this.PersonNameFormat = Options.Format_Name_Person ?? this.PersonNameFormat;

		this.Target_Path_Contact_Trimmer = Options.Target_Path_Contact_Trimmer ?? this.Target_Path_Contact_Trimmer;
		this.Target_Path_Matter_Trimmer = Options.Target_Path_Matter_Trimmer ?? this.Target_Path_Matter_Trimmer;
		this.Target_Path_Folder_Trimmer = Options.Target_Path_Folder_Trimmer ?? this.Target_Path_Folder_Trimmer;
		this.Target_Path_Document_Trimmer = Options.Target_Path_Document_Trimmer ?? this.Target_Path_Document_Trimmer;
	}

	public ImmutableArray<InterpolatedString> Target_Path_Contact_Template { get; init; } = [ ];
	public ImmutableArray<InterpolatedString> Target_Path_Matter_Template { get; init; } = [ ];
	public ImmutableArray<ImmutableArray<InterpolatedString>> Target_Path_Document_Templates { get; init; } = [ ];

	public ContactFieldSet Target_Path_Contact_Defaults { get; init; } = ContactFieldSets.Default;

	public MatterFieldSet Target_Path_Matter_Defaults { get; init; } = MatterFieldSets.Default;

	public DocumentFieldSet Target_Path_Document_Defaults { get; init; } = DocumentFieldSets.Default;


	//
	// Formats
	//

	public PersonNameFormat PersonNameFormat { get; init; } = PersonNameFormats.LastFirstMiddle;


	//
	// Path trimmers
	//

	#region Target_Path_Contact_Trimmer Property

	public ContactPathTrimmer Target_Path_Contact_Trimmer { get; init; } = PathTrimmerTemplates.Default.Contacts;

	#endregion

	#region Target_Path_Matter_Trimmer Property

	public MatterPathTrimmer Target_Path_Matter_Trimmer { get; init; } = PathTrimmerTemplates.Default.Matters;

	#endregion

	#region Target_Path_Folder_Trimmer Property

	public FolderPathTrimmer Target_Path_Folder_Trimmer { get; init; } = PathTrimmerTemplates.Default.Folders;

	#endregion

	#region Target_Path_Document_Trimmer Property

	public DocumentPathTrimmer Target_Path_Document_Trimmer { get; init; } = PathTrimmerTemplates.Default.Documents;

	#endregion
}
