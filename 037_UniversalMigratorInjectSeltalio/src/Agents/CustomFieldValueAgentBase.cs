/*
 * Writes migrated custom-field values onto their already-injected parent records through the
 * Seltalio API client. The static constructor resolves the parent packet's table name and its
 * Seltalio table once per closed generic type. The filter keeps only values whose parent has that
 * type. InjectItemAsync then reads stored results for the definition and parent, resolves contact
 * or matter references, and sends a one-field update.
 */
#pragma warning disable CA1515

using UniversalMigrator.Agents;
using UniversalMigrator.Agents.Lookups;
using UniversalMigrator.Connectivity.Seltalio.Json;
using UniversalMigrator.Connectivity.Seltalio;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Seltalio.Agents;

internal abstract class CustomFieldValueAgentBase<TParentPacket, TOptions> : Agent<CustomFieldValuePacket, string, TOptions>
	where TParentPacket : Packet, new()
	where TOptions : class
{
	public required Map_Id_To_Result<TParentPacket, string> ParentResults { protected get; init; }
	public required Map_Id_To_Result<CustomFieldDefinitionPacket, string> CustomFieldDefinitions { protected get; init; }
	public required CustomFieldDefinition_Rows CustomFieldDefinitionData { protected get; init; }
	public required Map_Id_To_Result<ContactPacket, string> ContactResults { protected get; init; }
	public required Map_Id_To_Result<MatterPacket, string> MatterResults { protected get; init; }

	protected static string ParentPacket { get; }
	protected static string SeltalioTable { get; }

	/// <summary>
	/// Static constructors run once per TParentPacket/TOptions pair, so each derived agent gets its
	/// own table names.
	/// </summary>
	static CustomFieldValueAgentBase()
	{
		ParentPacket = MigrationDbContextTables.GetTableNameForPacket<TParentPacket>();
		SeltalioTable = CustomFieldHelpers.TableName(ParentPacket);
	}

	protected override IQueryable<Frame<CustomFieldValuePacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<CustomFieldValuePacket>> DbSet)
	{
		return base.ActionPlanBuilder_ApplyFilter(DbSet)
			.Where(x => x.Final.Parent.Type == ParentPacket);
	}

	protected override async Task<string> InjectItemAsync(Frame<CustomFieldValuePacket> Input, ConcurrentInjectorAgent9Context Context)
	{
		var client = this.ApiClients.BestOrAny(Input);
		// With no available client the item yields null instead of throwing.
		if (client is null) { return null; }

		var id = StorageAccess.GetOrThrow(Input, CustomFieldDefinitions, x => x.Final.CustomFieldDefinition.Id);
		// Kind is compared below with packet table names to decide how the value is resolved.
		var type = CustomFieldDefinitionData.ById.GetOrThrow(Input.Final.CustomFieldDefinition.Id, FrameExceptions.MissingCustomFieldDefinition).Final.Kind;
		var parentId = StorageAccess.GetOrThrow(Input, ParentResults, x => x.Final.Parent.Id);

		//update seltalio field
		if (SeltalioTable.IsNotBlank())
		{
			var entityId = id;

			object value;
			// For contact- and matter-typed fields, Final.Value is used as a key into the stored
			// results, and that stored result is sent in place of the raw value.
			if (type == MigrationDbContextTables.ContactPacket)
			{
				value = StorageAccess.GetOrThrow(Input, ContactResults, x => x.Final.Value);
			}
			else if (type == MigrationDbContextTables.MatterPacket)
			{
				value = StorageAccess.GetOrThrow(Input, MatterResults, x => x.Final.Value);
			}
			else
			{
				value = Input.Final.Value;
			}

			// A null id or value skips the update and falls through to return null, as does a
			// blank SeltalioTable.
			if (entityId is not null && value is not null)
			{
				// The key is the stored result for the field definition, so each call updates
				// exactly one field on the parent.
				Dictionary<string, object> d = new() { { entityId, value } };

				return await client.UpdateAsync(SeltalioTable, parentId, d).DefaultAwait();
			}
		}

		return null;
	}
}
