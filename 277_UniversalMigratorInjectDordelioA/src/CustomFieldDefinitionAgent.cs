/*
 * Turns each custom-field-definition packet whose parent is a contact or matter into an injection
 * result. InjectItemAsync first rejects any other parent type. It then tries to map the packet's
 * subject onto a built-in ("core") field of the parent's JSON shape. Only when that step returns
 * null does it find or create a matching custom field definition through the default API client.
 * The core step renames the subject through a per-parent column table and two set lookups before
 * it tests membership, so the order of those renames decides which spelling wins.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Text.Json;
using System.Linq;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Connectivity.Dordelio;
using P = UniversalMigrator.Storage.CustomFieldDefinitionPacket;
using PN = UniversalMigrator.Storage.CustomFieldDefinitionPacketNames;
using U = UniversalMigrator.Connectivity.Dordelio.CustomFieldDefinitionJsonParentTypes;
using J = UniversalMigrator.Connectivity.Dordelio.CustomFieldDefinitionCommand;
using JsonK = UniversalMigrator.Connectivity.Dordelio.CustomFieldDefinitionJsonFieldTypes;

namespace UniversalMigrator.Inject.Dordelio.Agents;

class CustomFieldDefinitionAgent : Agent<P, Include_CustomFieldDefinition>
{
	/// <summary>
	/// Group concurrency is AgentConcurrency.None; the Agent base class decides what that value
	/// permits.
	/// </summary>
	protected override int Maximum_Concurrent_Groups() { return AgentConcurrency.None; }

	/// <summary>
	/// Returns a result carrying only CoreField_Name when the resolved name belongs to the parent's
	/// field set, otherwise null so the caller falls through to the custom-field path. Nothing here
	/// is awaited.
	/// </summary>
	async Task<CustomFieldDefinitionResult?> InjectItemAsync_CoreField(Frame<P> Input, ConcurrentInjectorAgent9Context Context) {
		CustomFieldDefinitionResult? result = null;

		string FieldName = Input.Final.Subject_Standardized();

		// JsonBase and an empty column table remain only for parents other than contact or matter,
		// which InjectItemAsync already rejects.
		ImmutableHashSet<string> Fields = JsonFields.JsonBase;
		var Columns = Array.Empty<(ImmutableArray<string> Columns, string Name)>();

		if (Input.Final.Parent.Type == MigrationDbContextTables.ContactPacket) {
			Fields = JsonFields.ContactJson;
			// Each tuple pairs one or more packet subjects with a parent-specific name that is
			// later used as a key into Fields.
			Columns = new[] {
				(ImmutableArray.Create(PN.Birth_Date), U.Contact_BirthDate),
				(ImmutableArray.Create(PN.DriversLicense_Number), U.Contact_DriversLicenseNumber),
				(ImmutableArray.Create(PN.DriversLicense_Issuer), U.Contact_DriversLicenseIssuer),
				(ImmutableArray.Create(PN.SocialSecurityNumber), U.Contact_SocialSecurityNumber),
				(ImmutableArray.Create(PN.Gender), U.Contact_Sex),
			};
		}
		else if (Input.Final.Parent.Type == MigrationDbContextTables.MatterPacket) {
			Fields = JsonFields.MatterJson;
			Columns = new[] {
				(ImmutableArray.Create(PN.Accident_Date), U.Matter_AccidentDate),
				(ImmutableArray.Create(PN.Statute_Date), U.Matter_StatuteDate),
				(ImmutableArray.Create(PN.Trial_Date), U.Matter_TrialDate),
				(ImmutableArray.Create(PN.Court), U.Matter_CourtName),
				(StaticCustomFieldDefinitions.CourtCaseNumber.Subjects, U.Matter_CaseNumber),
			};
		}

		Context.Logger.Information("Field name is initially: \n");
		Context.Logger.Information("Finding column alternatives. \n");
		Context.Logger.Information("Field name is currently: {FieldName}\n", FieldName);
		// Flattens the table into (tuple, subject) pairs and takes the first tuple whose subject
		// equals FieldName; with no match, or an empty table, Column is null. For example, a
		// contact subject equal to PN.Gender yields U.Contact_Sex.
		string? Column = Columns
			.SelectMany(x => x.Columns, (x, y) => (x, y))
			.Where(s => FieldName.AsText().Equals(s.y))
			.Select(s => s.x)
			.AsNullable().FirstOrDefault()?.Name;

		string? Found;
		// ImmutableHashSet.TryGetValue hands back the element stored in the set, so the name takes
		// the set's own spelling. The column name is used only when it is actually in Fields.
		if (Column != null && Fields.TryGetValue(Column, out Found)) {
			Context.Logger.Information("Column found: {FieldName} -> {Found}\n", FieldName, Found);
			FieldName = Found;
		}

		// Starts from the current name, then tries an exact lookup and then a whitespace-stripped
		// one. When both match, the stripped lookup wins, so a subject like "Case Number" can
		// resolve to a stored "CaseNumber".
		string Found1 = FieldName;
		if (Fields.TryGetValue(FieldName, out string? FoundValue)) {
			Found1 = FoundValue;
		}

		string Found2;
		if (Fields.TryGetValue(FieldName.WithoutWhitespace(), out Found2)) {
			Found1 = Found2;
		}

		// Renames and logs only when one of the lookups changed the name.
		if (FieldName != Found1) {
			Context.Logger.Information("Standardized on field name we want instead of (A found when processing alternatives): {Found1} INSTEAD OF - {FieldName}", Found1, FieldName);
			FieldName = Found1;
		}

		Context.Logger.Information("Could Field Name {FieldName}, be found in Fields.\n", FieldName);
		// Final gate, using the same set comparer as the lookups; a name that never resolved
		// leaves result null.
		if (Fields.Contains(FieldName)) {
			result = new CustomFieldDefinitionResult() {
				CoreField_Name = FieldName,
			};
		}

		return result;
	}

	/// <summary>
	/// Needs ApiClients.DefaultClient; when it is null the method returns null without calling the
	/// API.
	/// </summary>
	async Task<CustomFieldDefinitionResult?> InjectItemAsync_CustomField(Frame<P> Input, ConcurrentInjectorAgent9Context Context) {
		CustomFieldDefinitionResult? result = null;

		ApiClient? Client = ApiClients.DefaultClient;
		if (Client != null) {

			string Name = Input.Final.Subject_Standardized();

			string Type;
			// Maps the parent table to the definition's resource type. The throw only matters for
			// callers that bypass InjectItemAsync's filter.
			if (Input.Final.Parent.Type == MigrationDbContextTables.ContactPacket) {
				Type = CustomFieldDefinitionJsonParentTypes.Contact;
			}
			else if (Input.Final.Parent.Type == MigrationDbContextTables.MatterPacket) {
				Type = CustomFieldDefinitionJsonParentTypes.Matter;
			}
			else {
				throw StorageAccess.InvalidEnum(Input, Input.Final.Parent.Type, x => x.Final.Parent.Type, [MigrationDbContextTables.ContactPacket, MigrationDbContextTables.MatterPacket]);
			}

			string Field;
			// Maps the packet kind onto a JSON field type, and several kinds collapse together:
			// Integer and Number both give Number, Date and DateTime both give Date, the SSN and
			// address kinds give TextLine, and phone and fax both give Phone. Table names compared
			// as kinds select picklist, contact, user and matter reference types. Any other kind
			// throws.
			if (Input.Final.Kind == CustomFieldDefinitionPacketKind.TextLine) {
				Field = CustomFieldDefinitionJsonFieldTypes.TextLine;
			}
			else if (Input.Final.Kind == CustomFieldDefinitionPacketKind.TextArea) {
				Field = CustomFieldDefinitionJsonFieldTypes.TextArea;
			}
			else if (Input.Final.Kind == CustomFieldDefinitionPacketKind.Integer) {
				Field = CustomFieldDefinitionJsonFieldTypes.Number;
			}
			else if (Input.Final.Kind == CustomFieldDefinitionPacketKind.Number) {
				Field = CustomFieldDefinitionJsonFieldTypes.Number;
			}
			else if (Input.Final.Kind == CustomFieldDefinitionPacketKind.Date) {
				Field = CustomFieldDefinitionJsonFieldTypes.Date;
			}
			else if (Input.Final.Kind == CustomFieldDefinitionPacketKind.DateTime) {
				Field = CustomFieldDefinitionJsonFieldTypes.Date;
			}
			else if (Input.Final.Kind == CustomFieldDefinitionPacketKind.CheckBox) {
				Field = CustomFieldDefinitionJsonFieldTypes.Boolean;
			}
			else if (Input.Final.Kind == CustomFieldDefinitionPacketKind.Money) {
				Field = CustomFieldDefinitionJsonFieldTypes.Money;
			}
			else if (Input.Final.Kind == CustomFieldDefinitionPacketKind.SocialSecurityNumber) {
				Field = JsonK.TextLine;
			}
			else if (Input.Final.Kind == CustomFieldDefinitionPacketKind.Recipient_Line1) {
				Field = JsonK.TextLine;
			}
			else if (Input.Final.Kind == CustomFieldDefinitionPacketKind.Recipient_Line2) {
				Field = JsonK.TextLine;
			}
			else if (Input.Final.Kind == CustomFieldDefinitionPacketKind.Address_Line1) {
				Field = JsonK.TextLine;
			}
			else if (Input.Final.Kind == CustomFieldDefinitionPacketKind.Address_Line2) {
				Field = JsonK.TextLine;
			}
			else if (Input.Final.Kind == CustomFieldDefinitionPacketKind.City) {
				Field = JsonK.TextLine;
			}
			else if (Input.Final.Kind == CustomFieldDefinitionPacketKind.State) {
				Field = JsonK.TextLine;
			}
			else if (Input.Final.Kind == CustomFieldDefinitionPacketKind.ZipCode) {
				Field = JsonK.TextLine;
			}
			else if (Input.Final.Kind == CustomFieldDefinitionPacketKind.EmailAddress) {
				Field = CustomFieldDefinitionJsonFieldTypes.Email;
			}
			else if (Input.Final.Kind == CustomFieldDefinitionPacketKind.PhoneNumber) {
				Field = CustomFieldDefinitionJsonFieldTypes.Phone;
			}
			else if (Input.Final.Kind == CustomFieldDefinitionPacketKind.FaxNumber) {
				Field = CustomFieldDefinitionJsonFieldTypes.Phone;
			}
			else if (Input.Final.Kind == CustomFieldDefinitionPacketKind.WebAddress) {
				Field = CustomFieldDefinitionJsonFieldTypes.Url;
			}
			else if (Input.Final.Kind == MigrationDbContextTables.CustomFieldPresetPacket) {
				Field = CustomFieldDefinitionJsonFieldTypes.Picklist;
			}
			else if (Input.Final.Kind == CustomFieldDefinitionPacketKind.CheckBoxList) {
				Field = CustomFieldDefinitionJsonFieldTypes.Multipicklist;
			}
			else if (Input.Final.Kind == MigrationDbContextTables.ContactPacket) {
				Field = CustomFieldDefinitionJsonFieldTypes.Contact;
			}
			else if (Input.Final.Kind == MigrationDbContextTables.UserPacket) {
				Field = CustomFieldDefinitionJsonFieldTypes.User;
			}
			else if (Input.Final.Kind == MigrationDbContextTables.MatterPacket) {
				Field = CustomFieldDefinitionJsonFieldTypes.Matter;
			}
			else {
				throw FrameExceptions.InvalidValue(Input.Final.Kind, nameof(Input.Final.Kind));
			}

			Context.Logger.Information("Building command with type: {Type} and Field: {Field} and Name {Name}\n", Type, Field, Name);
			// Loads every existing definition and reuses the first one with the same resource,
			// field type and trimmed label. A rerun therefore finds the earlier definition instead
			// of inserting a duplicate. The full list is fetched for each item.
			var Target = (await Client.CustomFieldDefinitions.ListAsync().ToListAsync().DefaultAwait()).Where(x => x.AttributeResource == Type && x.AttributeType == Field && x.AttributeLabel.TrimSafe().AsText().Equals(Name)).FirstOrDefault();
			if (Target == null) {
				Context.Logger.Information("Problem encountered where Target was null for Count\n");
				// Only reached when nothing matched; the inserted definition becomes Target.
				J Command = new J() {
					Subject = Name,
					Parent_Type = Type,
					Field_Type = Field,
				};
				Target = await Client.CustomFieldDefinitions.InsertAsync(Command).DefaultAwait();
			}

			// A null from the insert leaves result null.
			if (Target != null) {
				result = new CustomFieldDefinitionResult() {
					CustomField_Id = Target.CustomAttributeId,
				};
			}
		}

		return result;
	}

	protected override async Task<object?> InjectItemAsync(Frame<P> Input, ConcurrentInjectorAgent9Context Context) {
		object? result = null;

		// Only contact and matter parents are handled; any other type throws
		// NotImplementedException naming the allowed ones.
		HashSet<string> AllowedTypes = new() { MigrationDbContextTables.ContactPacket, MigrationDbContextTables.MatterPacket };

		if (!AllowedTypes.Contains(Input.Final.Parent.Type)) {
			throw new NotImplementedException("Case is unimplemented - CustomFieldDefinitionAgent - Only legal types are: " + AllowedTypes.JoinSpace(1));
		}

		// The core-field lookup runs first, and the custom-field path runs only if it returned
		// null. A result therefore holds either CoreField_Name or CustomField_Id, never both.
		result ??= await InjectItemAsync_CoreField(Input, Context).DefaultAwait();

		result ??= await InjectItemAsync_CustomField(Input, Context).DefaultAwait();

		return result;
	}
}
