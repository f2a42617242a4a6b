/*
 * Turns each cached contact into migration records: a document-file record holding the serialized
 * contact and, when enabled, a version record whose content is an activity report downloaded into
 * a local cache path. Contacts come from the contact cache, and the per-contact conversion runs
 * only when a default API client is available. Download failures become error records emitted just
 * before the version record they belong to, and that version record still carries the failure in
 * its status.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Obvano.Includes;
using UniversalMigrator.Connectivity.Obvano;
using UniversalMigrator.Common.Obvano.Caching;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Fixtures;

namespace UniversalMigrator.Extract.Obvano.Agents
{
	/// <summary>
	/// Function object that generates <see cref="DocumentFilePacket"/>
	/// and <see cref="DocumentFileVersionPacket"/> records from
	/// <see cref="ContactJson"/>.
	/// </summary>
	class ActivityReportDocumentFileAgent : Agent<ContactJson, Include_Any>
	{
		/// <summary>
		/// Options to include <see cref="DocumentFilePacket"/> records.
		/// </summary>
		public required Include_DocumentFile Include_DocumentFile
			{ protected get; init; }

		/// <summary>
		/// Options to include <see cref="DocumentFileVersionPacket"/> records.
		/// </summary>
		public required Include_DocumentFileVersion_Latest Include_DocumentFileVersion_Latest
			{ protected get; init; }

		/// <summary>
		/// Options to set the path of where to download object being referenced.
		/// </summary>
		public required Include_DocumentContent_CachePath Include_DocumentContent_CachePath
			{ protected get; init; }

		/// <summary>
		/// Contact API cache.
		/// </summary>
		public required ContactApiCache Cache
			{ protected get; init; }

		/// <summary>
		/// With no default API client, the empty sequence is returned, so neither the file record
		/// nor the version record is produced for this contact.
		/// </summary>
		protected override IAsyncEnumerable<object> ConvertItemAsync(
			ContactJson Input,
			QueryExtractorInputContext InputContext)
		{
			IAsyncEnumerable<object> Result =
				AsyncEnumerable.Empty<object>();

			ApiClient? ApiClient = this.ApiClients.DefaultClient; if (ApiClient != null)
				Result = ConvertItemAsync(Input, InputContext, ApiClient);

			return Result;
		}

		protected async IAsyncEnumerable<object> ConvertItemAsync(
			ContactJson Input,
			QueryExtractorInputContext InputContext,
			ApiClient ApiClient)
		{
			// A null contact id becomes the empty string here. The same aggregate id is the file
			// record's id and the version record's DocumentFile reference, which is what links the
			// two.
			String AggregateId =
				Frame.AggregateId(
					Files.Invoices,
					Input.Id ?? String.Empty);

			if (FlagOptions.IsEnabled(Include_DocumentFile))
			{
				yield return new Frame<DocumentFilePacket>
					{ Original =
						{ Id = AggregateId,
							Folder = { RelativePath = FolderNames.InvoicesFolder() },
							File = { Name = Files.Invoices,
								Extension = Files.Json },
							Parent = PolymorphicIds.From(
								Input.Id ?? String.Empty,
								MigrationDbContextTables.ContactPacket) },
						Source = { Content = Serialize(Input) } }
					.Create();
			}

			if (FlagOptions.IsEnabled(Include_DocumentFileVersion_Latest))
			{
				DateTimeOffset CreatedAt = DateTimeOffset.Now;
				// Ticks of the current local time serve as the version number, the display order
				// and part of the download file name, so a later run sorts after an earlier one.
				Int64 Version = CreatedAt.Ticks;
				String DocumentFileVersionId =
					Frame.AggregateId([AggregateId, $"{Version}"]);
				String DocumentFileVersionTable =
					MigrationDbContextTables.DocumentFileVersionPacket;
				// The path is the cache root, then the activity-report folder, then the folder
				// segments derived from the contact id, then a file name that joins the id with
				// the version and the content-files suffix.
				String DownloadPath =
					Include_DocumentContent_CachePath.JoinPath(
						[CachedFolders.ActivityReports,
							.. DocumentContentPacket.FolderizeId(Input.Id),
							Frame.AggregateId(
								[Input.Id ?? String.Empty,
									$"{Version}{Folders.ContentFiles}"])]);
				DocumentFileComparer
					DocumentFileComparer =
					new
						DocumentFileComparer
						{ FullPath = DownloadPath,
							Created_At = CreatedAt };
				// The download runs through the comparer, and a failure comes back as a returned
				// exception rather than being thrown.
				Exception?
					Exception =
					await
						DocumentFileComparer
							.AcquireAsync(
								()
								=>
								ApiClient.ActivityReports.DownloadAsync(
									Input.Id))
							.DefaultAwait();

				// Error records are tied to the version id, with the version table as their parent
				// type.
				IEnumerable<Frame<ErrorPacket>> Exceptions =
					Frame.FromExceptions(
						Exception,
						DocumentFileVersionId,
						ParentType: DocumentFileVersionTable);
				foreach (Frame<ErrorPacket> Error in Exceptions)
					yield return Error;

				// This record is produced even if the download failed; WithStatus records that
				// exception on it.
				yield return new Frame<DocumentFileVersionPacket>
					{ Original =
						{ Id =
						Frame.AggregateId(
							AggregateId,
							$"{Version}"),
							DisplayOrder =
							Version,
							Content =
							{ FromPath =
							DownloadPath },
							DocumentFile =
							{ Id =
							AggregateId },
							Created =
							{ At =
							CreatedAt } },
						Source = { Content = Serialize(Input) } }
					.Create()
					.WithStatus(Exception);
			}
		}

		protected override IAsyncEnumerable<ContactJson> GetItemsAsync(
			CancellationToken Token)
		=> this.Cache;
	}
}
