/*
 * Groups real custom column definitions by their table and, for each table, reads every legacy
 * record of that table and yields migration frames. Contact and Matter tables are handled as
 * built-in entities: rows keep their raw id and only yield field-value packets, when the contact
 * or matter include asks for them. Any other table is a custom object. Its rows can yield an
 * instance packet, one related-entity packet per link, and field-value packets parented to the
 * instance. Include settings decide which of these are emitted.
 */
namespace UniversalMigrator.Extract.ProLaw.Agents;

using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ProLaw.Legacy;
using UniversalMigrator.Storage;

using P = CustomFieldValuePacket;

internal class CustomObjectCustomFieldValueAgent : Agent<CustomFieldValueContext, Include_Any>
{
	protected override async IAsyncEnumerable<object> ConvertItemAsync
	(
		CustomFieldValueContext Input,
		QueryExtractorInputContext InputContext
	)
	{
		// Defaults assume a custom object, where both the parent type and the definition id are
		// the table's id.
		var parentId = Input.Table.Id;
		var parentPacketType = parentId;
		var isCustomObject = true;

		switch (Input.Table.DbTableName)
		{
			case var tableName when TableDefinitionDbTableNames.Contact.Equals(tableName):
				parentPacketType = MigrationDbContextTables.ContactPacket;
				parentId = Polymorphics.Undefined;
				isCustomObject = false;
				break;

			case var tableName when TableDefinitionDbTableNames.Matter.Equals(tableName):
				parentPacketType = MigrationDbContextTables.MatterPacket;
				parentId = Polymorphics.Undefined;
				isCustomObject = false;
				break;
		}

		await foreach (var row in LegacyDb.ListCustomRecordsAsync(Input.Table.DbTableName).DefaultAwait())
		{
			// Custom object instance ids combine table id and row id, so equal row ids in
			// different tables stay distinct. Contact and matter values instead use the bare row
			// id, which refers to the contact or matter itself.
			var packetId = Frame.AggregateId(Input.Table.Id, row.Id);

			if (parentPacketType == MigrationDbContextTables.ContactPacket || parentPacketType == MigrationDbContextTables.MatterPacket)
			{
				packetId = row.Id;
			}

			if (isCustomObject && Include_CustomObjectInstance.IsEnabled(false))
			{
				var viewUrl = $"""{Constants.ProLaw.SitePrefix}{Input.Table.DbTableName}/edit.cfm?id={row.Id}""";

				yield return new Frame<CustomObjectInstancePacket>
				{
					Original =
					{
						Id = packetId,
						CustomObjectDefinition = { Id = parentId },
					},
					Source = { View_Url = viewUrl },
				}.Create();
			}

			if (isCustomObject)
			{
				foreach (var link in row.Links)
				{
					var (refTableDbName, refId) = link;
					var refPacketId = refId;
					// A link to Contact or Matter keeps the raw id. Another table falls back to
					// its db name and raw id. If that table has a definition, its id is used, and
					// the id is aggregated the same way as instance ids above.
					var refPacketType = Polymorphics.Undefined;

					if (TableDefinitionDbTableNames.Contact.Equals(refTableDbName))
					{
						refPacketType = MigrationDbContextTables.ContactPacket;
					}
					else if (TableDefinitionDbTableNames.Matter.Equals(refTableDbName))
					{
						refPacketType = MigrationDbContextTables.MatterPacket;
					}
					else
					{
						refPacketType = refTableDbName;

						if (TableDefinitions_ByDbTableName.ByIds[refTableDbName].FirstOrDefault() is { } refTable)
						{
							refPacketType = refTable.Id;
							refPacketId = Frame.AggregateId(refTable.Id, refId);
						}
					}

					// A link is skipped unless a related-contact or related-matter include covers
					// its type as a child, or both of those includes are enabled.
					if (!(Include_CustomObjectInstanceRelatedContact.Includes_Child(refPacketType) ||
					      Include_CustomObjectInstanceRelatedMatter.Includes_Child(refPacketType) ||
					      (Include_CustomObjectInstanceRelatedContact.IsEnabled(false) &&
					       Include_CustomObjectInstanceRelatedMatter.IsEnabled(false))))
					{
						continue;
					}

					yield return new Frame<CustomObjectInstanceRelatedEntityPacket>
					{
						Original =
						{
							Id = Frame.AggregateId(packetId, refTableDbName),
							CustomObjectInstance = { Id = packetId },
							RelatedTo = { Type = refPacketType, Id = refPacketId },
						},
					}.CreateIfValid();
				}
			}

			if ((isCustomObject && Include_CustomObjectCustomFieldValue.IsEnabled(false)) ||
			    Include_ContactCustomFieldValue.Includes_Parent(parentPacketType) ||
			    Include_MatterCustomFieldValue.Includes_Parent(parentPacketType))
			{
				foreach (var column in Input.Columns)
				{
					// Missing, null and blank column values produce no packet.
					if (row.Values.TryGetValue(column.DbColumnName) is not (var stringValue and not null) ||
					    !stringValue.IsNotBlank())
					{
						continue;
					}

					var columnId = column.Id;
					var valuePacketId = Frame.AggregateId(packetId, columnId);
					var literalValue = ConvertValue(columnId, column.ControlType_Computed, stringValue);

					yield return new Frame<P>
					{
						Original =
						{
							Id = valuePacketId,
							DisplayOrder = row.DisplayOrder ?? 0,
							Value = literalValue,
							Parent = PolymorphicIds.From(packetId, parentPacketType),
							CustomFieldDefinition = { Id = columnId },
						},
					}.CreateIfValid();
				}
			}
		}
	}

	/// <summary>
	/// Normalizes a raw column value by control type. A checkbox becomes a boolean string that is
	/// true only when the text equals Constants.True. Date and DateTime values are parsed with
	/// DateTime.TryParse and stay raw if parsing fails. A custom picklist value is upper-cased and
	/// combined with the column id, so "yes" and "YES" map to one option id. Every other type
	/// passes through unchanged.
	/// </summary>
	private static string ConvertValue
	(
		string DefinitionId,
		ControlType Type,
		string StringValue
	)
	{
		var value = StringValue;

		if (Type == ControlType.Checkbox)
		{
			value = P.StringValue(StringValue.AsText().Equals(Constants.True));
		}
		else if (Type == ControlType.Date)
		{
			if (DateTime.TryParse(StringValue, out var dtDate))
			{
				value = P.StringValue(dtDate);
			}
		}
		else if (Type == ControlType.DateTime)
		{
			if (DateTime.TryParse(StringValue, out var dtDateTime))
			{
				value = P.StringValue(dtDateTime);
			}
		}
		else if (Type == ControlType.Picklist_Custom)
		{
			value = Frame.AggregateId(DefinitionId, StringValue.ToUpperInvariant());
		}

		return value;
	}

	/// <summary>
	/// Keeps only real custom columns whose table definition exists, then yields one context per
	/// table holding all of its columns. ToList materializes the groups before they are exposed as
	/// an async sequence.
	/// </summary>
	protected override IAsyncEnumerable<CustomFieldValueContext> GetItemsAsync(CancellationToken Token) =>
		ColumnDefinitions.SafeValues
			.Where(x => IsCustomColumnReal(x))
			.Select(x => (x, TableDefinition: TableDefinitions.ById.TryGetValue(x.TableDefinitionId)))
			.Where(x => x.TableDefinition is not null)
			.GroupBy(x => x.TableDefinition!, x => x.x)
			.Select(G => new CustomFieldValueContext { Table = G.Key, Columns = [..G] })
			.ToList()
			.ToAsyncEnumerable();

	/// <summary>
	/// Emits an instance packet for each custom object row when enabled.
	/// </summary>
	public required Include_CustomObjectInstance Include_CustomObjectInstance { protected get; init; }

	public required Include_CustomObjectInstanceRelatedContact Include_CustomObjectInstanceRelatedContact
	{
		protected get;
		init;
	}

	public required Include_CustomObjectInstanceRelatedMatter Include_CustomObjectInstanceRelatedMatter
	{
		protected get;
		init;
	}

	/// <summary>
	/// Controls field-value packets for custom object rows; contact and matter values use their own
	/// includes below.
	/// </summary>
	public required Include_CustomObjectCustomFieldValue Include_CustomObjectCustomFieldValue { protected get; init; }

	public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }

	public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue { protected get; init; }

	public required ColumnDefinitionCache ColumnDefinitions { protected get; init; }
	public required TableDefinitionCache TableDefinitions { protected get; init; }

	/// <summary>
	/// Resolves the table definition of a link's target table by db table name.
	/// </summary>
	public required TableDefinitionCache_ByDbTableName TableDefinitions_ByDbTableName { protected get; init; }
}
