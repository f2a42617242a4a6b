/*
 * Turns one EDI data row into custom-field-value packets attached to the row's matter. The matter
 * is looked up in the matter cache to get its invoice EDI style id, and GetValues pairs each
 * money, date and string value with a definition id derived from that style and the value's
 * position. Packets are produced only when the matter custom-field-value option is enabled.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Dravonix.Caching;
using UniversalMigrator.Extract.Dravonix.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Dravonix.Agents;

internal class EdiCustomFieldValueAgent : Agent<EdiData, Include_Any>
{
	public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue { protected get; init; }

	public required MatterCache Matters { protected get; init; }

	/// <summary>
	/// Yields nothing when the style id is null. Otherwise it yields all money values first, then
	/// all dates, then all strings, each rendered as a string.
	/// </summary>
	protected static IEnumerable<(string DefinitionId, string Value)> GetValues(EdiData Input, long? InvoiceEdiStyleId)
	{
		if (InvoiceEdiStyleId is not null)
		{
			foreach (var (Index, Value) in Input.MoneyValues.WithIndexes())
			{
				yield return (GetMoneyEdiCustomFieldDefinitionId(InvoiceEdiStyleId.Value, Index), CustomFieldValuePacket.StringValue(Value));
			}

			foreach (var (Index, Value) in Input.DateValues.WithIndexes())
			{
				yield return (GetDateEdiCustomFieldDefinitionId(InvoiceEdiStyleId.Value, Index), CustomFieldValuePacket.StringValue(Value));
			}

			foreach (var (Index, Value) in Input.StringValues.WithIndexes())
			{
				yield return (GetStringEdiCustomFieldDefinitionId(InvoiceEdiStyleId.Value, Index), CustomFieldValuePacket.StringValue(Value));
			}
		}
	}

	protected override async IAsyncEnumerable<object> ConvertItemAsync(EdiData Input, QueryExtractorInputContext InputContext)
	{
		var InputId = $"{Input.Id}";
		var ParentTable = MigrationDbContextTables.MatterPacket;

		// A matter missing from the cache, or one without a style, leaves this null, so that row
		// produces no packets.
		var InvoiceEdiStyleId =
			Matters.ById
			.TryGetValue(Input.MatterId)
				?.InvoiceEdiStyleId;

		if (FlagOptions.IsEnabled(Include_MatterCustomFieldValue))
		{
			foreach (var (DefinitionId, Value) in GetValues(Input, InvoiceEdiStyleId))
			{
				// The id combines the EDI row id, the matter table and the definition id, so one
				// row yields one packet per definition.
				yield return new Frame<CustomFieldValuePacket>
				{
					Original = {
						Id = Frame.AggregateId(InputId, ParentTable, DefinitionId),
						Value = Value,
						Parent = PolymorphicIds.From($"{Input.MatterId}", ParentTable),
						CustomFieldDefinition = { Id = Frame.AggregateId(DefinitionId) },
					},
				}.CreateIfValid();
			}
		}
	}
}
