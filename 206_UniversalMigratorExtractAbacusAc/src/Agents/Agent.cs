/*
 * Streams legacy rows of TData from the injected legacy database and supplies helpers that compose
 * aggregate ids for matters, invoices and offices. StaticDataAgent overrides the row source so
 * that, instead of querying, it yields a fixed set of custom field definition packets, then passes
 * each one through conversion unchanged.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.AbacusAccounting.Agents;

internal abstract partial class Agent<TData, TOptions> : QueryExtractorAgent<TData, TOptions, NoAgentArgs>
   where TOptions : class
{
	public required LegacyDatabase LegacyDb { protected get; init; }
	public required Target_TimeZone_Resolved TargetTimeZone { protected get; init; }

	protected override IAsyncEnumerable<TData> GetItemsAsync(CancellationToken Token) => this.LegacyDb.ListAsync<TData>(Token);

	protected static String GetMatterId(String ClientNumber, String MatterNumber) => Frame.AggregateId(ClientNumber, MatterNumber);

	protected static String Custom_AbacusId { get; } = "Abacus Id";

	/// <summary>
	/// With no display number the id is "UNKNOWN" whatever the other arguments are. Otherwise the
	/// date and number are formatted by string interpolation, so a null date contributes an empty
	/// string.
	/// </summary>
	protected static String InvoiceId(String ClientCode, String? MatterCode, DateTime? Invoice_Date, Int64? Invoice_DisplayNumber)
	{
		var id = "UNKNOWN";

		if (Invoice_DisplayNumber is not null)
			id = Frame.AggregateId(ClientCode, MatterCode, $"{Invoice_Date}", $"{Invoice_DisplayNumber}");

		return id;
	}

	protected String GetOfficeId(String Id) => Frame.PrefixId("Office", Id);
}

internal class StaticDataAgent : Agent<Object, Include_Any>
{
	public required Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { protected get; init; }
	public required Include_TimeActivityCustomFieldDefinition Include_TimeActivityCustomFieldDefinition { protected get; init; }

	/// <summary>
	/// Items from GetItemsAsync are already finished packets, so each is yielded as-is.
	/// </summary>
	protected override async IAsyncEnumerable<Object> ConvertItemAsync(Object Input, QueryExtractorInputContext InputContext)
	{
		yield return Input;
	}

	protected override async IAsyncEnumerable<Object> GetItemsAsync(CancellationToken Token)
	{
		// Three definitions on matters are Normal, and two "Abacus Id" definitions, one for
		// matters and one for time activities, are Ignored.
		var list = new[]
			{
				(PacketStatus.Normal, MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.External_ReferenceCode, CustomFieldDefinitionPacketKind.TextLine)
				, (PacketStatus.Normal, MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.Archive_Box, CustomFieldDefinitionPacketKind.TextLine)
				, (PacketStatus.Normal, MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.Archive_Location, CustomFieldDefinitionPacketKind.TextLine)

				, (PacketStatus.Ignored, MigrationDbContextTables.MatterPacket, Custom_AbacusId, CustomFieldDefinitionPacketKind.TextLine)
				, (PacketStatus.Ignored, MigrationDbContextTables.TimeActivityPacket, Custom_AbacusId, CustomFieldDefinitionPacketKind.TextLine)
			};

		foreach (var item in list)
		{
			var (status, parentType, name, kind) = item;

			// A definition is emitted when either include option reports its parent type as
			// included.
			if (this.Include_TimeActivityCustomFieldDefinition.Includes_Parent(parentType) || this.Include_MatterCustomFieldDefinition.Includes_Parent(parentType))
			{
				yield return new Frame<CustomFieldDefinitionPacket>
				{
					Original = {
								Status = status,
								Id = Frame.AggregateId(parentType, name),
								Kind = kind,
								Subject = name,
								Parent = { Type = parentType }
							}
				}.Create();
			}
		}
	}
}
