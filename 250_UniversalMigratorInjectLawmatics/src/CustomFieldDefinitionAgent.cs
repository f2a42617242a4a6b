/*
 * Creates custom field definitions in the Lawmatics API from custom field definition packets, one
 * definition for each API record type that the packet's parent maps to. The filter keeps only
 * packets whose parent type is one of the three required includes. InjectItemAsync then maps the
 * packet kind to an API field type and an optional lookup type. For each record type it either
 * records a built-in contact core field, reuses a matching existing definition or upserts a new
 * one. User results supply the metadata attached to each command.
 */
using System.Collections.Immutable;
using System.Text.Json;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Lawmatics;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;
namespace UniversalMigrator.Inject.Lawmatics.Agents;

internal class CustomFieldDefinitionAgent
	: Agent
	<CustomFieldDefinitionPacket,
		Include_Any,
		CustomFieldDefinitionResult>
{
	/// <summary>
	/// These three includes are used only as the allowed parent types in the filter below.
	/// </summary>
	public required Include_ContactCustomFieldDefinition
		Include_ContactCustomFieldDefinition
	{ protected get; init; }

	public required Include_MatterCustomFieldDefinition
		Include_MatterCustomFieldDefinition
	{ protected get; init; }

	public required Include_PracticeAreaCustomFieldDefinition
		Include_PracticeAreaCustomFieldDefinition
	{ protected get; init; }

	/// <summary>
	/// Passed to WithMeta for every command built in InjectItemAsync.
	/// </summary>
	public required Map_Id_To_Result<UserPacket, string> UserResults
	{ protected get; init; }

	protected override int Maximum_Concurrent_Groups()
		=> AgentConcurrency.None;

	/// <summary>
	/// Narrows the base query to frames whose parent type is contact, matter or practice area,
	/// matching the three cases the parent switch accepts without throwing.
	/// </summary>
	protected override IQueryable<Frame<CustomFieldDefinitionPacket>>
		ActionPlanBuilder_ApplyFilter
		(IQueryable<Frame<CustomFieldDefinitionPacket>> DbSet)
		=> base.ActionPlanBuilder_ApplyFilter(DbSet)
			.WhereParentTypeIn
			([Include_ContactCustomFieldDefinition,
				Include_MatterCustomFieldDefinition,
				Include_PracticeAreaCustomFieldDefinition]);

	protected override async Task<CustomFieldDefinitionResult>
		InjectItemAsync
		(Frame<CustomFieldDefinitionPacket> Input,
		ConcurrentInjectorAgent9Context Context,
		AgentContext AgentContext)
	{
		CustomFieldDefinitionResult Output = new();
		var Subject = Input.Final.Subject_Computed();
		// Options survive only for preset kinds (sent as select) and check box lists (sent as
		// multiselect). For every other kind the list is emptied, so the count check further down
		// adds no List_Options.
		var OptionsTemporary = CustomFieldPresetPacketNames
			.TemporaryList();
		if ((Input.Final.Kind != MigrationDbContextTables
				.CustomFieldPresetPacket)
			&& (Input.Final.Kind !=
				CustomFieldDefinitionPacketKind.CheckBoxList))
			OptionsTemporary.Clear();
		// A contact parent gives both Contact and Company, so the loop runs twice and can produce
		// two results. Any other parent type throws, listing the three allowed values.
		var Parent_Type = Input.Final.Parent.Type switch
		{
			var _ when Input.Final.Parent.Type == MigrationDbContextTables.ContactPacket
				=> (JsonType[])[JsonType.Contact, JsonType.Company],
			var _ when Input.Final.Parent.Type == MigrationDbContextTables.MatterPacket
				=> (JsonType[])[JsonType.Matter],
			var _ when Input.Final.Parent.Type == MigrationDbContextTables.PracticeAreaPacket
				=> (JsonType[])[JsonType.matter_type],
			var ___Value
				=> throw StorageAccess
					.InvalidEnum(Input, ___Value,
						_ => _.Final.Parent.Type,
						[MigrationDbContextTables.ContactPacket,
							MigrationDbContextTables.MatterPacket,
							MigrationDbContextTables.PracticeAreaPacket])
		};
		// Kinds without a closer API type fall back to Text, Number included; CheckBox becomes
		// radio and HtmlArea shares textarea. Kinds equal to a table constant are references:
		// presets become select, while contact, user and matter become searchable_lookup.
		CustomFieldDefinitionJsonFieldType Field_Type = Input.Final.Kind
			switch
		{
			var _ when Input.Final.Kind == CustomFieldDefinitionPacketKind.TextLine
				=> CustomFieldDefinitionJsonFieldType.Text,
			var _ when Input.Final.Kind == CustomFieldDefinitionPacketKind.TextArea
				=> CustomFieldDefinitionJsonFieldType.textarea,
			var _ when Input.Final.Kind == CustomFieldDefinitionPacketKind.HtmlArea
				=> CustomFieldDefinitionJsonFieldType.textarea,
			var _ when Input.Final.Kind == CustomFieldDefinitionPacketKind.Integer
				=> CustomFieldDefinitionJsonFieldType
					.number_integer,
			var _ when Input.Final.Kind == CustomFieldDefinitionPacketKind.Number
				=> CustomFieldDefinitionJsonFieldType.Text,
			var _ when Input.Final.Kind == CustomFieldDefinitionPacketKind.Date
				=> CustomFieldDefinitionJsonFieldType.Date,
			var _ when Input.Final.Kind == CustomFieldDefinitionPacketKind.Time
				=> CustomFieldDefinitionJsonFieldType.Time,
			var _ when Input.Final.Kind == CustomFieldDefinitionPacketKind.DateTime
				=> CustomFieldDefinitionJsonFieldType.DateTime,
			var _ when Input.Final.Kind == CustomFieldDefinitionPacketKind.CheckBox
				=> CustomFieldDefinitionJsonFieldType.radio,
			var _ when Input.Final.Kind == CustomFieldDefinitionPacketKind.Money
				=> CustomFieldDefinitionJsonFieldType.Currency,
			var _ when Input.Final.Kind == CustomFieldDefinitionPacketKind.CheckBoxList
				=> CustomFieldDefinitionJsonFieldType
					.multiselect,
			var _ when Input.Final.Kind == MigrationDbContextTables.CustomFieldPresetPacket
				=> CustomFieldDefinitionJsonFieldType.select,
			var _ when Input.Final.Kind == MigrationDbContextTables.ContactPacket
				=> CustomFieldDefinitionJsonFieldType.searchable_lookup,
			var _ when Input.Final.Kind == MigrationDbContextTables.UserPacket
				=> CustomFieldDefinitionJsonFieldType.searchable_lookup,
			var _ when Input.Final.Kind == MigrationDbContextTables.MatterPacket
				=> CustomFieldDefinitionJsonFieldType.searchable_lookup,
			_ => CustomFieldDefinitionJsonFieldType.Text
		};
		// Null for every kind that isn't a contact, matter or user reference. The same value must
		// equal an existing definition's Lookup_Type below, so null matches only definitions whose
		// Lookup_Type is null.
		var LookupType = Input.Final.Kind switch
		{
			var _ when Input.Final.Kind == MigrationDbContextTables.ContactPacket
				=> (JsonType?)JsonType.Contact,
			var _ when Input.Final.Kind == MigrationDbContextTables.MatterPacket
				=> (JsonType?)JsonType.Matter,
			var _ when Input.Final.Kind == MigrationDbContextTables.UserPacket
				=> (JsonType?)JsonType.User,
			_ => null
		};
		var MultilineText = (CustomFieldDefinitionJsonFieldType[])
			[CustomFieldDefinitionJsonFieldType.Text,
				CustomFieldDefinitionJsonFieldType.textarea];
		// Together with MultilineText, these groups list the field types under which a named
		// contact field maps to a built-in core field in the table that follows.
		var Date = (CustomFieldDefinitionJsonFieldType[])
			[CustomFieldDefinitionJsonFieldType.Date,
				CustomFieldDefinitionJsonFieldType.DateTime];
		(JsonType Parent_Type,
				string Name,
				string CoreFieldName,
				ImmutableArray<CustomFieldDefinitionJsonFieldType>
					Field_Types)[] Preexisting =
			[((JsonType)JsonType.Contact,
					CustomFieldDefinitionPacketNames.Biography,
					CustomFieldDefinitionJsonCoreFieldName.Biography,
					[..MultilineText]),
				((JsonType)JsonType.Contact,
					CustomFieldDefinitionPacketNames
						.Citizenship_Country,
					CustomFieldDefinitionJsonCoreFieldName
						.Citizenship_Country,[..MultilineText]),
				((JsonType)JsonType.Contact,
					CustomFieldDefinitionPacketNames
						.Birth_Date,
					CustomFieldDefinitionJsonCoreFieldName
						.Birth_Date,[..Date]),
				((JsonType)JsonType.Contact,
					CustomFieldDefinitionPacketNames
						.DriversLicense_Number,
					CustomFieldDefinitionJsonCoreFieldName
						.DriversLicense_Number,
					[..MultilineText]),
				((JsonType)JsonType.Contact,
					CustomFieldDefinitionPacketNames
						.Employer_Name,
					CustomFieldDefinitionJsonCoreFieldName
						.Employer_Name,[..MultilineText]),
				((JsonType)JsonType.Contact,
					CustomFieldDefinitionPacketNames.Hobbies,
					CustomFieldDefinitionJsonCoreFieldName.Hobbies,
					[..MultilineText]),
				((JsonType)JsonType.Contact,
					CustomFieldDefinitionPacketNames.Name_Nickname,
					CustomFieldDefinitionJsonCoreFieldName
						.Name_Nickname,[..MultilineText]),
				((JsonType)JsonType.Contact,
					CustomFieldDefinitionPacketNames.Occupation,
					CustomFieldDefinitionJsonCoreFieldName
						.Occupation,[..MultilineText]),
				((JsonType)JsonType.Contact,
					CustomFieldDefinitionPacketNames
						.SocialSecurityNumber,
					CustomFieldDefinitionJsonCoreFieldName
						.SocialSecurityNumber,[..MultilineText])];
		foreach (var Parent_Type0 in Parent_Type)
		{
			// Only Contact rows exist, so Company, Matter and matter_type passes never match. For
			// example, a subject equal to Birth_Date with kind Date gives Field_Type Date, which
			// is in the Date group, so the core field name is recorded and nothing is created. The
			// same subject with kind TextLine gives Text and goes on to creation.
			var Preexisting0 = Preexisting
				.Where(_ => (_.Parent_Type == Parent_Type0)
					&& (_.Name == Subject)
					&& _.Field_Types.Contains(Field_Type))
				.Select(_ => _.CoreFieldName)
				.FirstOrDefault();
			if (Preexisting0.IsNotBlank())
			{
				Output = Output
					.SetCoreFieldName(Parent_Type0, Preexisting0);
				continue;
			}
			// Visibility is contact_record for every record type, matter and practice area
			// included.
			var preUpsert = ((CustomFieldDefinitionCommand)
				new()
				{
					Name = Subject,
					Visibility = CustomFieldDefinitionJsonVisibility
						.contact_record,
					Type = Parent_Type0,
					Field_Type = Field_Type
				}).WithMeta(Input.Final, UserResults);
			// Only a non-empty option list is attached, so List_Options stays unset on non-list
			// fields.
			if (OptionsTemporary.Count > 0)
				preUpsert = preUpsert with
				{
					List_Options = OptionsTemporary
						.ToImmutableList()
				};
			// Lookup_Type is set only for reference kinds, leaving it unset otherwise.
			if (LookupType is
				{ } LookupType_ValueOrDefault)
				preUpsert = preUpsert with
				{
					Lookup_Type = LookupType_ValueOrDefault
				};
			// The full definition list is fetched again on each pass rather than once before the
			// loop.
			var FieldTypes = await AgentContext.ApiClient
				.CustomFieldDefinition.GetQuery().ToListAsync()
				.DefaultAwait();
			// An existing definition is reused only when name, record type, field type and lookup
			// type all match. Otherwise the prepared command is upserted under the packet's result
			// id, so a definition with the same name but a different field type still leads to an
			// upsert.
			var Upsert = FieldTypes.Where(_ =>
						(_.Attributes is not null)
						&& _.Attributes.Name.AsText().Equals(Subject)
						&& (_.Attributes.Type == Parent_Type0)
						&& (_.Attributes.Field_Type == Field_Type)
						&& (_.Attributes.Lookup_Type ==
							LookupType)) //https://docs.lawmatics.com/openapi/resource/create-a-new-custom-field-definition-1#param-type
				.FirstOrDefault()
				?? await AgentContext.ApiClient.CustomFieldDefinition
					.UpsertItemAsync(Input.Result.Id, preUpsert)
					.DefaultAwait();
			// Both reused and newly upserted definitions are recorded the same way.
			Output = Output.SetCustomField(Upsert);
		}
		// A packet for which no pass recorded anything yields null instead of an empty result.
		return Output.HasAnyResult() ? Output : null;
	}
}
