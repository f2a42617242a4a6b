/*
 * Extracts document attachments as document file packets with a single version, optionally caching
 * each file's content. When content inclusion is enabled, ConvertItemAsync reads the original file
 * through QueryClient and hands the stream to the content include, which returns a cached path and
 * any errors. It then yields the file packet followed by those error frames. Concurrency is capped
 * at the web request limit.
 */
using System.Collections.Generic;
using System.IO;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.PracticePanther.Unofficial.Agents;
using UniversalMigrator.Connectivity.PracticePanther.Unofficial;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PracticePanther.Unofficial.Agents
{
	internal class DocumentFileAgent : Agent<AttachmentListJson, Include_Any>
	{
		public required Include_DocumentFile Include_DocumentFile { protected get; init; }
		public required Include_DocumentFileVersion_Latest Include_DocumentFileVersion_Latest { protected get; init; }
		public required Include_DocumentContent_CachePath Include_DocumentContent { protected get; init; }

		public required AttachmentListApiCache Cache { protected get; init; }



		/// <summary>
		/// Limits how many attachments are converted at once, because each one may read a file
		/// through QueryClient.
		/// </summary>
		protected override int? Maximum_Concurrent_Items()
		{
			return AgentConcurrency.WebRequests;
		}

		protected override async IAsyncEnumerable<object> ConvertItemAsync(AttachmentListJson Input, QueryExtractorInputContext InputContext)
		{
			// This stays null when content is disabled or the file is missing, which leaves the
			// version without cached content.
			string? val = null;
			var err = new List<Frame<ErrorPacket>>();

			if (Include_DocumentContent.IsEnabled())
			{
				try
				{
					// The stream is disposed when the try block ends, after GetAsync has consumed
					// it.
					using var stream = await QueryClient.ReadFile(InputContext.QueryExtractorStep, Input.OriginalPath, TaskDependency);
					(val, err) = await Include_DocumentContent.GetAsync(Input.Name, stream);
				}
				catch (FileNotFoundException)
				{
					// Only a missing file is caught. It becomes one error frame naming the file
					// and path, and any other exception propagates.
					val = null;
					err = [
						new Frame<ErrorPacket>
						{
							Original =
							{
								First = $"Unable to locate original file for `{Input.Name}` at `{Input.OriginalPath}`."
							}
						}];
				}
			}

			// The file packet is yielded even when reading the content failed, so its metadata is
			// still produced.
			yield return new Frame<DocumentFilePacket>
			{
				Original =
				{
					Id = Input.Guid,
					FileName = Input.Name,
					Created =
					{
						At = Input.CreatedAt,
						By = PolymorphicIds.FromUser(Input.CreatedBy?.Guid ?? "")
					},
					Modified =
					{
						At = Input.CreatedAt
					},
					Number = Input.Version,
					History =
						{
							new DocumentFileVersionPacket
							{
								// The single history entry repeats the top-level version number
								// and creation details.
								Number = Input.Version,
								CachedContentFile = val,
								Created =
								{
									At = Input.CreatedAt,
									By = PolymorphicIds.FromUser(Input.CreatedBy?.Guid ?? "")
								}
							}
						},
					Parent = PolymorphicIds.FromInformationManagement(Input.ExternalPath),
					CustomFields = ParseDocumentFileCustomFields(Input)
				}
			}.CreateIfValid();

			// Error frames follow the file frame and are initialized before they are yielded.
			foreach (var frame in err)
				yield return frame.Initialize();
		}

		protected override IAsyncEnumerable<AttachmentListJson> GetItemsAsync(CancellationToken Token)
		{
			return Cache;
		}
	}
}
