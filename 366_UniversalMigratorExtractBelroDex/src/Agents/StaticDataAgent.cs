/*
 * Emits fixed definitions instead of legacy rows. GetItemsAsync is overridden so nothing is read
 * from the legacy database, and ConvertItemAsync passes each produced object through unchanged.
 * Output exists only when matter custom field definitions are included.
 */
using System.Collections.Generic;
using UniversalMigrator.Engine;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
// ReSharper disable SuggestVarOrType_SimpleTypes
// ReSharper disable SuggestVarOrType_BuiltInTypes
// ReSharper disable SuggestVarOrType_DeconstructionDeclarations_NewTypeExpressions_TupleTypes
// ReSharper disable SuggestVarOrType_Elsewhere
// ReSharper disable ArrangeObjectCreationWhenTypeEvident
// ReSharper disable TooManyChainedReferences




namespace UniversalMigrator.Extract.BelroDex.Agents;

internal class StaticDataAgent : Agent<object, Include_Any>
{
	public required Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { protected get; init; }
	protected override async IAsyncEnumerable<object> ConvertItemAsync(object Input, QueryExtractorInputContext InputContext)
	{
		yield return Input;
	}

	protected override async IAsyncEnumerable<object> GetItemsAsync(CancellationToken Token)
	{
		if (Include_MatterCustomFieldDefinition.IsEnabled())
		{
			// Two single-line text fields on the matter table. Adding a tuple here adds another
			// definition.
			var Fields = new[]
			{
				(
					Parent: MigrationDbContextTables.MatterPacket,
					Name: CustomFieldDefinitionPacketNames.External_ReferenceCode,
					Kind: CustomFieldDefinitionPacketKind.TextLine
				),
				(
					Parent: MigrationDbContextTables.MatterPacket,
					Name: CustomFieldDefinitionPacketNames.Custom_ReferenceCode,
					Kind: CustomFieldDefinitionPacketKind.TextLine
				),
			};
			foreach (var (Parent, Name, Kind) in Fields)
			{
				var Item = new
				{
					Id = Frame.AggregateId(Parent, Name),
					Subject = Name,
					Kind = Kind,
					Parent = new { Type = Parent },
				}.Create<CustomFieldDefinitionPacket>();
				yield return Item;
			}
		}
	}
}
