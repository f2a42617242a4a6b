/*
 * Turns each legacy Document row into up to two migration frames: a document file packet and a
 * document file version packet. Each frame is emitted only when its own include flag is enabled.
 * Both frames share the same string Id, the same resolved creator and updater, and timestamps
 * converted to the target time zone. The version frame points back to the file frame by setting
 * DocumentFile.Id to that shared Id. Inactive rows are still emitted, but marked WasDestroyed
 * rather than Current.
 */
namespace UniversalMigrator.Extract.MireLia.Agents;

using Storage;
using UniversalMigrator.Agents;
using Legacy;

internal class DocumentAgent : Agent<Document, Include_Any>
{
	public required Include_DocumentFile Include_DocumentFile { protected get; init; }
	public required Include_DocumentFileVersion_Latest Include_DocumentFileVersion { protected get; init; }
	public required UserCache_ByReferenceCode UserCache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(Document Input, QueryExtractorInputContext InputContext)
	{
		var Id = $"{Input.Id}";

		// Creator and updater are looked up once and reused by both frames, so both packets carry
		// identical user references.
		var Created_By = GetUserId_ByReferenceCode(Input.Created_By, UserCache);
		var Updated_By = GetUserId_ByReferenceCode(Input.Updated_By, UserCache);

		// The flag falls back to false when unset, so neither packet is produced unless explicitly
		// enabled.
		if (FlagOptions.IsEnabled(Include_DocumentFile, false)) yield return new Frame<DocumentFilePacket>
		{
			Original = { Status = Input.IsActive ? PacketStatus.Current : PacketStatus.WasDestroyed, Id = Id,
				File = { Name = Input.Description, Extension = Input.FileNameExtension, },

				Parent = PolymorphicIds.From($"{Input.Matter_Id}", MigrationDbContextTables.MatterPacket),
				DocumentCategory = { Id = Input.Document_Category_Id },
			
				Created = { At = Input.Created_At.WithTimeZone(TargetTimeZone.Value), By = PolymorphicIds.FromUser(Created_By) },
				Updated = { At = Input.Updated_At.WithTimeZone(TargetTimeZone.Value), By = PolymorphicIds.FromUser(Updated_By) },
			},
		}.CreateIfValid();

		if (FlagOptions.IsEnabled(Include_DocumentFileVersion, false)) yield return new Frame<DocumentFileVersionPacket>
		{
			Original = { Status = Input.IsActive ? PacketStatus.Current : PacketStatus.WasDestroyed, Id = Id,
				Content = { FromPath = Input.Doc_Folder + Input.Doc_Name, },
				File = { Name = Input.Description, Extension = Input.FileNameExtension },
				DocumentFile = { Id = Id },
			
				Created = { At = Input.Created_At.WithTimeZone(TargetTimeZone.Value), By = PolymorphicIds.FromUser(Created_By) },
				Updated = { At = Input.Updated_At.WithTimeZone(TargetTimeZone.Value), By = PolymorphicIds.FromUser(Updated_By) },

				Meta = { ContentSize = Input.Doc_Size },
			},
		}.CreateIfValid();
	}
}
