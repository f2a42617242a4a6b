/*
 * Migrates custom field definitions attached to contacts, matters or document files into Clio,
 * handling one group at a time. The filter keeps only definitions whose parent type is one of the
 * three include settings. For each item, the packet kind is first mapped to a Clio field type, and
 * then a fixed table of special field names is checked. A match returns a result that carries only
 * the special name, with no API call. Otherwise the definition is updated through a stored id,
 * found by searching the existing definitions, or created, and the Clio id is returned.
 */
using System.Collections.Immutable;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Http.Data;
using Serilog;
using UniversalMigrator.Agents;
using UniversalMigrator.Agents.Lookups;
using UniversalMigrator.Agents.Settings;
using UniversalMigrator.Common.Clio.Agents;
using UniversalMigrator.Sqlite;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Clio.Agents;

#region CustomFieldDefinitionAgent
internal class CustomFieldDefinitionAgent : Agent<CustomFieldDefinitionPacket, CustomFieldDefinitionResult, Include_Any>
{
	public required Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { protected get; init; }
	public required Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { protected get; init; }
	public required Include_DocumentFileCustomFieldDefinition Include_DocumentFileCustomFieldDefinition { protected get; init; }
	public required Map_Id_To_CustomFieldDefinitionId<CustomFieldPresetPacket> CustomItems { protected get; init; }
	/// <summary>
	/// Groups run one after another, with no concurrent groups.
	/// </summary>
	protected override int Maximum_Concurrent_Groups() => AgentConcurrency.None;

	/// <summary>
	/// Narrows the base filter to frames whose parent type appears among the three include
	/// settings.
	/// </summary>
	protected override IQueryable<Frame<CustomFieldDefinitionPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<CustomFieldDefinitionPacket>> DbSet) => 
		base.ActionPlanBuilder_ApplyFilter(DbSet).WhereParentTypeIn(
			[
				Include_ContactCustomFieldDefinition,
				Include_MatterCustomFieldDefinition,
				Include_DocumentFileCustomFieldDefinition
			]);

	protected override async Task<CustomFieldDefinitionResult?> InjectItemAsync(Frame<CustomFieldDefinitionPacket> Input, ConcurrentInjectorAgent9Context Context)
	{
		CustomFieldDefinitionResult? ReturnItem = null;
	
		// Fails early unless the parent is a contact, matter or document file packet, which are
		// the same three types the later switch handles.
		StorageAccess.AssertIfInvalid(Input, x => x.Final.Parent.Type, [MigrationDbContextTables.ContactPacket, MigrationDbContextTables.MatterPacket, MigrationDbContextTables.DocumentFilePacket]);

		string Name = Input.Final.Subject_Computed();
		CustomFieldDefinitionJsonFieldType Field_Type;
		// Several source kinds collapse onto one target type: Money, Number and Integer all become
		// Numeric, and DateTime becomes Date. Kinds equal to the preset, contact or matter table
		// names become picklist, contact and matter fields. Any other kind throws.
		if (Input.Final.Kind == CustomFieldDefinitionPacketKind.CheckBox)
			Field_Type = CustomFieldDefinitionJsonFieldType.Checkbox;
		else if (Input.Final.Kind == CustomFieldDefinitionPacketKind.Date)
			Field_Type = CustomFieldDefinitionJsonFieldType.Date;
		else if (Input.Final.Kind == CustomFieldDefinitionPacketKind.DateTime)
			Field_Type = CustomFieldDefinitionJsonFieldType.Date;
		else if (Input.Final.Kind == CustomFieldDefinitionPacketKind.Money)
			Field_Type = CustomFieldDefinitionJsonFieldType.Numeric;
		else if (Input.Final.Kind == CustomFieldDefinitionPacketKind.Number)
			Field_Type =  CustomFieldDefinitionJsonFieldType.Numeric;
		else if (Input.Final.Kind == CustomFieldDefinitionPacketKind.Integer)
			Field_Type = CustomFieldDefinitionJsonFieldType.Numeric;
		else if (Input.Final.Kind == CustomFieldDefinitionPacketKind.TextArea)
			Field_Type = CustomFieldDefinitionJsonFieldType.Text_Area;
		else if (Input.Final.Kind == CustomFieldDefinitionPacketKind.TextLine)
			Field_Type = CustomFieldDefinitionJsonFieldType.Text_Line;
		else if (Input.Final.Kind == CustomFieldDefinitionPacketKind.Time)
			Field_Type = CustomFieldDefinitionJsonFieldType.Time;
		else if (Input.Final.Kind == CustomFieldDefinitionPacketKind.WebAddress)
			Field_Type = CustomFieldDefinitionJsonFieldType.Url;
		else if (Input.Final.Kind == MigrationDbContextTables.CustomFieldPresetPacket)
			Field_Type = CustomFieldDefinitionJsonFieldType.Picklist;	
		else if (Input.Final.Kind == MigrationDbContextTables.ContactPacket)
			Field_Type = CustomFieldDefinitionJsonFieldType.Contact;
		else if (Input.Final.Kind == MigrationDbContextTables.MatterPacket)
			Field_Type =  CustomFieldDefinitionJsonFieldType.Matter;
		else
			throw StorageAccess.InvalidEnum(Input, x => x.Final.Kind, [
				CustomFieldDefinitionPacketKind.CheckBox,
				CustomFieldDefinitionPacketKind.Date,
				CustomFieldDefinitionPacketKind.DateTime,
				CustomFieldDefinitionPacketKind.Money,
				CustomFieldDefinitionPacketKind.Number,
				CustomFieldDefinitionPacketKind.Integer,
				MigrationDbContextTables.CustomFieldPresetPacket,
				CustomFieldDefinitionPacketKind.TextArea,
				CustomFieldDefinitionPacketKind.TextLine,
				CustomFieldDefinitionPacketKind.Time,
				MigrationDbContextTables.ContactPacket,
				MigrationDbContextTables.MatterPacket
			]);
		
		bool Required;
		if (Input.Final.Required)
			Required = true;
		else
			Required = false;

		if (ReturnItem is null)
		{
			// Each entry pairs a parent type and a reserved field name with the kinds allowed for
			// it. A match resolves the item to that built-in field instead of creating a custom
			// field.
			List<(string Type, string Special_Field_Name, ImmutableHashSet<string> Types)> X =
			[
				(
					MigrationDbContextTables.ContactPacket,
					CustomFieldDefinitionPacketNames.Birth_Date,
					[
						CustomFieldDefinitionPacketKind.Date,
						CustomFieldDefinitionPacketKind.DateTime
					]
				),
				(
					MigrationDbContextTables.ContactPacket,
					CustomFieldDefinitionPacketNames.Ledes_ClientId,
					[
						CustomFieldDefinitionPacketKind.TextLine
					]
				),
				(
					MigrationDbContextTables.MatterPacket,
					CustomFieldDefinitionPacketNames.External_ReferenceCode,
					[
						CustomFieldDefinitionPacketKind.TextLine
					]
				),
				(
					MigrationDbContextTables.MatterPacket,
					CustomFieldDefinitionPacketNames.Custom_ReferenceCode,
					[
						CustomFieldDefinitionPacketKind.TextLine
					]
				),
				(
					MigrationDbContextTables.MatterPacket,
					CustomFieldDefinitionPacketNames.Location,
					[
						CustomFieldDefinitionPacketKind.TextLine
					]
				),
				(
					MigrationDbContextTables.MatterPacket,
					CustomFieldDefinitionPacketNames.Statute_Date,
					[
						CustomFieldDefinitionPacketKind.Date,
						CustomFieldDefinitionPacketKind.DateTime
					]
				),
				(
					MigrationDbContextTables.DocumentFilePacket,
					CustomFieldDefinitionPacketNames.Author_Name,
					[
						CustomFieldDefinitionPacketKind.TextLine
					]
				)
			];


			// Both the parent type and the exact name must match. For example, a matter definition
			// named Location with kind TextLine yields a result with Special_Field_Name set, while
			// a contact definition with the same name falls through to the custom-field path.
			if (X.Where(x => x.Type == Input.Final.Parent.Type && x.Special_Field_Name == Name).AsNullable().FirstOrDefault() is { Special_Field_Name: var Special_Field_Name, Types: var Types })
			{
				Context.Logger.Information("Identified custom field {Name}", Special_Field_Name);
				// A special name whose kind is outside its allowed set fails here, for example
				// Birth_Date defined as TextLine.
				StorageAccess.AssertIfInvalid(Input, x => x.Final.Kind, Types);
				ReturnItem = new CustomFieldDefinitionResult
				{
					Special_Field_Name = Special_Field_Name
				};
			}
		}
		
		if (ReturnItem is null)
		{
			ContactOrMatterType Parent_Type;
			// Document file parents pass the earlier check but are rejected here unless they
			// already matched a special field such as Author_Name.
			switch (Input.Final.Parent.Type)
			{
				case var _ when Input.Final.Parent.Type == MigrationDbContextTables.ContactPacket:
					Parent_Type = ContactOrMatterType.Contact;
					break;
				case var _ when Input.Final.Parent.Type == MigrationDbContextTables.MatterPacket:
					Parent_Type = ContactOrMatterType.Matter;
					break;
				case var _ when Input.Final.Parent.Type == MigrationDbContextTables.DocumentFilePacket:
					throw new InvalidOperationException(Errors.CustomFieldDefinition_DocumentFile_CustomFieldsNotSupported);
				default:
					throw StorageAccess.InvalidEnum(Input, x => x.Final.Parent.Type, [MigrationDbContextTables.ContactPacket, MigrationDbContextTables.MatterPacket, MigrationDbContextTables.DocumentFilePacket]);
			}

			// Displayed follows the required flag, so optional fields are sent as not displayed.
			CustomFieldDefinitionRequest R = new()
			{
				Parent_Type = Parent_Type,
				Name = Name,
				Field_Type = Field_Type,
				Displayed = Required,
				Display_Order = Input.Final.DisplayOrder,
				Required = Input.Final.Required
			};

			if (Field_Type == CustomFieldDefinitionJsonFieldType.Picklist)
			{
				// The case-insensitive set drops repeated option values, so only the first
				// spelling of each value is added to the request.
				HashSet<string> ToAdd = new(StringComparer.InvariantCultureIgnoreCase);
				List<CustomFieldDefinitionPicklistOptionRequest> ListOptions = new();
				
				foreach (string X in CustomFieldPresetPacketNames.TemporaryList(ListOptions.Count, 2))
					Run(X);
                
				R.Picklist_Options = ListOptions;

				void Run(string Value)
				{
					if (ToAdd.Add(Value))
						ListOptions.Add(new AddCustomFieldDefinitionPicklistOptionRequest
						{
							Option = Value
						});
				}
			}
				
			CustomFieldDefinitionJson? R_Given = null;

			// Picks a client for this frame, and without one the item fails instead of returning
			// null.
			CachedApiClient? Api_Client = ApiClients.BestOrDefault([Input]) ?? throw new NoValidApiClientException();
			
			// A stored result id that parses and carries a custom field id triggers an update of
			// that definition instead of a search.
			if (Input.Result.Id.IsBlank() == false)
			{
				if (CustomFieldDefinitionResult.TryParse(Input.Result.Id, null, out CustomFieldDefinitionResult? X) && X.Custom_Field_Id is { } Y)
					R_Given = await Api_Client.CustomFieldDefinitions.UpdateItem.WithId(Y, R).InvokeAsync();
			}
			
			if (R_Given is null)
			{
				Context.Logger.Information("Mode: Search the list");

				Context.Logger.Information("Parent: {Parent_Type} / Name: {Name} / Field Type: {Field_Type}", Parent_Type, Name, Field_Type);

				// Loads every page of existing definitions into memory before matching.
				List<CustomFieldDefinitionJson> Items = await Api_Client.CustomFieldDefinitions.AdaptiveSearch.AsPages().EnumerateItemsAsync().ToListAsync(); 
               
				// An existing definition is reused only when it is not deleted and its name,
				// parent type and field type all match.
				R_Given = Items.Where(x => x.Deleted == false && x.Name.AsText().Equals(Name) && x.Parent_Type == Parent_Type && x.Field_Type == Field_Type).FirstOrDefault();
                
				if (R_Given is not null)
					Context.Logger.Information("Found custom field definition with identity: {Identity}", R_Given);
				else
				{
					Context.Logger.Information("Unable to resolve from search.");
					
					// The same name and parent with a different field type means the name is
					// already taken by an incompatible definition, so the item fails instead of
					// creating a second one.
					if (Items.Where(x => x.Deleted == false && x.Name.AsText().Equals(Name) && x.Parent_Type == Parent_Type).FirstOrDefault() is { } Bad) 
						throw new InvalidOperationException($"{Errors.CustomFieldDefinition_AmbiguousFoundWithIdentity}: {Bad.Name} / {Bad.Field_Type}");
				}
			}
			
			if (R_Given is null)
			{
				Context.Logger.Information("Create");

				// Reached when there was no usable stored id or the update returned null, and the
				// search found no match.
				R_Given = await Api_Client.CustomFieldDefinitions.AddItem.ByData(R).InvokeAsync();
			}

			// Stores only the Clio id, whereas special-field results carry only the name.
			if (R_Given is not null)
				ReturnItem = new CustomFieldDefinitionResult
				{
					Custom_Field_Id = R_Given.Id
				};
		}
		
		// Null only when the create call itself returned null.
		return ReturnItem;
	}
	
}
#endregion
