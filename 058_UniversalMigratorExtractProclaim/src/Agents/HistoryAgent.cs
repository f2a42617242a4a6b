/*
 * Turns each cached group of legacy history rows into migration packets. A row whose content file
 * is found on disk becomes a document file plus its latest version, and any other row becomes a
 * matter note. The enabled include flags decide which packet kinds are emitted.
 */
using System.Linq;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Proclaim.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Proclaim.Agents;

class HistoryAgent : Agent<IGrouping<string, History>, Include_Any>
{
	public required Include_MatterNote Include_MatterNote { protected get; init; }

	public required Include_DocumentFile Include_DocumentFile { protected get; init; }

	public required Include_DocumentFileVersion_Latest Include_DocumentFileVersion_Latest { protected get; init; }

	public required Include_DocumentContent_RootPath Include_DocumentContent_RootPath { protected get; init; }

	public required DocumentCodeToDocumentFileCache Cache { protected get; init; }

	public required ParticipantRoleCache Roles { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(IGrouping<string, History> Inputs, QueryExtractorInputContext InputContext)
	{
		// The row's position within its group feeds the packet Id, so rows sharing a file code
		// still get distinct Ids.
		foreach ((var Index, var Input) in Inputs.WithIndexes())
		{
			// Stays empty unless the code has exactly eight characters; File.Exists returns false
			// for an empty path, so such rows can only become notes.
			string? FilePath = "";

			// For example, code AB12CD34 with extension pdf resolves to AB/12/CD/AB12CD34.pdf
			// under the content root.
			if (Input.File_Code?.Length == 8)
			{
				FilePath = Include_DocumentContent_RootPath.JoinPath
				([
					Input.File_Code.Substring(0, 2),
					Input.File_Code.Substring(2, 2),
					Input.File_Code.Substring(4, 2),
					$"{Input.File_Code}.{Input.File_Extension}"
				]);
			}

			var FileExists = File.Exists(FilePath);

			// Every packet from this row shares this Id, which is how the version below points at
			// its document file.
			var Id = Frame.AggregateId(Input.File_Code ?? "", $"{Index}");

			#region HistoryToNotes

			// Notes and file packets test opposite values of FileExists, so one row never yields
			// both.
			if (Include_MatterNote.IsEnabled() && FileExists is false)
			{
				var Note = new NotePacket()
				{
					Id = Id,
					Subject = Input.Email_Subject,
					Description = TextMember.FromText(Input.Description),

					Date = Input.Created_At,

					Parent = PolymorphicIds.From(Input.MatterId, MigrationDbContextTables.MatterPacket),
				}
				.CreateIfValid();

				yield return Note!;
			}

			#endregion

			#region HistoryToDocumentFiles

			if (Include_DocumentFile.IsEnabled() && FileExists is true)
			{
				// Blank values are dropped before choosing between the description and the email
				// subject.
				var DocumentName = (new string?[]
				{
					Input.Description,
					Input.Email_Subject
				})
				.WhereIsNotBlank()
				.Coalesce();

				var FolderNameComponents = new List<string>();

				// A row without a known participant role adds no folder component.
				if (Roles.ById.TryGetValue(Input.ParticipantRoleId, null) is { } ParticipantRole)
				{
					FolderNameComponents.Add(ParticipantRole.Subject);
				}

				var DocumentNameWithoutExtension = DocumentName;
				var DocumentNameExtension = Input.File_Extension;

				var DocumentFile = new DocumentFilePacket()
				{
					Id = Id,

					ReferenceCode = Input.File_Code,

					Folder =
					{
						RelativePath = FolderNames.JoinFolderName(FolderNameComponents),
					},

					File =
					{
						Name = DocumentNameWithoutExtension,
						Extension = DocumentNameExtension,
					},

					Parent = PolymorphicIds.From(Input.MatterId, MigrationDbContextTables.MatterPacket),

					Created =
					{
						At = Input.Created_At
					},
				}
				.Create();

				yield return DocumentFile!;
			}

			// Needs the same on-disk file as the document file and links back to it through the
			// shared Id.
			if (Include_DocumentFileVersion_Latest.IsEnabled() && FileExists is true)
			{
				var DocumentFileVersion = new DocumentFileVersionPacket()
				{
					Id = Id,

					Content =
					{
						FromPath = FilePath!
					},

					DocumentFile =
					{
						Id = Id
					},

					Created =
					{
						At = Input.Created_At
					},
				}
				.Create();

				yield return DocumentFileVersion!;
			}

			#endregion
		}
	}

	/// <summary>
	/// Items are the cached groups of history rows.
	/// </summary>
	protected override IAsyncEnumerable<IGrouping<string, History>> GetItemsAsync(CancellationToken Token) => Cache.ByIds.ToAsyncEnumerable();
}
