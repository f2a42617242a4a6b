/*
 * Turns one legacy DocumentFile record into migration packets, each kind gated by its own include
 * switch. A record with a blank human file name yields a folder packet. Otherwise it yields a file
 * packet and a latest-version content packet. All packets share one aggregate id built from the
 * record id. The editing user comes from the username cache, and timestamps are converted to the
 * target time zone.
 */
#nullable enable
#pragma warning disable IDE0060

using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ClinicCases.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ClinicCases.Agents;

class DocumentFileAgent : Agent<DocumentFile, Include_Any>
{
	public required Include_DocumentFolder Include_DocumentFolder { protected get; init; }
	public required Include_DocumentFile Include_DocumentFile { protected get; init; }
	public required Include_DocumentFileVersion_Latest Include_DocumentFileVersion_Latest { protected get; init; }
	public required Include_DocumentContent_RootPath Include_DocumentContent_RootPath { protected get; init; }

	public required UserCache_ByUsername UserCache_ByUsername { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(
		DocumentFile Input,
		QueryExtractorInputContext InputContext)
	{
		// Folder, file and version all reuse this id, so the version packet points at its file by
		// setting DocumentFile.Id to the same value.
		var id = Frame.AggregateId($"{Input.Id}", "[MARKED ENDPOINT]");
		var userId = GetUserIdByUserName(Input.UserName, UserCache_ByUsername);

		var updatedAt = Input.Updated_At.WithTimeZone(TargetTimeZone.Value);

		// A blank human file name marks the record as a folder, so the folder branch and the two
		// file branches never both run for one record.
		var fileExists = Input.HumanFileName.IsNotBlank();
		if (Include_DocumentFolder.IsEnabled() && !fileExists)
		{
			var folderPath = FolderNames.JoinFolderName(Input.ContentPath);

			var folder = new Frame<DocumentFolderPacket>
			{
				Original =
				{
					Id = id,
					Folder = { RelativePath = folderPath },
					Parent = PolymorphicIds.From($"{Input.Matter_Id}", MigrationDbContextTables.MatterPacket),
					Updated = { At = updatedAt, By = PolymorphicIds.FromUser(userId) },
				},
			}.Create();

			yield return folder;
		}

		if (Include_DocumentFile.IsEnabled() && fileExists)
		{
			var filePath = FolderNames.JoinFolderName(Input.HumanFilePath);

			var (fileName, fileExtension) = FileNames.DeduplicateExtension(Input.HumanFileName, Input.HumanFileNameExtension);

			var file = new Frame<DocumentFilePacket>
			{
				Original =
				{
					Id = id,
					Folder = { RelativePath = filePath },
					File = { Name = fileName, Extension = fileExtension },
					Parent = PolymorphicIds.From($"{Input.Matter_Id}", MigrationDbContextTables.MatterPacket),
					Updated = { At = updatedAt, By = PolymorphicIds.FromUser(userId) },
				},
			}.Create();

			yield return file;
		}

		if (Include_DocumentFileVersion_Latest.IsEnabled() && fileExists)
		{
			// Segments are passed in order after the content root: for ContentPath [a, b] and
			// ContentFileName x they are cases, a, b, x.
			var path = Include_DocumentContent_RootPath.JoinPath(["cases", ..Input.ContentPath, Input.ContentFileName]);

			var fileContent = new Frame<DocumentFileVersionPacket>
			{
				Original =
				{
					Id = id,
					Content = { FromPath = path },
					DocumentFile = { Id = id },
					Updated = { At = Input.Updated_At.WithTimeZone(TargetTimeZone.Value) },
				},
			}.Create();

			yield return fileContent;
		}
	}
}
