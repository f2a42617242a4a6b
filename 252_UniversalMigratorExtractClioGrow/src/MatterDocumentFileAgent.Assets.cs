using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.ClioGrow;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ClioGrow.Agents
{
	/// <summary>
	/// The asset records that MatterDocumentFileAgent.cs describes a matter's files with (a stub per file
	/// whose content is downloaded when it is first read, the content, the error of a file), and how
	/// they become the store's document frames (<see cref="ToFramesAsync"/>): the file under its
	/// matter, and with the latest version its content, downloaded into the content cache. The types
	/// are nested, so their names stay inside this agent.
	/// </summary>
	internal partial class MatterDocumentFileAgent
	{
		/// <summary>
		/// Where an error arose: the option instance that was being carried out.
		/// </summary>
		internal sealed record Callstack(string InstanceId)
		{
			public static Callstack Context(string InstanceId) => new(InstanceId);
		}

		/// <summary>
		/// A file that could not be described or downloaded: the error, the file's id, where it arose
		/// and the item of the run it belongs to.
		/// </summary>
		internal sealed record ErrorPacket(Exception Exception, string? Item, Callstack Callstack, string LoggingIdentifier);

		/// <summary>
		/// Whether a file came with an e-mail that was sent.
		/// </summary>
		internal sealed record DocumentMailMetadata
		{
			public bool Is_Sent { get; init; }
		}

		/// <summary>
		/// A file's content, read from the downloaded file before that is deleted.
		/// </summary>
		internal sealed class AssetContent(byte[] Bytes, TemporaryFile File)
		{
			public byte[] Bytes { get; } = Bytes;

			/// <summary>
			/// The downloaded file that the content was read from (deleted once the download is done).
			/// </summary>
			public string SourcePath { get; } = File.FullPath;
		}

		/// <summary>
		/// A downloaded file: its content and its categories.
		/// </summary>
		internal sealed record SourceAssetDescriptorResult
		{
			public required AssetContent Content { get; init; }
			public string[] Category_List { get; init; } = [];
		}

		/// <summary>
		/// A file of a matter as the listing describes it; <see cref="AssetContent"/> downloads it when
		/// first read (a <see cref="SourceAssetDescriptorResult"/>, or an <see cref="ErrorPacket"/>).
		/// </summary>
		internal sealed record DocumentFileAssetStubResult
		{
			public long? MatterId { get; init; }
			public long? Id { get; init; }
			public string? Filename { get; init; }
			public string? DownloadUrl { get; init; }
			public string? Mime_Type { get; init; }
			public bool Archived { get; init; }

			/// <summary>
			/// A <see cref="DateTimeJson"/> or a <see cref="DateTime"/> as the listing gives it.
			/// </summary>
			public object? File_Creation_DateTime { get; init; }

			public object? File_Modification_DateTime { get; init; }
			public string[] Category_List { get; init; } = [];
			public required Lazy<Task<object>> AssetContent { get; init; }
			public DocumentMailMetadata? EmailMeta { get; init; }
		}

		private static DateTimeOffset? GetDate(object? Value) => Value switch
		{
			DateTimeJson Json when Json.Iso != default => new DateTimeOffset(DateTime.SpecifyKind(Json.Iso, DateTimeKind.Utc)),
			DateTime Date when Date != default => new DateTimeOffset(DateTime.SpecifyKind(Date, DateTimeKind.Utc)),
			_ => null,
		};

		/// <summary>
		/// The agent's records as store frames: a stub gives its file (where documents are wanted) and
		/// its latest version (where versions are), whose content is downloaded into the content cache
		/// where that is set; a failed download gives the version's error frames instead of its content.
		/// An error gives its error frames.
		/// </summary>
		private async IAsyncEnumerable<object> ToFramesAsync(IAsyncEnumerable<object> Items, QueryExtractorInputContext InputContext)
		{
			await foreach (var Item in Items.WithCancellation(InputContext.Token).DefaultAwait())
			{
				switch (Item)
				{
					case ErrorPacket Error:
						foreach (var Frame in Storage.Frame.FromExceptions(Error.Exception))
							yield return Frame;
						break;

					case DocumentFileAssetStubResult Stub:
						var FileId = $"{Stub.Id}";
						var Name = Path.GetFileNameWithoutExtension(Stub.Filename.EmptyIfNull());
						var Extension = Path.GetExtension(Stub.Filename.EmptyIfNull()).TrimStart('.');

						if (Include_DocumentFile.IsEnabled())
						{
							yield return new Frame<DocumentFilePacket>
							{
								Original =
								{
									Id = FileId,
									Status = Stub.Archived ? PacketStatus.Archived : PacketStatus.Active,
									File = { Name = Name, Extension = Extension },
									Parent = PolymorphicIds.From($"{Stub.MatterId}", MigrationDbContextTables.MatterPacket),
									Created = { At = GetDate(Stub.File_Creation_DateTime) },
									Updated = { At = GetDate(Stub.File_Modification_DateTime) },
								},
								Source = { Content = Serialize(Stub with { AssetContent = null! }) ?? "", View_Url = Stub.DownloadUrl ?? "" },
							}.Create();
						}

						if (Include_DocumentFileVersion_Latest.IsEnabled())
						{
							var Content_Path = string.Empty;
							if (Include_DocumentContent.IsEnabled())
							{
								switch (await Stub.AssetContent.Value.DefaultAwait())
								{
									case SourceAssetDescriptorResult Descriptor:
										Content_Path = Include_DocumentContent.JoinPath([.. DocumentContentPacket.FolderizeId(FileId), new[] { FileId, Extension }.WhereIsNotBlank().JoinDot(1)]);
										Directory.CreateDirectory(Path.GetDirectoryName(Content_Path)!);
										await File.WriteAllBytesAsync(Content_Path, Descriptor.Content.Bytes, InputContext.Token).DefaultAwait();
										break;
									case ErrorPacket Error:
										foreach (var Frame in Storage.Frame.FromExceptions(Error.Exception, FileId, MigrationDbContextTables.DocumentFileVersionPacket))
											yield return Frame;
										break;
								}
							}

							yield return new Frame<DocumentFileVersionPacket>
							{
								Original =
								{
									Id = FileId,
									DocumentFile = { Id = FileId },
									File = { Name = Name, Extension = Extension },
									Content = { FromPath = Content_Path },
									Created = { At = GetDate(Stub.File_Modification_DateTime) },
								},
							}.Create();
						}
						break;

					default:
						yield return Item;
						break;
				}
			}
		}
	}

	/// <summary>
	/// The source data of an item, as MatterDocumentFileAgent.cs reads it: the frames that the item's
	/// files are described for, and the token that stops their reading.
	/// </summary>
	internal sealed class MatterDocumentSourceData(IEnumerable<Frame> Frames, CancellationToken Canceller) : IAsyncEnumerable<Frame>
	{
		public CancellationToken Canceller { get; } = Canceller;

		public IAsyncEnumerator<Frame> GetAsyncEnumerator(CancellationToken Token = default) => Frames.ToAsyncEnumerable().GetAsyncEnumerator(Token);
	}

	/// <summary>
	/// The members of the input context, the frames, the options and the downloaded files that
	/// MatterDocumentFileAgent.cs reads.
	/// </summary>
	internal static class MatterDocumentFileAgentMembers
	{
		private static readonly ConditionalWeakTable<Frame, object> Tags = new();

		extension(QueryExtractorInputContext Context)
		{
			/// <summary>
			/// An item is described once: its source data is one frame, with no error tagged to it.
			/// </summary>
			public MatterDocumentSourceData SourceData => new([new Frame<DocumentFilePacket>()], Context.Token);

			/// <summary>
			/// The item's row in the run.
			/// </summary>
			public string LoggingIdentifier => $"{Context.Row}";
		}

		extension(Frame Frame)
		{
			/// <summary>
			/// What is tagged to a frame (an error of its source); nothing unless tagged.
			/// </summary>
			public object? Tag
			{
				get => Tags.TryGetValue(Frame, out var Value) ? Value : null;
				set
				{
					Tags.Remove(Frame);
					if (value is not null)
						Tags.Add(Frame, value);
				}
			}
		}

		extension(IFlagOption Option)
		{
			/// <summary>
			/// The option that is carried out, by its type's name.
			/// </summary>
			public string InstanceId => Option.GetType().Name;
		}

		extension(TemporaryFile File)
		{
			/// <summary>
			/// The downloaded file's bytes, read at once (the file is deleted when its download is done);
			/// a download that gave no file (a failed status, no address) is missing content.
			/// </summary>
			public byte[] ToFlowByture(CancellationToken Canceller)
			{
				Canceller.ThrowIfCancellationRequested();
				return System.IO.File.ReadAllBytes(File?.FullPath ?? throw FrameExceptions.MissingDocumentContent());
			}
		}
	}
}
