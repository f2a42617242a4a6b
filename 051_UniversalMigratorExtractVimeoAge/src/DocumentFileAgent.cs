/*
 * Turns each traversal context into migration packets, according to the Include_ options set at
 * construction. A user becomes a contact, an email address and a matter, all sharing the user's
 * id. A folder becomes a document folder under that user's matter. A video becomes a document file
 * with a duration custom field and a description note, plus one downloaded version with its own
 * custom fields for each selected download. Error contexts become error packets.
 */
using Strings;

namespace UniversalMigrator.Extract.Vimeo.Agents;

partial class DocumentFileAgent : Agent<
	DocumentFileContext,
	Include_Any>
{
	#region Required Options

	/// <summary>
	/// Each required option gates one kind of packet below; it can only be set in an object
	/// initializer and read by this class or derived ones.
	/// </summary>
	public required Include_Contact Include_Contact
	{
		protected get;
		init;
	}

	public required Include_ContactEmailAddress Include_ContactEmailAddress
	{
		protected get;
		init;
	}

	public required Include_Matter Include_Matter
	{
		protected get;
		init;
	}

	public required Include_DocumentFolder Include_DocumentFolder
	{
		protected get;
		init;
	}

	public required Include_DocumentFile Include_DocumentFile
	{
		protected get;
		init;
	}

	public required Include_DocumentFileNote Include_DocumentFileNote
	{
		protected get;
		init;
	}

	public required Include_DocumentFileVersion Include_DocumentFileVersion
	{
		protected get;
		init;
	}

	public required Include_DocumentFileCustomFieldValue Include_DocumentFileCustomFieldValue
	{
		protected get;
		init;
	}

	public required Include_DocumentFileVersionCustomFieldValue Include_DocumentFileVersionCustomFieldValue
	{
		protected get;
		init;
	}


	/// <summary>
	/// Root under which downloaded version files are cached; ConvertItemAsync joins it with a
	/// per-video folder and the version id to form each file path.
	/// </summary>
	public required Include_DocumentContent_CachePath Include_DocumentContent_CachePath
	{
		protected get;
		init;
	}

	#endregion

	/// <summary>
	/// Items are converted under the same web-request limit that the traversal uses for its merged
	/// listings.
	/// </summary>
	protected override Int32? Maximum_Concurrent_Items() => AgentConcurrency.WebRequests;

	protected override async IAsyncEnumerable<Object> ConvertItemAsync(
		DocumentFileContext Group,
		QueryExtractorInputContext InputContext)
	{
		switch (Group.Content)
		{
			case UserJson User_when:
				if (Include_Contact.IsEnabled())
				{
					// The contact, email and matter all use the user id, so the email's parent and
					// the matter's client contact both resolve to this contact.
					var id = $"{User_when.Id}";

					// The display name is split into a kind and name parts that fill the contact's
					// separate name fields.
					ContactPacket.ParsePersonName(
						 FullName: User_when.Name,
						 Type: out var kind,
						 Prefix: out var prefix,
						 First: out var firstName,
						 Middle: out var middleName,
						 Last: out var lastName,
						 Suffix: out var suffix);

					var contact = new Frame<ContactPacket>
					{
						Original =
						{
							Id = id,
							Kind = kind,
							FullName = User_when.Name ?? StringTable.GetString29(),
							Prefix = prefix,
							FirstName = firstName,
							MiddleName = middleName,
							LastName = lastName,
							Suffix = suffix,
						},

						Source =
						{
							Content = Serialize(User_when),
							View_Url = GetViewUrl(User_when)
						}
					}.Create();

					yield return contact;
				}

				if (Include_ContactEmailAddress.IsEnabled())
				{
					var id = $"{User_when.Id}";

					var parentId = $"{User_when.Id}";
					var parentTable = MigrationDbContextTables.ContactPacket;

					var email = new Frame<EmailAddressPacket>
					{
						Original =
						{
							Id = id,

							Value = User_when.Email ?? StringTable.GetString29(),
							Parent = PolymorphicIds.From(parentId, parentTable)
						}
					}.CreateIfValid();

					yield return email;
				}

				if (Include_Matter.IsEnabled())
				{
					var id = $"{User_when.Id}";

					var matter = new Frame<MatterPacket>
					{
						Original =
						{
							Id = id,

							Subject = User_when.Name ?? StringTable.GetString29(),

							ClientContact =
							{
								Id = id
							}
						},

						Source =
						{
							Content = Serialize(User_when),
							View_Url = GetViewUrl(User_when)
						}
					}.Create();

					yield return matter;
				}

				break;

			case FolderJson Folder_when:
				{
					if (!Include_DocumentFolder.IsEnabled())
						yield break;

					var id = $"{Folder_when.Id}";

					// RelativePath already ends with this folder's own segment, because the
					// traversal appended it to FolderPath when the folder was listed; the parent
					// is the matter built from the owning user's id.
					var folder = new Frame<DocumentFolderPacket>
					{
						Original =
						{
							Id = id,

							Folder =
							{
								RelativePath = FolderNames.JoinFolderName(Group.FolderPath),
							},

							Parent = PolymorphicIds
								.From($"{Group.UserId}", MigrationDbContextTables.MatterPacket),

							Created =
							{
								At = Folder_when.Created_Time
							},

							Updated =
							{
								At = Folder_when.Modified_Time
							}
						},

						Source =
						{
							Content = Serialize(Folder_when),
							View_Url = GetViewUrl(Folder_when)
						}
					}.Create();

					yield return folder;
				}

				break;

			case VideoJson Video_when:
				{
					// Downloads are sorted by ascending size, so the file extension comes from the
					// largest download and each version's DisplayOrder is its position in that
					// order.
					var virtualPath = Video_when.Download.EmptyIfNull().OrderBy(x => x.Size).ToList();
					var finalExtension = virtualPath.LastOrDefault()?.TryGetExtension();
                    var fileId = $"{Video_when.Id}";

					if (Include_DocumentFile.IsEnabled())
					{
						var documentName = Video_when.Name ?? StringTable.GetString29();
						var documentExtension = finalExtension ?? StringTable.GetString29();
						// A video with no downloads is still recorded as a document, but marked
						// Deleted.
						var documentStatus = Video_when.Download.EmptyIfNull().Any()
							? PacketStatus.Active
							: PacketStatus.Deleted;

						var document = new Frame<DocumentFilePacket>
						{
							Original =
							{
								Status = documentStatus,

								Id = fileId,

								Folder =
								{
									RelativePath = FolderNames.JoinFolderName(Group.FolderPath),
								},

								File =
								{
									Name = documentName,
									Extension = documentExtension
								},

								Parent = PolymorphicIds
								.From($"{Group.UserId}", MigrationDbContextTables.MatterPacket),

								Created =
								{
									At = Video_when.Created_Time
								},

								Updated =
								{
									At = Video_when.Modified_Time
								}
							},

							Source =
							{
								Content = Serialize(Video_when),
								View_Url = GetViewUrl(Video_when)
							}
						}.Create();

						yield return document;
					}

					if (Include_DocumentFileCustomFieldValue.IsEnabled())
					{
						// Duration is read as seconds: 90 becomes a TimeSpan of 1 minute 30
						// seconds.
						var duration = TimeSpan.FromSeconds(Video_when.Duration);

						// Each tuple names the owner row, its table, a field definition and the
						// value; the value id joins owner and definition, while the definition id
						// joins table and definition, so every file shares one definition per
						// field.
						foreach (var (ownerId, ownerTable, definitionName, value) in new[]
						{
							(fileId, MigrationDbContextTables.DocumentFilePacket, Custom_Duration, CustomFieldValuePacket.StringValue(duration)),
						})
						{
							var customFieldValue = new Frame<CustomFieldValuePacket>
							{
								Original =
								{
									Id = Frame.AggregateId(ownerId, definitionName),
									Value = value,

									Parent = PolymorphicIds
										.From(ownerId, ownerTable),

									CustomFieldDefinition =
									{
										Id = Frame.AggregateId(ownerTable, definitionName),
									}
								}
							}.CreateIfValid();

							yield return customFieldValue;
						}
					}

					if (Include_DocumentFileNote.IsEnabled())
					{
						// The note reuses the file id as its own id and hangs off the file, giving
						// one description note keyed by each video's file id.
						var descriptionNote = new Frame<NotePacket>
						{
							Original =
							{
								Id = fileId,

								Description = TextMember.FromText(Video_when.Description),

								Parent = PolymorphicIds
									.From(fileId, MigrationDbContextTables.DocumentFilePacket),
							}
						}.CreateIfValid();

						yield return descriptionNote;
					}

					// The version option selects from the indexed downloads rather than acting as
					// a plain on/off check; Order is the download's index in size order.
					foreach (var (Order, Version) in Include_DocumentFileVersion.Filter(virtualPath.WithIndexes()))
					{
						var versionHeight = Version.Height;
						var versionWidth = Version.Width;
						var versionFps = Version.Fps;
						var versionQuality = Version.Quality;
						var versionRendition = Version.Rendition;

						var versionDetails = $"{versionQuality}{StringTable.GetString43()}{versionRendition}{StringTable.GetString44()}{versionHeight}{StringTable.GetString45()}{versionWidth}{StringTable.GetString43()}{versionFps}{StringTable.GetString46()}";

						// The version id joins the file id with the quality, rendition, height,
						// width and fps text, so two downloads of one video get different ids
						// whenever any of those values differ.
						var versionId = Frame.AggregateId(fileId, versionDetails);

						var extension = Version.TryGetExtension();

						// The file goes under the cache root in .Downloads, then the folder
						// segments FolderizeId makes from the video id, then the version id with
						// the download's extension.
						var storagePath =
							Include_DocumentContent_CachePath
							.JoinPath([
								".Downloads",
								.. DocumentContentPacket.FolderizeId(Video_when.Id),
								$"{versionId}.{extension}"]);

						var com = new DocumentFileComparer
						{
							FullPath = storagePath,
							Created_At = Version.Created_Time,
						};

						// AcquireAsync hands back the download failure, if any, as a value; it
						// becomes error frames for this version id and also sets the version
						// packet's status, so the version is still emitted.
						Exception? exception = await com.AcquireAsync(() => Group.ApiClient.DocumentVersions.DownloadAsync(Version, default));

						var documentFileVersionErrors = Frame.FromExceptions(exception, versionId, MigrationDbContextTables.DocumentFileVersionPacket);

						foreach (var documentFileVersionError in documentFileVersionErrors)
						{
							yield return documentFileVersionError;
						}

						var documentFileVersion = new Frame<DocumentFileVersionPacket>
						{
							Original =
							{
								Id = versionId,
								DisplayOrder = Order,
								ReferenceCode = versionDetails,

								Content =
								{
									FromPath = storagePath
								},

								DocumentFile =
								{
									Id = fileId
								},

								Created =
								{
									At = Version.Created_Time
								},
							},

							Source =
							{
								Content = Serialize(Version),
								View_Url = GetViewUrl(Version)
							}
						}.CreateIfValid().WithStatus(exception);

						yield return documentFileVersion;


						// Version fields repeat the video's duration and add this download's
						// height, width, quality, rendition and fps, each keyed to the version id.
						if (Include_DocumentFileVersionCustomFieldValue.IsEnabled())
						{
							var duration = TimeSpan.FromSeconds(Video_when.Duration);

							foreach (var (ownerId, ownerTable, definitionName, value) in new[]
							{
								(versionId, MigrationDbContextTables.DocumentFileVersionPacket, Custom_Duration ,CustomFieldValuePacket.StringValue(duration)),
								(versionId, MigrationDbContextTables.DocumentFileVersionPacket, CustomFieldDefinitionPacketNames.Height ,CustomFieldValuePacket.StringValue(Version.Height)),
								(versionId, MigrationDbContextTables.DocumentFileVersionPacket, Custom_Width ,CustomFieldValuePacket.StringValue(Version.Width)),
								(versionId, MigrationDbContextTables.DocumentFileVersionPacket, Custom_Quality ,CustomFieldValuePacket.StringValue(Version.Quality)),
								(versionId, MigrationDbContextTables.DocumentFileVersionPacket, Custom_Rendition ,CustomFieldValuePacket.StringValue(Version.Rendition)),
								(versionId, MigrationDbContextTables.DocumentFileVersionPacket, Custom_Fps ,CustomFieldValuePacket.StringValue(Version.Fps)),
						})
							{
								var customFieldValue = new Frame<CustomFieldValuePacket>
								{
									Original =
									{
										Id = Frame.AggregateId(ownerId, definitionName),
										Value = value,

										Parent = PolymorphicIds
											.From(ownerId, ownerTable),

										CustomFieldDefinition =
										{
											Id = Frame.AggregateId(ownerTable, definitionName),
										}
									}
								}.CreateIfValid();

								yield return customFieldValue;
							}
						}
					}
				}
				break;


			case Exception Exception_when:

				// Error contexts from the traversal become error packets, each given a fresh
				// random id.
				var error = new Frame<ErrorPacket>
				{
					Original =
					{
						Id = Frame.RandomId()
					}
				}.WithStatus(Exception_when).Create();

				yield return error;

				break;
		}
	}
}
