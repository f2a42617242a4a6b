/*
 * Produces a fixed set of seed records that the extraction needs regardless of source data: an
 * internal contact, a firm-documents matter, a set of custom field definitions and an email
 * document category. GetItemsAsync yields each record only when its include setting (and, for the
 * matter, the ID filter) allows it, so disabled categories produce nothing. ConvertItemAsync then
 * passes each yielded object on unchanged.
 */
#pragma warning disable IDE1006, CA1593

using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using static UniversalMigrator.Storage.VirtualRecords;

namespace UniversalMigrator.Extract.LexWorkplace.Agents;

internal class StaticDataAgent : Agent<object, Include_Any> {
	public required Include_Contact Include_Contact { protected get; init; }
	public required Include_Matter Include_Matter { protected get; init; }
	public required Include_DocumentCategory Include_DocumentCategory { protected get; init; }
	public required Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { protected get; init; }
	public required Include_DocumentFileCustomFieldDefinition Include_DocumentFileCustomFieldDefinition { protected get; init; }
	public required Filter_Ids_FromCsv<MatterPacket> MatterFilter { protected get; init; }

	/// <summary>
	/// Yields exactly one output per input, the same object, so the records built in GetItemsAsync
	/// reach the pipeline as they are.
	/// </summary>
	protected override async IAsyncEnumerable<object> ConvertItemAsync(object Input, QueryExtractorInputContext InputContext, AgentContext AgentContext) {
		yield return Input;
	}

	protected override async IAsyncEnumerable<object> GetItemsAsync(CancellationToken Token) {

		if (Include_Contact.IsEnabled())
			yield return Contact.Internal.Frame();

		// Both conditions must hold, so a CSV matter filter that leaves out the firm-documents ID
		// suppresses this matter even when matters are enabled.
		if (Include_Matter.IsEnabled() && MatterFilter.IsIdIncluded(Matter.FirmDocuments.Id))
			yield return Matter.FirmDocuments.Frame();

		(
			string CustomFieldDefinitionTypeName,
			string StaticDataId,
			PacketStatus Status,
			string Name,
			string Kind
		)[] customFields = [
			(MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.Custom_ReferenceCode, PacketStatus.Active, CustomFieldDefinitionPacketNames.Custom_ReferenceCode, CustomFieldDefinitionPacketKind.TextLine),
			(MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.Clio_Id, PacketStatus.Active, CustomFieldDefinitionPacketNames.Clio_Id, CustomFieldDefinitionPacketKind.TextLine),
			(MigrationDbContextTables.DocumentFilePacket, CustomFieldDefinitionPacketNames.Custom_Status, PacketStatus.Active, CustomFieldDefinitionPacketNames.Custom_Status, MigrationDbContextTables.CustomFieldPresetPacket),
			(MigrationDbContextTables.DocumentFilePacket, CustomFieldDefinitionPacketNames.Email_From, PacketStatus.Active, CustomFieldDefinitionPacketNames.Email_From, CustomFieldDefinitionPacketKind.TextLine),
			(MigrationDbContextTables.DocumentFilePacket, CustomFieldDefinitionPacketNames.Email_To, PacketStatus.Active, CustomFieldDefinitionPacketNames.Email_To, CustomFieldDefinitionPacketKind.TextLine),
			(MigrationDbContextTables.DocumentFilePacket, CustomFieldDefinitionPacketNames.Email_Subject, PacketStatus.Active, CustomFieldDefinitionPacketNames.Email_Subject, CustomFieldDefinitionPacketKind.TextLine)
			];
		// Each tuple names its parent table type, and a definition is emitted when either custom
		// field include accepts that parent type. An entry is skipped only when neither include
		// accepts it.
		foreach ((string customFieldDefinitionTypeName, string staticDataId, PacketStatus status, string name, string kind) in customFields)
			if (Include_MatterCustomFieldDefinition.Includes_Parent(customFieldDefinitionTypeName) || Include_DocumentFileCustomFieldDefinition.Includes_Parent(customFieldDefinitionTypeName)) {
				// The ID is built from both the parent type name and the static name, so it
				// depends on which parent the field belongs to.
				yield return new Frame<CustomFieldDefinitionPacket>() {
					Original = {
						Status = status,
						Id = GetStaticCustomFieldDefinitionId(customFieldDefinitionTypeName, staticDataId),
						Kind = kind,
						Subject = name,
						Parent = { Type = customFieldDefinitionTypeName }
					}
				}.Create();
			}

		// The category list holds a single entry, the email category, so enabling this include
		// yields exactly one document category record.
		if (Include_DocumentCategory.IsEnabled()) {
			(string Id, string ReferenceCode, string Subject)[] DocumentCategories = [
					(DocumentCategory.Email.Id, DocumentCategory.Email.ReferenceCode, DocumentCategory.Email.Subject)
				];
			foreach ((string id, string referenceCode, string subject) in DocumentCategories)
				yield return new Frame<DocumentCategoryPacket>() {
					Original = {
						Id = id,
						ReferenceCode = referenceCode,
						Subject = subject,
					}
				}.Create();
		}
	}
}

#pragma warning restore
