/*
 * Holds every setting for one extraction run as an immutable record, and starts that run. The
 * settings cover column-header selections, per-entity include flags with their source and CSV
 * configuration, seven numbered custom-value and custom-definition slots, and flags for missing
 * entities. All of them are init-only, so an instance is configured with an object initializer or
 * a with expression and not changed afterwards. InvokeAsync hands the whole instance to a new
 * MigrationEngine and returns that engine's asynchronous sequence unchanged. ToString and
 * PrintMembers render the base record's members and then every property here as a single line of
 * text.
 */
using System.Text;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Worldox.Agents;
using UniversalMigrator.Engine;
using Framework;
using System.Collections.Generic;
using System.Threading;

namespace UniversalMigrator.Extract.Worldox;

/// <summary>
/// The attribute is applied with Include_User as its type argument. Because this is a record with
/// init-only properties, a variant with a few settings changed is made with a with expression,
/// which leaves the source instance as it was.
/// </summary>
[DynamicallyIncludes<Include_User>]
public record MigrationEngineOptions : ExtractorEngineOptionsBase
{
	/// <summary>
	/// The thirteen Return_*_ColumnHeaders properties hold one header selection per output entity:
	/// contact, matter, document file, the two document categories, user and the seven
	/// custom-definition picklists. PrintMembers writes them in this same order.
	/// </summary>
	public Return_Contact_ColumnHeaders Return_Contact_ColumnHeaders { get; init; }
	public Return_Matter_ColumnHeaders Return_Matter_ColumnHeaders { get; init; }
	public Return_DocumentFile_ColumnHeaders Return_DocumentFile_ColumnHeaders { get; init; }
	public Return_DocumentCategory1_ColumnHeaders Return_DocumentCategory1_ColumnHeaders { get; init; }
	public Return_DocumentCategory2_ColumnHeaders Return_DocumentCategory2_ColumnHeaders { get; init; }
	public Return_User_ColumnHeaders Return_User_ColumnHeaders { get; init; }
	public Return_CustomDefinitionPicklist1_ColumnHeaders Return_CustomDefinitionPicklist1_ColumnHeaders { get; init; }
	public Return_CustomDefinitionPicklist2_ColumnHeaders Return_CustomDefinitionPicklist2_ColumnHeaders { get; init; }
	public Return_CustomDefinitionPicklist3_ColumnHeaders Return_CustomDefinitionPicklist3_ColumnHeaders { get; init; }
	public Return_CustomDefinitionPicklist4_ColumnHeaders Return_CustomDefinitionPicklist4_ColumnHeaders { get; init; }
	public Return_CustomDefinitionPicklist5_ColumnHeaders Return_CustomDefinitionPicklist5_ColumnHeaders { get; init; }
	public Return_CustomDefinitionPicklist6_ColumnHeaders Return_CustomDefinitionPicklist6_ColumnHeaders { get; init; }
	public Return_CustomDefinitionPicklist7_ColumnHeaders Return_CustomDefinitionPicklist7_ColumnHeaders { get; init; }
	/// <summary>
	/// Each main entity follows the same pattern of an on/off flag, a source selector and a CSV
	/// configuration object. The source and config keep whatever value they were given even when
	/// the flag is false, so they still appear in ToString output.
	/// </summary>
	public bool Include_Contact { get; init; }
	public Include_Contact_Source Include_Contact_Source { get; init; }
	public ContactCsvConfiguration Include_Contact_Config { get; init; }
	public bool Include_Matter { get; init; }
	public Include_Matter_Source Include_Matter_Source { get; init; }
	public MatterCsvConfiguration Include_Matter_Config { get; init; }
	
	/// <summary>
	/// Unlike the neighbouring entities, the version-note switch has no source or configuration
	/// property of its own.
	/// </summary>
	public bool Include_DocumentFileVersionNote { get; init; }
	
	public bool Include_DocumentFile { get; init; }
	public Include_DocumentFile_Source Include_DocumentFile_Source { get; init; }
	public DocumentFileCsvConfiguration Include_DocumentFile_Config { get; init; }
	/// <summary>
	/// This extra switch exists for the document-file entity only; no other entity has a matching
	/// Projects_Convert flag.
	/// </summary>
	public bool Include_DocumentFile_Projects_Convert { get; init; }
	
	/// <summary>
	/// One flag covers both document categories, while category 1 and category 2 each keep their
	/// own source and CSV configuration, so the two can be set up differently under a single
	/// switch.
	/// </summary>
	public bool Include_DocumentCategory { get; init; }
	public Include_DocumentCategory1_Source Include_DocumentCategory1_Source { get; init; }
	public DocumentCategory1CsvConfiguration Include_DocumentCategory1_Config { get; init; }
	public Include_DocumentCategory2_Source Include_DocumentCategory2_Source { get; init; }
	public DocumentCategory2CsvConfiguration Include_DocumentCategory2_Config { get; init; }
	/// <summary>
	/// This property shares its name with the type argument of the attribute on the record, but
	/// here it is an ordinary bool like the other include flags.
	/// </summary>
	public bool Include_User { get; init; }
	public Include_User_Source Include_User_Source { get; init; }
	public UserCsvConfiguration Include_User_Config { get; init; }
	
	/// <summary>
	/// The custom properties form seven slots matched by their digit. Slot 3, for example, is
	/// Include_CustomValue3, Include_CustomDefinition3, Include_CustomDefinition3_Name,
	/// Include_CustomDefinition3_PicklistSource, Include_CustomDefinition_PicklistConfig3 and
	/// Include_MissingCustomDefinitionPicklist3Options.
	/// </summary>
	public bool Include_CustomValue1 { get; init; }
	public bool Include_CustomValue2 { get; init; }
	public bool Include_CustomValue3 { get; init; }
	public bool Include_CustomValue4 { get; init; }
	public bool Include_CustomValue5 { get; init; }
	public bool Include_CustomValue6 { get; init; }
	public bool Include_CustomValue7 { get; init; }
	public bool Include_CustomDefinition1 { get; init; }
	public bool Include_CustomDefinition2 { get; init; }
	public bool Include_CustomDefinition3 { get; init; }
	public bool Include_CustomDefinition4 { get; init; }
	public bool Include_CustomDefinition5 { get; init; }
	public bool Include_CustomDefinition6 { get; init; }
	public bool Include_CustomDefinition7 { get; init; }
	/// <summary>
	/// The names start as null even though the type is a non-nullable string. The null-forgiving
	/// initializer only silences the nullable warning, so any name a caller never sets stays null
	/// at run time.
	/// </summary>
	public string Include_CustomDefinition1_Name { get; init; } = null!;
	public string Include_CustomDefinition2_Name { get; init; } = null!;
	public string Include_CustomDefinition3_Name { get; init; } = null!;
	public string Include_CustomDefinition4_Name { get; init; } = null!;
	public string Include_CustomDefinition5_Name { get; init; } = null!;
	public string Include_CustomDefinition6_Name { get; init; } = null!;
	public string Include_CustomDefinition7_Name { get; init; } = null!;
	/// <summary>
	/// Each picklist source has its own numbered type, so a slot's source cannot be assigned to a
	/// different slot's property.
	/// </summary>
	public Include_CustomDefinition1_PicklistSource Include_CustomDefinition1_PicklistSource { get; init; }
	public Include_CustomDefinition2_PicklistSource Include_CustomDefinition2_PicklistSource { get; init; }
	public Include_CustomDefinition3_PicklistSource Include_CustomDefinition3_PicklistSource { get; init; }
	public Include_CustomDefinition4_PicklistSource Include_CustomDefinition4_PicklistSource { get; init; }
	public Include_CustomDefinition5_PicklistSource Include_CustomDefinition5_PicklistSource { get; init; }
	public Include_CustomDefinition6_PicklistSource Include_CustomDefinition6_PicklistSource { get; init; }
	public Include_CustomDefinition7_PicklistSource Include_CustomDefinition7_PicklistSource { get; init; }
	/// <summary>
	/// All seven picklist configurations share one type, unlike the entity configurations above,
	/// which each have a type of their own.
	/// </summary>
	public CustomFieldDefinitionPicklistCsvConfiguration Include_CustomDefinition_PicklistConfig1 { get; init; }
	public CustomFieldDefinitionPicklistCsvConfiguration Include_CustomDefinition_PicklistConfig2 { get; init; }
	public CustomFieldDefinitionPicklistCsvConfiguration Include_CustomDefinition_PicklistConfig3 { get; init; }
	public CustomFieldDefinitionPicklistCsvConfiguration Include_CustomDefinition_PicklistConfig4 { get; init; }
	public CustomFieldDefinitionPicklistCsvConfiguration Include_CustomDefinition_PicklistConfig5 { get; init; }
	public CustomFieldDefinitionPicklistCsvConfiguration Include_CustomDefinition_PicklistConfig6 { get; init; }
	public CustomFieldDefinitionPicklistCsvConfiguration Include_CustomDefinition_PicklistConfig7 { get; init; }
	
	/// <summary>
	/// The missing-entity switches are plain bools with no source or configuration attached.
	/// </summary>
	public bool Include_MissingContact { get; init; }
	public bool Include_MissingMatter { get; init; }
	
	public bool Include_MissingDocumentCategory { get; init; }

	public bool Include_MissingUser { get; init; }

	/// <summary>
	/// There is one missing-options switch per picklist slot, numbered to match the
	/// custom-definition slots above.
	/// </summary>
	public bool Include_MissingCustomDefinitionPicklist1Options { get; init; }
	public bool Include_MissingCustomDefinitionPicklist2Options { get; init; }
	public bool Include_MissingCustomDefinitionPicklist3Options { get; init; }
	public bool Include_MissingCustomDefinitionPicklist4Options { get; init; }
	public bool Include_MissingCustomDefinitionPicklist5Options { get; init; }
	public bool Include_MissingCustomDefinitionPicklist6Options { get; init; }
	public bool Include_MissingCustomDefinitionPicklist7Options { get; init; }

	/// <summary>
	/// The constructor is empty, so every property stays at its default (false, null or the type's
	/// default value) until an initializer sets it.
	/// </summary>
	public MigrationEngineOptions()
	{
	}


	/// <summary>
	/// Starts the run. A fresh MigrationEngine is created on each call, so two calls on the same
	/// options never share an engine instance. The engine receives this whole record together with
	/// the caller's logger and token.
	/// </summary>
	public override IAsyncEnumerable<object> InvokeAsync(ILogger Logger, CancellationToken Token)
	{
		var Engine = new MigrationEngine();
		// The engine's sequence is returned as it is, with no wrapping or buffering here. Any
		// handling of cancellation is left to the engine through the token passed along.
		return Engine.InvokeAsync(this, Logger, Token);
	}

	/// <summary>
	/// Builds the type name, then " { ", then the members, then "}". An example result is
	/// "MigrationEngineOptions { …, Include_MissingCustomDefinitionPicklist7Options = False }".
	/// </summary>
	public override string ToString()
	{
		StringBuilder stringBuilder = new StringBuilder();
		// The type name is a literal string, so renaming the record does not change the text this
		// method produces.
		stringBuilder.Append("MigrationEngineOptions");
		stringBuilder.Append(" { ");
		// The space before the closing brace is added only when PrintMembers reports that it wrote
		// something. The override below always returns true, so the space is always present.
		if (this.PrintMembers(stringBuilder))
		{
			stringBuilder.Append(' ');
		}

		stringBuilder.Append('}');
		return stringBuilder.ToString();
	}

	/// <summary>
	/// Writes each property as "Name = value", separated by ", ", in declaration order and after
	/// the base record's members. A property added to the record needs a matching pair of Append
	/// calls here, or it will be missing from the ToString output.
	/// </summary>
	protected override bool PrintMembers(StringBuilder builder)
	{
		// Base members come first. The separator is appended only when the base reports it wrote
		// something, so an empty base does not produce a leading comma.
		if (base.PrintMembers(builder))
		{
			builder.Append(", ");
		}

		builder.Append("Return_Contact_ColumnHeaders = ");
		// The cast selects StringBuilder.Append(object), which writes the value's ToString text,
		// or nothing at all when the value is null.
		builder.Append((object)this.Return_Contact_ColumnHeaders);
		builder.Append(", ");
		builder.Append("Return_Matter_ColumnHeaders = ");
		builder.Append((object)this.Return_Matter_ColumnHeaders);
		builder.Append(", ");
		builder.Append("Return_DocumentFile_ColumnHeaders = ");
		builder.Append((object)this.Return_DocumentFile_ColumnHeaders);
		builder.Append(", ");
		builder.Append("Return_DocumentCategory1_ColumnHeaders = ");
		builder.Append((object)this.Return_DocumentCategory1_ColumnHeaders);
		builder.Append(", ");
		builder.Append("Return_DocumentCategory2_ColumnHeaders = ");
		builder.Append((object)this.Return_DocumentCategory2_ColumnHeaders);
		builder.Append(", ");
		builder.Append("Return_User_ColumnHeaders = ");
		builder.Append((object)this.Return_User_ColumnHeaders);
		builder.Append(", ");
		builder.Append("Return_CustomDefinitionPicklist1_ColumnHeaders = ");
		builder.Append((object)this.Return_CustomDefinitionPicklist1_ColumnHeaders);
		builder.Append(", ");
		builder.Append("Return_CustomDefinitionPicklist2_ColumnHeaders = ");
		builder.Append((object)this.Return_CustomDefinitionPicklist2_ColumnHeaders);
		builder.Append(", ");
		builder.Append("Return_CustomDefinitionPicklist3_ColumnHeaders = ");
		builder.Append((object)this.Return_CustomDefinitionPicklist3_ColumnHeaders);
		builder.Append(", ");
		builder.Append("Return_CustomDefinitionPicklist4_ColumnHeaders = ");
		builder.Append((object)this.Return_CustomDefinitionPicklist4_ColumnHeaders);
		builder.Append(", ");
		builder.Append("Return_CustomDefinitionPicklist5_ColumnHeaders = ");
		builder.Append((object)this.Return_CustomDefinitionPicklist5_ColumnHeaders);
		builder.Append(", ");
		builder.Append("Return_CustomDefinitionPicklist6_ColumnHeaders = ");
		builder.Append((object)this.Return_CustomDefinitionPicklist6_ColumnHeaders);
		builder.Append(", ");
		builder.Append("Return_CustomDefinitionPicklist7_ColumnHeaders = ");
		builder.Append((object)this.Return_CustomDefinitionPicklist7_ColumnHeaders);
		builder.Append(", ");
		builder.Append("Include_Contact = ");
		// bool.ToString writes True or False, so a disabled contact setting appears as
		// "Include_Contact = False".
		builder.Append(Include_Contact.ToString());
		builder.Append(", ");
		builder.Append("Include_Contact_Source = ");
		builder.Append((object)this.Include_Contact_Source);
		builder.Append(", ");
		builder.Append("Include_Contact_Config = ");
		// Configuration objects are printed through their own ToString, so how much detail appears
		// here depends on each configuration type.
		builder.Append((object)(this.Include_Contact_Config));
		builder.Append(", ");
		builder.Append("Include_Matter = ");
		builder.Append(Include_Matter.ToString());
		builder.Append(", ");
		builder.Append("Include_Matter_Source = ");
		builder.Append((object)this.Include_Matter_Source);
		builder.Append(", ");
		builder.Append("Include_Matter_Config = ");
		builder.Append((object)(this.Include_Matter_Config));
		builder.Append(", ");
		builder.Append("Include_DocumentFileVersionNote = ");
		builder.Append(Include_DocumentFileVersionNote.ToString());
		builder.Append(", ");
		builder.Append("Include_DocumentFile = ");
		builder.Append(Include_DocumentFile.ToString());
		builder.Append(", ");
		builder.Append("Include_DocumentFile_Source = ");
		builder.Append((object)this.Include_DocumentFile_Source);
		builder.Append(", ");
		builder.Append("Include_DocumentFile_Config = ");
		builder.Append((object)(this.Include_DocumentFile_Config));
		builder.Append(", ");
		builder.Append("Include_DocumentFile_Projects_Convert = ");
		builder.Append(Include_DocumentFile_Projects_Convert.ToString());
		builder.Append(", ");
		builder.Append("Include_DocumentCategory = ");
		builder.Append(Include_DocumentCategory.ToString());
		builder.Append(", ");
		builder.Append("Include_DocumentCategory1_Source = ");
		builder.Append((object)this.Include_DocumentCategory1_Source);
		builder.Append(", ");
		builder.Append("Include_DocumentCategory1_Config = ");
		builder.Append((object)(this.Include_DocumentCategory1_Config));
		builder.Append(", ");
		builder.Append("Include_DocumentCategory2_Source = ");
		builder.Append((object)this.Include_DocumentCategory2_Source);
		builder.Append(", ");
		builder.Append("Include_DocumentCategory2_Config = ");
		builder.Append((object)(this.Include_DocumentCategory2_Config));
		builder.Append(", ");
		builder.Append("Include_User = ");
		builder.Append(Include_User.ToString());
		builder.Append(", ");
		builder.Append("Include_User_Source = ");
		builder.Append((object)this.Include_User_Source);
		builder.Append(", ");
		builder.Append("Include_User_Config = ");
		builder.Append((object)(this.Include_User_Config));
		builder.Append(", ");
		builder.Append("Include_CustomValue1 = ");
		builder.Append(Include_CustomValue1.ToString());
		builder.Append(", ");
		builder.Append("Include_CustomValue2 = ");
		builder.Append(Include_CustomValue2.ToString());
		builder.Append(", ");
		builder.Append("Include_CustomValue3 = ");
		builder.Append(Include_CustomValue3.ToString());
		builder.Append(", ");
		builder.Append("Include_CustomValue4 = ");
		builder.Append(Include_CustomValue4.ToString());
		builder.Append(", ");
		builder.Append("Include_CustomValue5 = ");
		builder.Append(Include_CustomValue5.ToString());
		builder.Append(", ");
		builder.Append("Include_CustomValue6 = ");
		builder.Append(Include_CustomValue6.ToString());
		builder.Append(", ");
		builder.Append("Include_CustomValue7 = ");
		builder.Append(Include_CustomValue7.ToString());
		builder.Append(", ");
		builder.Append("Include_CustomDefinition1 = ");
		builder.Append(Include_CustomDefinition1.ToString());
		builder.Append(", ");
		builder.Append("Include_CustomDefinition2 = ");
		builder.Append(Include_CustomDefinition2.ToString());
		builder.Append(", ");
		builder.Append("Include_CustomDefinition3 = ");
		builder.Append(Include_CustomDefinition3.ToString());
		builder.Append(", ");
		builder.Append("Include_CustomDefinition4 = ");
		builder.Append(Include_CustomDefinition4.ToString());
		builder.Append(", ");
		builder.Append("Include_CustomDefinition5 = ");
		builder.Append(Include_CustomDefinition5.ToString());
		builder.Append(", ");
		builder.Append("Include_CustomDefinition6 = ");
		builder.Append(Include_CustomDefinition6.ToString());
		builder.Append(", ");
		builder.Append("Include_CustomDefinition7 = ");
		builder.Append(Include_CustomDefinition7.ToString());
		builder.Append(", ");
		builder.Append("Include_CustomDefinition1_Name = ");
		// A name left at its null initial value appends nothing, which gives text such as
		// "Include_CustomDefinition1_Name = , " in the output.
		builder.Append((object)(Include_CustomDefinition1_Name));
		builder.Append(", ");
		builder.Append("Include_CustomDefinition2_Name = ");
		builder.Append((object)(Include_CustomDefinition2_Name));
		builder.Append(", ");
		builder.Append("Include_CustomDefinition3_Name = ");
		builder.Append((object)(Include_CustomDefinition3_Name));
		builder.Append(", ");
		builder.Append("Include_CustomDefinition4_Name = ");
		builder.Append((object)(Include_CustomDefinition4_Name));
		builder.Append(", ");
		builder.Append("Include_CustomDefinition5_Name = ");
		builder.Append((object)(Include_CustomDefinition5_Name));
		builder.Append(", ");
		builder.Append("Include_CustomDefinition6_Name = ");
		builder.Append((object)(Include_CustomDefinition6_Name));
		builder.Append(", ");
		builder.Append("Include_CustomDefinition7_Name = ");
		builder.Append((object)(Include_CustomDefinition7_Name));
		builder.Append(", ");
		builder.Append("Include_CustomDefinition1_PicklistSource = ");
		// Picklist sources go through the same object overload, so each one appears as its own
		// ToString text.
		builder.Append((object)this.Include_CustomDefinition1_PicklistSource);
		builder.Append(", ");
		builder.Append("Include_CustomDefinition2_PicklistSource = ");
		builder.Append((object)this.Include_CustomDefinition2_PicklistSource);
		builder.Append(", ");
		builder.Append("Include_CustomDefinition3_PicklistSource = ");
		builder.Append((object)this.Include_CustomDefinition3_PicklistSource);
		builder.Append(", ");
		builder.Append("Include_CustomDefinition4_PicklistSource = ");
		builder.Append((object)this.Include_CustomDefinition4_PicklistSource);
		builder.Append(", ");
		builder.Append("Include_CustomDefinition5_PicklistSource = ");
		builder.Append((object)this.Include_CustomDefinition5_PicklistSource);
		builder.Append(", ");
		builder.Append("Include_CustomDefinition6_PicklistSource = ");
		builder.Append((object)this.Include_CustomDefinition6_PicklistSource);
		builder.Append(", ");
		builder.Append("Include_CustomDefinition7_PicklistSource = ");
		builder.Append((object)this.Include_CustomDefinition7_PicklistSource);
		builder.Append(", ");
		builder.Append("Include_CustomDefinition_PicklistConfig1 = ");
		// The seven picklist configurations share one type, so they all print in the same format
		// and are told apart only by the numbered label written before each one.
		builder.Append((object)(Include_CustomDefinition_PicklistConfig1));
		builder.Append(", ");
		builder.Append("Include_CustomDefinition_PicklistConfig2 = ");
		builder.Append((object)(Include_CustomDefinition_PicklistConfig2));
		builder.Append(", ");
		builder.Append("Include_CustomDefinition_PicklistConfig3 = ");
		builder.Append((object)(Include_CustomDefinition_PicklistConfig3));
		builder.Append(", ");
		builder.Append("Include_CustomDefinition_PicklistConfig4 = ");
		builder.Append((object)(Include_CustomDefinition_PicklistConfig4));
		builder.Append(", ");
		builder.Append("Include_CustomDefinition_PicklistConfig5 = ");
		builder.Append((object)(Include_CustomDefinition_PicklistConfig5));
		builder.Append(", ");
		builder.Append("Include_CustomDefinition_PicklistConfig6 = ");
		builder.Append((object)(Include_CustomDefinition_PicklistConfig6));
		builder.Append(", ");
		builder.Append("Include_CustomDefinition_PicklistConfig7 = ");
		builder.Append((object)(Include_CustomDefinition_PicklistConfig7));
		builder.Append(", ");
		// The missing-entity flags are written in declaration order, contact and matter before
		// document category and user, and then the seven picklist option flags.
		builder.Append("Include_MissingContact = ");
		builder.Append(Include_MissingContact.ToString());
		builder.Append(", ");
		builder.Append("Include_MissingMatter = ");
		builder.Append(Include_MissingMatter.ToString());
		builder.Append(", ");
		builder.Append("Include_MissingDocumentCategory = ");
		builder.Append(Include_MissingDocumentCategory.ToString());
		builder.Append(", ");
		builder.Append("Include_MissingUser = ");
		builder.Append(Include_MissingUser.ToString());
		builder.Append(", ");
		builder.Append("Include_MissingCustomDefinitionPicklist1Options = ");
		builder.Append(Include_MissingCustomDefinitionPicklist1Options.ToString());
		builder.Append(", ");
		builder.Append("Include_MissingCustomDefinitionPicklist2Options = ");
		builder.Append(Include_MissingCustomDefinitionPicklist2Options.ToString());
		builder.Append(", ");
		builder.Append("Include_MissingCustomDefinitionPicklist3Options = ");
		builder.Append(Include_MissingCustomDefinitionPicklist3Options.ToString());
		builder.Append(", ");
		builder.Append("Include_MissingCustomDefinitionPicklist4Options = ");
		builder.Append(Include_MissingCustomDefinitionPicklist4Options.ToString());
		builder.Append(", ");
		builder.Append("Include_MissingCustomDefinitionPicklist5Options = ");
		builder.Append(Include_MissingCustomDefinitionPicklist5Options.ToString());
		builder.Append(", ");
		builder.Append("Include_MissingCustomDefinitionPicklist6Options = ");
		builder.Append(Include_MissingCustomDefinitionPicklist6Options.ToString());
		builder.Append(", ");
		builder.Append("Include_MissingCustomDefinitionPicklist7Options = ");
		builder.Append(Include_MissingCustomDefinitionPicklist7Options.ToString());
		// No separator follows the last member, so the text ends with its value and ToString adds
		// the space and closing brace. Returning true tells the caller that at least one member
		// was written.
		return true;
	}
}
