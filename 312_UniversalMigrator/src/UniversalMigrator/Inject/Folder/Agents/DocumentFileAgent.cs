/*
 * Writes one migrated document to disk and returns the path it used. The agent reads the
 * document's available versions in display order and builds candidate paths from the parent, the
 * folder and each document template. While it holds a lock for the folder, it picks the first
 * candidate that does not exist yet. If every candidate exists, it adds a numeric suffix to the
 * last one. Each filtered version is then copied or symlinked to that one path, so a later
 * successful version overwrites an earlier one. Timestamps from the versions are applied first and
 * those from the document last.
 */
using Microsoft.EntityFrameworkCore;
using StringTokenFormatter;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Folder.Agents
{
	internal class DocumentFileAgent :
		Agent<DocumentFilePacket, Include_Any>
	{
		public required Include_DocumentFile Include_DocumentFile { protected get; init; }

		public required Include_DocumentFileVersion Include_DocumentFileVersion { protected get; init; }

		public required Include_DocumentFileVersion_Symlink Symlink { protected get; init; }

		/// <summary>
		/// The agent runs only when both the document-file and the version includes are enabled.
		/// The symlink include does not gate the agent; it only chooses how each version is
		/// deployed.
		/// </summary>
		protected override bool IsEnabled()
		{
			return base.IsEnabled()
				&& Include_DocumentFile.IsEnabled()
				&& Include_DocumentFileVersion.IsEnabled();
		}

		public required Map_Id_To_Final<DocumentCategoryPacket> DocumentCategories { protected get; init; }

		/// <summary>
		/// Maps a document's Id to the rows of its versions; InjectItemAsync reads this document's
		/// rows from Value_To_Rows.
		/// </summary>
		public required Map_Id_To_DocumentFileId<DocumentFileVersionPacket> Map_Id_To_DocumentFileId { get; init; }

		protected override async Task<string?> InjectItemAsync(
			Frame<DocumentFilePacket> Input,
			ConcurrentInjectorAgent9Context Context)
		{
			EasyProgressTracker? Tracker = null;

			string? ret = null;

			List<long> Should_DocumentFileId = Map_Id_To_DocumentFileId.Value_To_Rows[Input.Id].ToList();

			using MigrationDbContext DbContext = ContextFactory();

			// The query runs without change tracking and is materialised before the folder lock is
			// taken, so the lock covers only the path scan and the writes.
			var AllVersions = DbContext
				.DbSet<DocumentFileVersionPacket>()
				.AsNoTracking()
				.WhereRowIn(Should_DocumentFileId)
				.WhereStatusIsAvailable()
				.ByDisplayOrder()
				.ToList();

			List<string> ParentParts = PathParts(
				AgentOptions,
				Input.Final.Parent.Type,
				Input.Final.Parent.Id,
				Users,
				Contacts,
				Matters,
				MatterStages,
				PracticeAreas);

			List<string> FolderParts = PathParts_Folder(
				Input.Final.Folder.RelativePath,
				AgentOptions.Target_Path_Folder_Trimmer);

			var DocumentFieldSet = DocumentFieldSetFactory.Create(
				Input,
				AllVersions,
				AgentOptions.Target_Path_Document_Defaults,
				DocumentCategories);

			var Document_Extension = DocumentFieldSet.Document_Extension;

			// Yields one list of path parts per document template, in template order; that order
			// sets the priority of the candidate paths built below.
			var DocumentParts = PathParts_Document(
				AgentOptions.Target_Path_Document_Templates,
				DocumentFieldSet,
				AgentOptions.Target_Path_Document_Trimmer);

			Include_DocumentContent_CachePath
				.JoinPath([.. ParentParts]);

			Include_DocumentContent_CachePath
				.JoinPath([.. ParentParts, .. FolderParts]);

			List<string> AllTemplatePaths = DocumentParts
				.Select(DocumentParts => Include_DocumentContent_CachePath
					.JoinPath([.. ParentParts, .. FolderParts, .. DocumentParts]))
				.ToList();

			// The folder path is upper-cased in the key so that folders differing only in case
			// share one lock. This keeps two documents in the same folder from both choosing the
			// same free name.
			using var ScanLock = await ParentLock.LockAsync(
				(

					Input.Final.Parent.Id,
					Input.Final.Parent.Type,
					Input.Final.Folder.RelativePath.ToUpperInvariant()
				)
			).DefaultAwait();

			string

				FinalPath = string.Empty,

				BasePath = string.Empty;

			// Takes the first template path whose file, with the extension added, is missing.
			// Example: if A exists and B does not, FinalPath becomes B with its extension and
			// BasePath becomes B.
			foreach (var Path in AllTemplatePaths)
			{
				var PathWithExtension = WithExtension(Path, Document_Extension);

				if (File.Exists(PathWithExtension))
				{
					Context.Logger.Warning(
						$"File already exists, trying the next available: {{{nameof(PathWithExtension)}}}",
						PathWithExtension);
					continue;
				}

				FinalPath = PathWithExtension;

				BasePath = Path;

				break;
			}

			// Every candidate already exists, so the last template path becomes the base for
			// numbering.
			if (FinalPath.IsBlank())
			{
				string? pathBase = AllTemplatePaths.LastOrDefault();

				if (pathBase is not null)
				{
					BasePath = pathBase;
				}
			}

			if (FinalPath.IsBlank()
				&& BasePath.IsNotBlank())
			{
				Context.Logger.Information(
					$"All files exist."
					+ $" Appending an incremented number to the last.");

				var Dir = Path.GetDirectoryName(BasePath);

				var File = Path.GetFileName(BasePath);

				if (Dir is not null && File is not null)
				{
					// IgnorePatternWhitespace makes the regex skip the newlines and indentation of
					// this raw string. The file name and extension are escaped so that they match
					// literally.
					var RegexPattern =
						$"""
				^
				.*
				{RegularExpressions.Escape(File)}
				_(?<Value>[0-9]+)
				{RegularExpressions.Escape(Document_Extension)}
				$
				""";

					var RX = RegexPattern
						.Parse()
						.AsRegex(
							RegexOptions.IgnoreCase
							| RegexOptions.ExplicitCapture
							| RegexOptions.IgnorePatternWhitespace)
						.GetValue();

					// Only file names that match yield a number; the others drop out as null.
					// Example: Report_2 and Report_7 give Highest 7, so the new file is Report_8.
					// With no matches, DefaultIfEmpty(0) makes it Report_1.
					var Highest = Directory.GetFiles(Dir)
						.Select(x => new { FullPath = x, FileName = Path.GetFileName(x) })
						.Select(v => new { v.FullPath, v.FileName, Match = v.FileName.Parse().AsValues(RX).FirstOrDefault() })
						.Select(v => new { v.FullPath, v.FileName, v.Match, Number = v.Match.Parse().AsLong().TryGetValue() })
						.Select(v => v.Number)
						.WhereIsNotNull()
						.ToList()
						.DefaultIfEmpty(0)
						.Max();

					var NewNumber = Highest + 1;

					var NewFile = $"{File}_{NewNumber}";

					FinalPath = Path.Combine(Dir, WithExtension(NewFile, Document_Extension));
				}

			}

			// Reached when there were no template paths at all, or when the base path had no
			// directory or file name.
			if (FinalPath.IsBlank())
			{
				throw new FileNotFoundException(
					"No suitable destination file path found, use the underscore digit scheme to guarantee a fallback.");
			}

			Context.Logger.Information(
				$"File target path of {{{nameof(FinalPath)}}}",
				FinalPath);

			string? dirpath = Path.GetDirectoryName(
				FinalPath);

			if (dirpath is not null)
			{
				Directory.CreateDirectory(
					dirpath);
			}

			// This check runs only after the target directory has been created.
			if (AllVersions.Count == 0)
			{
				throw new NoVersionsException();
			}

			var FilteredVersions = Include_DocumentFileVersion.Filter(
				AllVersions);

			foreach (var Version in FilteredVersions)
			{
				await using var DisposableTracker = ProgressTrackers
					.WithParameters(
						Version,
						ContextFactory,
						this.GetType().GetFriendlyNameFull())
					.Create(out Tracker);

				Context.Logger.Information(
					$"Injecting version: {{{nameof(Version.Row)}}}",
					Version.Row);

				bool Success = false;

				// A failure to create the directory is ignored here; if the directory is missing,
				// the deploy below fails and is logged.
				try
				{
					string? Path = System.IO.Path.GetDirectoryName(FinalPath);

					if (Path.IsNotBlank())
					{
						Directory.CreateDirectory(Path);
					}
				}
				catch (Exception IgnoreException)
				{
					IgnoreException.Ignore();
				}

				// A failed version is recorded on its tracker and logged, and the loop moves on to
				// the next version. ret is set only by a version that succeeds.
				try
				{
					if (Symlink.IsEnabled())
					{
						await DeploySymLinkAsync(FinalPath, Version)
							.DefaultAwait();
					}
					else
					{
						await DeployFileAsync(FinalPath, Version)
							.DefaultAwait();
					}

					ret = FinalPath;

					SetResultValues(
						Version.Result,
						ret);

					Success = true;

					ScanLock?.Dispose();
				}
				catch (Exception XX)
				{
					Tracker.Error(XX);

					Context.Logger.Error(XX);
				}

				// Version timestamps are set only after a successful deploy, and errors while
				// setting them are swallowed.
				try
				{
					if (Success)
					{
						DateTime? d1 = Version.Final.Created.At?.UtcDateTime;

						if (d1.HasValue)
						{
							DateTime d2 = d1.GetValueOrDefault();

							File.SetCreationTimeUtc(FinalPath, d2);
						}
					}
				}
				catch (Exception IgnoreException)
				{
					IgnoreException.Ignore();
				}

				try
				{
					if (Success)
					{
						DateTime? d1 = Version.Final.Updated.At?.UtcDateTime;

						if (d1.HasValue)
						{
							DateTime d2 = d1.GetValueOrDefault();

							File.SetLastWriteTimeUtc(FinalPath, d2);
						}
					}
				}
				catch (Exception IgnoreException)
				{
					IgnoreException.Ignore();
				}
			}

			// A blank ret means no version was deployed, either because the filter returned none
			// or because every deploy failed.
			if (ret.IsBlank())
			{
				throw new InvalidOperationException(
					"A document file must have at least one valid version.");
			}

			// Applied after the loop, so the document's own timestamps replace those of the last
			// version.
			try
			{
				if (ret is not null)
				{
					DateTime? d1 = Input.Final.Created.At?.UtcDateTime;

					if (d1.HasValue)
					{
						DateTime d2 = d1.GetValueOrDefault();

						File.SetCreationTimeUtc(FinalPath, d2);
					}
				}
			}
			catch (Exception IgnoreException)
			{
				IgnoreException.Ignore();
			}

			try
			{
				if (ret is not null)
				{
					DateTime? d1 = Input.Final.Updated.At?.UtcDateTime;

					if (d1.HasValue)
					{
						DateTime d2 = d1.GetValueOrDefault();

						File.SetLastWriteTimeUtc(FinalPath, d2);
					}
				}
			}
			catch (Exception IgnoreException)
			{
				IgnoreException.Ignore();
			}

			return
				ret;
		}

		private async Task DeployFileAsync(
			string FinalPath,
			Frame<DocumentFileVersionPacket> Version)
		{
			using Stream Source = Version.Final.Content.GetStream();

			// File.Create truncates any file already at the path, which lets each later version
			// replace the earlier one.
			using var Dest = File.Create(FinalPath);

			await Source.CopyToAsync(Dest)
				.DefaultAwait();
		}

		/// <summary>
		/// Links to the version's source file when its FromPath names an existing file; otherwise
		/// it falls back to copying the content stream.
		/// </summary>
		private async Task DeploySymLinkAsync(
			string FinalPath,
			Frame<DocumentFileVersionPacket> Version)
		{
			bool PathExists = true;

			try
			{

				if (Version.Final.Content.FromPath.IsBlank()
					|| !File.Exists(Version.Final.Content.FromPath))
				{
					PathExists = false;
				}
			}
			catch (Exception XX)
			{
				XX.Ignore();

				PathExists = false;
			}

			if (PathExists)
			{
				// File.CreateSymbolicLink fails if the path is already taken, so any earlier file
				// is deleted first; File.Delete does not throw when the file is absent.
				File.Delete(FinalPath);

				File.CreateSymbolicLink(FinalPath, Version.Final.Content.FromPath);
			}
			else
			{
				await DeployFileAsync(
					FinalPath,
					Version)
					.DefaultAwait();
			}
		}

		/// <summary>
		/// Per-folder concurrency control for the filesystem *and* by extension the logical document files themselves.
		/// </summary>
		protected AsyncLockPool<(
			string ParentId,

			string ParentType,

			string FolderNameAllCaps)>

			ParentLock { get; } = new();
	}
}
