/*
 * Maps each legacy DocumentFileVersion row to one DocumentFileVersionPacket when its include
 * switch is enabled, and yields nothing otherwise. The agent's id helpers convert the ids of the
 * version, its parent document and its creating and updating users. Both timestamps are shifted
 * into the target time zone.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.RalteFen.Legacy;
using UniversalMigrator.Storage;


namespace UniversalMigrator.Extract.RalteFen.Agents;


internal class DocumentFileVersionAgent: Agent<DocumentFileVersion, Include_Any>
{
	public required Include_DocumentFileVersion	Include_DocumentFileVersion	{ protected get; init; }

	protected override async IAsyncEnumerable<object>	ConvertItemAsync(DocumentFileVersion Input, QueryExtractorInputContext InputContext)
	{
		var	Id				= GetDocumentFileVersionId(Input.Id);
		var	PacketInstance	= MigrationDbContextTables.DocumentFileVersionPacket;
		// User ids are resolved before the include check, so they are computed even when no packet
		// is produced.
		var	Updated_ById	= GetUserId(Input.Updated_ById);
		var	Created_ById	= GetUserId(Input.Created_ById);

		if (Include_DocumentFileVersion.IsEnabled())
		{
			Frame<DocumentFileVersionPacket>	Output	= new()
			{
				Original	=
				{
					Id				= Id,
					DisplayOrder	= Input.DisplayOrder,
					Content			=
					{
						FromPath		= Input.ContentPath
					},
					DocumentFile	=
					{
						Id				= GetDocumentFileId(Input.DocumentId)
					},
					Created			=
					{
						At				= Input.Created_At.WithTimeZone(TargetTimeZone.Value),
						By				= PolymorphicIds.FromUser(Created_ById)
					},
					Updated			=
					{
						At				= Input.Updated_At.WithTimeZone(TargetTimeZone.Value),
						By				= PolymorphicIds.FromUser(Updated_ById)
					}
				}
			};
			// Unlike the contact category agent, this one calls Create without WithMeta.
			yield return Output.Create();
		}
	}
}
