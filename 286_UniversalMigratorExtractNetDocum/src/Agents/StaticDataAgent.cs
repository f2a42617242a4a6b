/*
 * Emits a fixed table of ten custom field definition packets as the agent's items: three attached
 * to matter packets and seven email fields attached to document file packets. GetItemsAsync keeps
 * only the entries whose parent table one of the two required include filters accepts. For each
 * kept entry it builds the packet's id from its parent and subject and yields the created frame.
 * ConvertItemAsync then hands every item on unchanged.
 */
#region Using Directives

using UniversalMigrator.Storage;

#endregion

namespace UniversalMigrator.Extract.NetDocuments.Agents;


internal class
	StaticDataAgent : Agent<object, UniversalMigrator.Agents.Include_Any>
{
	/// <summary>
	/// Filter consulted for each definition's parent table; it is init-only and readable only
	/// within this class and subclasses, so it is fixed once the agent is built.
	/// </summary>
	public required UniversalMigrator.Agents.Include_MatterCustomFieldDefinition
		Include_MatterCustomFieldDefinition
	{
		protected get;
		init;
	}

	/// <summary>
	/// Second filter, checked against the same parent table; either filter accepting it is enough,
	/// so a document file definition is emitted even when only the matter filter includes
	/// DocumentFilePacket, and the reverse.
	/// </summary>
	public required UniversalMigrator.Agents.Include_DocumentFileCustomFieldDefinition
		Include_DocumentFileCustomFieldDefinition
	{
		protected get;
		init;
	}

	protected override async System.Collections.Generic.IAsyncEnumerable<object?> ConvertItemAsync(
		object?                                              Input,
		UniversalMigrator.Agents.QueryExtractorInputContext? InputContext,
		AgentContext?                                        AgentContext)
	{
		// Pass-through: the input, including null, is yielded once and unchanged, so one input
		// gives exactly one output.
		yield return Input;
	}

	protected override async System.Collections.Generic.IAsyncEnumerable<object> GetItemsAsync(
		System.Threading.CancellationToken Token)
	{
		// Each tuple names the stored status, the parent table, the field name and its field kind;
		// the matter fields get status New, while the email fields on document files get status
		// Original. Adding a definition means adding a tuple here.
		foreach(var item in new[]
		        {
			        (
				        Status: UniversalMigrator.Storage.PacketStatus.New,
				        Parent: UniversalMigrator.Storage.MigrationDbContextTables.MatterPacket,
				        Subject: UniversalMigrator.Storage.CustomFieldDefinitionPacketNames
				                                        .NetDocuments_Workspace_Id,
				        Kind: UniversalMigrator.Storage.CustomFieldDefinitionPacketKind.TextLine
			        ),
			        (
				        Status: UniversalMigrator.Storage.PacketStatus.New,
				        Parent: UniversalMigrator.Storage.MigrationDbContextTables.MatterPacket,
				        Subject: UniversalMigrator.Storage.CustomFieldDefinitionPacketNames
				                                        .Litigation_Hold,
				        Kind: UniversalMigrator.Storage.CustomFieldDefinitionPacketKind.CheckBox
			        ),
			        (
				        Status: UniversalMigrator.Storage.PacketStatus.New,
				        Parent: UniversalMigrator.Storage.MigrationDbContextTables.MatterPacket,
				        Subject: UniversalMigrator.Storage.CustomFieldDefinitionPacketNames
				                                        .Custom_Type,
				        Kind: UniversalMigrator.Storage.CustomFieldDefinitionPacketKind.TextLine
			        ),
			        (
				        Status: UniversalMigrator.Storage.PacketStatus.Original,
				        Parent: UniversalMigrator.Storage.MigrationDbContextTables.DocumentFilePacket,
				        Subject: UniversalMigrator.Storage.CustomFieldDefinitionPacketNames
				                                        .Email_Cc,
				        Kind: UniversalMigrator.Storage.CustomFieldDefinitionPacketKind.TextLine
			        ),
			        (
				        Status: UniversalMigrator.Storage.PacketStatus.Original,
				        Parent: UniversalMigrator.Storage.MigrationDbContextTables.DocumentFilePacket,
				        Subject: UniversalMigrator.Storage.CustomFieldDefinitionPacketNames
				                                        .Email_Class,
				        Kind: UniversalMigrator.Storage.CustomFieldDefinitionPacketKind.TextLine
			        ),
			        (
				        Status: UniversalMigrator.Storage.PacketStatus.Original,
				        Parent: UniversalMigrator.Storage.MigrationDbContextTables.DocumentFilePacket,
				        Subject: UniversalMigrator.Storage.CustomFieldDefinitionPacketNames
				                                        .Email_ConversationId,
				        Kind: UniversalMigrator.Storage.CustomFieldDefinitionPacketKind.TextLine
			        ),
			        (
				        Status: UniversalMigrator.Storage.PacketStatus.Original,
				        Parent: UniversalMigrator.Storage.MigrationDbContextTables.DocumentFilePacket,
				        Subject: UniversalMigrator.Storage.CustomFieldDefinitionPacketNames
				                                        .Email_From,
				        Kind: UniversalMigrator.Storage.CustomFieldDefinitionPacketKind.TextLine
			        ),
			        (
				        Status: UniversalMigrator.Storage.PacketStatus.Original,
				        Parent: UniversalMigrator.Storage.MigrationDbContextTables.DocumentFilePacket,
				        Subject: UniversalMigrator.Storage.CustomFieldDefinitionPacketNames
				                                        .Email_MessageId,
				        Kind: UniversalMigrator.Storage.CustomFieldDefinitionPacketKind.TextLine
			        ),
			        (
				        Status: UniversalMigrator.Storage.PacketStatus.Original,
				        Parent: UniversalMigrator.Storage.MigrationDbContextTables.DocumentFilePacket,
				        Subject: UniversalMigrator.Storage.CustomFieldDefinitionPacketNames
				                                        .Email_Subject,
				        Kind: UniversalMigrator.Storage.CustomFieldDefinitionPacketKind.TextLine
			        ),
			        (
				        Status: UniversalMigrator.Storage.PacketStatus.Original,
				        Parent: UniversalMigrator.Storage.MigrationDbContextTables.DocumentFilePacket,
				        Subject: UniversalMigrator.Storage.CustomFieldDefinitionPacketNames
				                                        .Email_To,
				        Kind: UniversalMigrator.Storage.CustomFieldDefinitionPacketKind.TextLine
			        )
		        })
		{
			// Both filters are asked about the same parent, and an entry is skipped only when
			// neither includes it; for example, with both filters rejecting MatterPacket, none of
			// the first three tuples is emitted.
			if(Include_MatterCustomFieldDefinition.Includes_Parent(item.Parent) ||
			   Include_DocumentFileCustomFieldDefinition.Includes_Parent(item.Parent))
			{
				// The id is computed from the parent table and subject name, not taken from any
				// source item.
				var localId = UniversalMigrator.Storage.Frame.AggregateId(item.Parent,
				                                                          item.Subject);

				// Original and Parent use nested initializers without new, so they set properties
				// on the objects the frame already exposes; those objects must be non-null or the
				// assignment throws. Create is called on the filled frame, and its result is what
				// gets yielded.
				yield return new UniversalMigrator.Storage.Frame<UniversalMigrator.Storage.CustomFieldDefinitionPacket>
				{
					Original =
					{
						Status       = item.Status,
						Id           = localId,
						Kind         = item.Kind,
						Subject      = item.Subject,
						Parent =
						{
							Type = item.Parent
						}
					}
				}.Create();
			}
		}
	}
}
