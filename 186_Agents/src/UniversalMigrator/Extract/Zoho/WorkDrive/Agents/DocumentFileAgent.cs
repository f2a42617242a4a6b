/*
 * Walks a Zoho WorkDrive account and turns what it finds into migration packets. GetItemsAsync
 * starts from the signed-in user's teams and private folders and keeps a stack of async child
 * listings. Each item it yields can push more listings for team users, team folders, folder
 * children, file versions, comments and sub-comments. Every item carries a context record whose
 * FolderPath and ObjectPath grow by one step per level. ConvertItemAsync then maps each context,
 * by the JSON type of its Content, into folder, file, version, note or error frames, downloading
 * version content along the way.
 */
using System.Collections.Concurrent;
using System.Collections.Immutable;
using System.Runtime.CompilerServices;
using HtmlAgilityPack;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Zoho;
using UniversalMigrator.Connectivity.Zoho;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Zoho.WorkDrive.Agents
{
    /// <summary>
    /// Agent that both discovers WorkDrive items (GetItemsAsync) and converts each discovered
    /// DocumentFileContext into packets (ConvertItemAsync); the Include_* options gate which
    /// packets are produced and which child listings are even requested.
    /// </summary>
    class DocumentFileAgent : Agent<DocumentFileContext, Include_Any>
    {
        /// <summary>
        /// Folder packets from teams, team users, team folders, private folders and folder-type
        /// document contents are emitted only while this option is enabled.
        /// </summary>
        public required Include_DocumentFolder Include_DocumentFolder { protected get; init; }
        public required Include_DocumentFile Include_DocumentFile { protected get; init; }
        /// <summary>
        /// Also read during discovery: when disabled, GetItemsAsync never lists versions, and it
        /// filters the version list that ExtractDocumentVersionsAsync returns.
        /// </summary>
        public required Include_DocumentFileVersion Include_DocumentFileVersion { protected get; init; }
        public required Include_DocumentFolderNote Include_DocumentFolderNote { protected get; init; }
        public required Include_DocumentFileNote Include_DocumentFileNote { protected get; init; }
        public required Include_DocumentFileVersionNote Include_DocumentFileVersionNote { protected get; init; }
        public required Include_NoteNote Include_NoteNote { protected get; init; }
        /// <summary>
        /// Root used to build the local cache path that each downloaded file version is written to
        /// and that the version packet points at through Content.FromPath.
        /// </summary>
        public required Include_DocumentContent_CachePath Include_DocumentContent_CachePath { protected get; init; }
        public required TeamUserApiCache_ByZuid Cache { protected get; init; }

        /// <summary>
        /// Entry point used by the agent: with no default API client the result is an empty
        /// sequence, so nothing, not even an error packet, is produced for the input.
        /// </summary>
        protected override IAsyncEnumerable<object> ConvertItemAsync(DocumentFileContext Input, QueryExtractorInputContext InputContext)
        {
            var Result = AsyncEnumerable.Empty<object>();
            if (ApiClients.DefaultClient != null)
            {
                Result = ConvertItemAsync(Input, InputContext, ApiClients.DefaultClient);
            }
            return Result;
        }
        /// <summary>
        /// Fills one set of locals from whichever JSON type Input.Content holds, then emits up to
        /// four kinds of frame based on the flags that branch set. A single input can yield several
        /// frames, for example a team gives a folder packet and a note packet.
        /// </summary>
        protected async IAsyncEnumerable<object> ConvertItemAsync(DocumentFileContext Input, QueryExtractorInputContext InputContext, ApiClient ApiClient)
        {
            // Every flag starts false and every string starts empty, so an unmatched Content type,
            // or an Exception, produces no folder, file, version or note packet.
            var Note_Parent_Type = string.Empty;
            var Id = string.Empty;
            var Is_Folder = default(bool);
            var Has_Version = default(bool);
            var Has_Comments = default(bool);
            var Is_Parent_Owner = default(bool);
            // The same joined path is used as the relative folder for both folder and file
            // packets; files keep their containing folder's path because
            // ExtractFolderContentsAsync does not add a segment for non-folders.
            var File_Path = UniversalMigrator.Storage.FolderNames.JoinFolderName(Input.FolderPath);
            var Created_At = default(DateTimeOffset?);
            var Modified_At = default(DateTimeOffset?);
            var Created_By_User_Id = string.Empty;
            var Modified_By_User_Id = string.Empty;
            var Resource_Id = string.Empty;
            var Selected_Version_Id = string.Empty;
            var Extension = string.Empty;
            var Name = string.Empty;
            var Title = string.Empty;
            var Description = string.Empty;
            var Html = string.Empty;
            var Reference_Code = string.Empty;
            var Version_Number = default(long?);
            var Content_Path = string.Empty;
            var Content_Size = default(long?);
            // A team becomes a folder and also a note on that folder, whose text is the team
            // description; Resource_Id equals the team's own Id so the note attaches to it.
            if (Input.Content is TeamJson Team)
            {
                Is_Folder = true;
                Has_Comments = true;
                Id = Team.Id ?? string.Empty;
                Created_At = Team.Attributes?.Created_Time_In_Millisecond;
                Modified_At = Team.Attributes?.Modified_Time_In_Millisecond;
                Created_By_User_Id = Team.Attributes?.Created_By_ZuId ?? string.Empty;
                Resource_Id = Id;
                Note_Parent_Type = UniversalMigrator.Storage.MigrationDbContextTables.DocumentFolderPacket;
                Description = Team.Attributes?.Description ?? string.Empty;
            }
            else if (Input.Content is TeamUserJson TeamUser)
            {
                // Team users and private folders only produce folder packets; they set no
                // Has_Comments, so no note is emitted for them.
                Is_Folder = true;
                Id = TeamUser.Id ?? string.Empty;
                Created_At = TeamUser.Attributes?.Invited_Time;
                Modified_At = TeamUser.Attributes?.Last_Login_Time_In_Millisecond;
            }
            else if (Input.Content is TeamFolderJson TeamFolder)
            {
                // Team folders do not set Modified_At or a modifier, so the Updated fields of
                // their packets stay empty.
                Is_Folder = true;
                Has_Comments = true;
                Id = TeamFolder.Id ?? string.Empty;
                Created_At = TeamFolder.Attributes?.Created_Time_In_Milliseconds;
                Created_By_User_Id = TeamFolder.Attributes?.Created_By_Zuid ?? string.Empty;
                Resource_Id = Id;
                Note_Parent_Type = UniversalMigrator.Storage.MigrationDbContextTables.DocumentFolderPacket;
                Description = TeamFolder.Attributes?.Description ?? string.Empty;
            }
            else if (Input.Content is PrivateFolderJson PrivateFolder)
            {
                Is_Folder = true;
                Id = PrivateFolder.Id ?? string.Empty;
            }
            else if (Input.Content is DocumentContentJson DocumentContent)
            {
                // A child listed under a folder is either a folder or a file. If Attributes or
                // Is_Folder is null, both flags stay false and the item yields no folder or file
                // packet.
                Is_Folder = DocumentContent.Attributes?.Is_Folder ?? false;
                Has_Version = DocumentContent.Attributes?.Is_Folder == false;
                Id = DocumentContent.Id ?? string.Empty;
                Created_At = DocumentContent.Attributes?.Created_Time_In_Millisecond;
                Modified_At = DocumentContent.Attributes?.Modified_Time_In_Millisecond;
                Created_By_User_Id = DocumentContent.Attributes?.Creator ?? string.Empty;
                Modified_By_User_Id = DocumentContent.Attributes?.Modified_By_Zuid ?? string.Empty;
                // DeduplicateExtension receives the listed name and extension and returns the pair
                // that the file packet stores as File.Name and File.Extension.
                var Name_Extension = UniversalMigrator.Storage.FileNames.DeduplicateExtension(DocumentContent.Attributes?.Name ?? string.Empty, DocumentContent.Attributes?.Extn ?? string.Empty);
                Name = Name_Extension.Item1;
                Extension = Name_Extension.Item2;
                Resource_Id = Id;
                // The parent type only matters if a note is emitted, and Has_Comments is never set
                // in this branch, so document contents themselves produce no note.
                Note_Parent_Type = (Has_Version)
                    ? UniversalMigrator.Storage.MigrationDbContextTables.DocumentFilePacket
                    : UniversalMigrator.Storage.MigrationDbContextTables.DocumentFolderPacket;
                Title = DocumentContent.Attributes?.Title ?? string.Empty;
                Description = DocumentContent.Attributes?.Description ?? string.Empty;
            }
            else if (Input.Content is DocumentVersionJson DocumentVersion)
            {
                // Is_Parent_Owner is set only here, so file version packets and their downloads
                // happen only for DocumentVersionJson items.
                Is_Parent_Owner = true;
                Has_Comments = true;
                Id = DocumentVersion.Id ?? string.Empty;
                Created_At = DocumentVersion.Attributes?.Created_Time_In_Milliseconds;
                Created_By_User_Id = DocumentVersion.Attributes?.Created_By ?? string.Empty;
                Selected_Version_Id = DocumentVersion.Attributes?.Resource_Id ?? string.Empty;
                // ReferenceCode carries Version_Number as text, while DisplayOrder carries
                // Version_Id. A null Version_Number interpolates to an empty string.
                Reference_Code = $"{DocumentVersion.Attributes?.Version_Number}";
                Version_Number = DocumentVersion.Attributes?.Version_Id;
                Resource_Id = Id;
                Note_Parent_Type = UniversalMigrator.Storage.MigrationDbContextTables.DocumentFileVersionPacket;
                Description = DocumentVersion.Attributes?.Notes ?? string.Empty;
                // Version contexts are produced by ExtractDocumentVersionsAsync with the file as
                // Parent. With that file present, the version links to the file's Id and gets a
                // cache path; without it, Content_Path stays empty.
                if (Input.Parent is DocumentContentJson DocumentContent_Version)
                {
                    Selected_Version_Id = DocumentContent_Version.Id ?? string.Empty;
                    // The cache file name joins the version Id and the parent file's extension
                    // with a dot, skipping blank parts, so each version gets its own file under
                    // the parent's folder.
                    var File_Extension = new[] { Id, DocumentContent_Version.Attributes?.Extn }.WhereIsNotBlank().JoinDot(1);
                    Include_DocumentContent_CachePath CachePath_Include = this.Include_DocumentContent_CachePath;
                    var CachePath_Prefix = $"{nameof(DocumentContentPacket)}";
                    string CachePath_File_Extension = File_Extension ?? string.Empty;
                    // The path is the cache root, then a DocumentContentPacket prefix, then the
                    // folder segments FolderizeId derives from the parent file Id, then the file
                    // name. Every version of one file therefore shares a directory.
                    Content_Path = (CachePath_Include).JoinPath(
                        [
                            CachePath_Prefix,
                            .. DocumentContentPacket.FolderizeId(Selected_Version_Id),
                            CachePath_File_Extension
                        ]);
                }
            }
            else if (Input.Content is DocumentCommentJson DocumentComment)
            {
                // A top-level comment becomes a note whose parent is the file named by the
                // comment's own Resource_Id, typed as a DocumentFilePacket.
                Has_Comments = true;
                Id = DocumentComment.Id ?? string.Empty;
                Created_At = DocumentComment.Attributes?.Created_Time_In_Millis;
                Modified_At = DocumentComment.Attributes?.Modified_Time_In_Millis;
                Created_By_User_Id = DocumentComment.Attributes?.Commented_By_ZuId ?? string.Empty;
                Modified_By_User_Id = DocumentComment.Attributes?.Modified_By_ZuId ?? string.Empty;
                Resource_Id = DocumentComment.Attributes?.Resource_Id ?? string.Empty;
                Note_Parent_Type = UniversalMigrator.Storage.MigrationDbContextTables.DocumentFilePacket;
                Html = DocumentComment.Attributes?.Comment_Html ?? string.Empty;
                // The HTML is kept as is in Html, and a plain-text conversion of it is stored as
                // the note's text.
                Description = (DocumentComment.Attributes?.Comment_Html).FromHtmlToTxt();
            }
            else if (Input.Content is DocumentCommentJsonAttributesChildren DocumentCommentChildren)
            {
                // A reply becomes a note on another note: its parent is Parent_Comment_Id with
                // type NotePacket. This matches the top-level comment's note, which uses the
                // comment Id as its own Id.
                Has_Comments = true;
                Id = DocumentCommentChildren.Comment_Id ?? string.Empty;
                Created_At = DocumentCommentChildren.Created_Time_In_Millis;
                Modified_At = DocumentCommentChildren.Modified_Time_In_Millis;
                Created_By_User_Id = DocumentCommentChildren.Commented_By_ZuId ?? string.Empty;
                Modified_By_User_Id = DocumentCommentChildren.Modified_By_ZuId ?? string.Empty;
                Resource_Id = DocumentCommentChildren.Parent_Comment_Id ?? string.Empty;
                Note_Parent_Type = UniversalMigrator.Storage.MigrationDbContextTables.NotePacket;
                Html = DocumentCommentChildren.Comment_Html ?? string.Empty;
                Description = DocumentCommentChildren.Comment_Html.FromHtmlToTxt();
            }
            else if (Input.Content is Exception Exception)
            {
                // Listing failures reach this method as contexts whose Content is the caught
                // Exception. Each becomes an ErrorPacket with a random Id, since the failed
                // listing has no item Id to use.
                yield return new Frame<ErrorPacket>()
                {
                    Original =
                    {
                        Id = Frame.RandomId(),
                    },
                }
                .WithStatus(Exception)
                .Create();
            }
            // For folder-like content Version_Number is null and Reference_Code is empty, so
            // DisplayOrder and ReferenceCode are unset on folder packets.
            if (Is_Folder && Include_DocumentFolder.IsEnabled())
            {
                yield return new Frame<DocumentFolderPacket>()
                {
                    Original =
                    {
                        Id = Id,
                        DisplayOrder = Version_Number,
                        ReferenceCode = Reference_Code,
                        Folder =
                        {
                            RelativePath = File_Path,
                        },
                        Created =
                        {
                            At = Created_At,
                            By = PolymorphicIds.FromUser(Created_By_User_Id),
                        },
                        Updated =
                        {
                            At = Modified_At,
                            By = PolymorphicIds.FromUser(Modified_By_User_Id),
                        },
                    },
                    Source =
                    {
                        Content = Serialize(Input.Content),
                    },
                }
                .Create();
            }
            // Name and Extension are only filled in the DocumentContentJson branch, which is also
            // the only branch that can set Has_Version.
            if (Has_Version && Include_DocumentFile.IsEnabled())
            {
                yield return new Frame<DocumentFilePacket>()
                {
                    Original =
                    {
                        Id = Id,
                        DisplayOrder = Version_Number,
                        ReferenceCode = Reference_Code,
                        Folder =
                        {
                            RelativePath = File_Path,
                        },
                        File =
                        {
                            Name = Name!,
                            Extension = Extension!,
                        },
                        Created =
                        {
                            At = Created_At,
                            By = PolymorphicIds.FromUser(Created_By_User_Id),
                        },
                        Updated =
                        {
                            At = Modified_At,
                            By = PolymorphicIds.FromUser(Modified_By_User_Id),
                        },
                    },
                    Source =
                    {
                        Content = Serialize(Input.Content),
                    },
                }
                .Create();
            }
            // Version packets need both a DocumentVersionJson input and the version option
            // enabled. Discovery already skips listing versions when the option is off, so this
            // check matters mainly for consistency.
            if (Is_Parent_Owner && Include_DocumentFileVersion.IsEnabled())
            {
                // The comparer describes the target cache file by path, size and timestamps.
                // AcquireAsync receives a factory that fetches the content and returns any
                // exception raised instead of throwing it.
                var _Version = new DocumentFileComparer()
                {
                    FullPath = Content_Path,
                    Size = Content_Size,
                    Created_At = Created_At,
                    Updated_At = Modified_At,
                };
                // Awaited before any further yield, so the download finishes (or fails) before the
                // version's packets are emitted.
                var Version_Exception = await _Version.AcquireAsync(async () =>
                {
                    var Result = default(TemporaryFile?);
                    if (Input.Content is DocumentVersionJson Version)
                    {
                        // Downloads one specific version by the file's Resource_Id and the
                        // invariant-formatted Version_Number. These are the same values listed by
                        // ListVersions, so the content matches the packet.
                        Result = await ApiClient
                            .WorkDrive
                            .WithFileId(Version.Attributes?.Resource_Id ?? string.Empty)
                            .WithVersion(System.FormattableString.Invariant($"{Version.Attributes?.Version_Number}"))
                            .Download()
                            .DownloadAsync(InputContext.Token)
                            .DefaultAwait();
                    }
                    return Result;
                })
                .DefaultAwait();
                // A failed download first produces its error packets, tied to this version's Id
                // and table. The version packet is still emitted afterwards with the same
                // exception as its status.
                foreach (var Packet in Frame.FromExceptions(Version_Exception, Id, MigrationDbContextTables.DocumentFileVersionPacket))
                {
                    yield return Packet;
                }
                // The version packet references the downloaded content by path and links to its
                // file through DocumentFile.Id, which is the parent DocumentContentJson Id when
                // one was present.
                yield return new Frame<DocumentFileVersionPacket>()
                {
                    Original =
                    {
                        Id = Id,
                        DisplayOrder = Version_Number,
                        ReferenceCode = Reference_Code,
                        Content =
                        {
                            FromPath = Content_Path,
                        },
                        DocumentFile =
                        {
                            Id = Selected_Version_Id,
                        },
                        Created =
                        {
                            At = Created_At,
                            By = PolymorphicIds.FromUser(Created_By_User_Id),
                        },
                        Updated =
                        {
                            At = Modified_At,
                            By = PolymorphicIds.FromUser(Modified_By_User_Id),
                        },
                        Meta =
                        {
                            ContentSize = Content_Size,
                        },
                    },
                    Source =
                    {
                        Content = Serialize(Input.Content),
                    },
                }
                .Create()
                .WithStatus(Version_Exception);
            }
            // A note is emitted when the item can carry one and at least one of the four note
            // options includes the parent type chosen above. For example, a team folder's note
            // passes if Include_DocumentFolderNote includes DocumentFolderPacket.
            if (Has_Comments && new PacketEngineOption[] { Include_DocumentFileNote, Include_DocumentFileVersionNote, Include_DocumentFolderNote, Include_NoteNote, }.Any(x => x.Includes_Parent(Note_Parent_Type)))
            {
                // CreateIfValid lets the frame decide whether to produce a packet, unlike the
                // unconditional Create calls above.
                yield return new Frame<NotePacket>()
                {
                    Original =
                    {
                        Id = Id,
                        Subject = Title!,
                        Description =
                        {
                            Html = Html,
                            Text = Description,
                        },
                        Parent = PolymorphicIds.From(Resource_Id!, Note_Parent_Type),
                        Created =
                        {
                            At = Created_At,
                            By = PolymorphicIds.FromUser(Created_By_User_Id),
                        },
                        Updated =
                        {
                            At = Modified_At,
                            By = PolymorphicIds.FromUser(Modified_By_User_Id),
                        },
                    },
                    Source =
                    {
                        Content = Serialize(Input.Content),
                    },
                }
                .CreateIfValid();
            }
        }
        /// <summary>
        /// Traverses the account breadth-agnostically. Listings run concurrently, up to
        /// AgentConcurrency.WebRequests at a time, and each yielded item may push new listings for
        /// its children. Nothing is produced without a WorkDrive client and a default user that has
        /// an Id.
        /// </summary>
        protected override async IAsyncEnumerable<DocumentFileContext> GetItemsAsync([EnumeratorCancellation] CancellationToken Token)
        {
            var Result = ApiClients.DefaultClient?.WorkDrive;
            if (Result != null && ApiClients.DefaultUser is UserJson User && User.Id is string User_Id)
            {
                // Root context with no Content and empty paths. Every later context is derived
                // from it with a with-expression, so ApiClient, UserId and User flow unchanged to
                // all descendants.
                var Input = new DocumentFileContext(Result)
                {
                    ApiClient = Result,
                    UserId = User_Id,
                    User = User,
                    Content = null,
                    Parent = null,
                    FolderPath = [],
                    ObjectPath = [],
                };
                // Holds the listing sequences still to be consumed. Items pushed while a merge
                // pass is running are picked up either by that pass or by a later pass of the
                // outer loop.
                var Queues = new ConcurrentStack<IAsyncEnumerable<DocumentFileContext>>();
                Queues.Add(ExtractTeamsAsync(Input, Token));
                Queues.Add(ExtractPrivateFoldersAsync(Input, Token));
                // Repeats the merge as long as any listing is still on the stack, so sequences
                // added near the end of a pass are drained too. The loop ends when a pass leaves
                // the stack empty.
                while (Queues.Any())
                {
                    // Error-wrapping contexts from the Extract methods also come through here, and
                    // WhereIsNotNull drops any null item before it is yielded or inspected.
                    await foreach (var Item in Queues
                        .GetConsumingEnumerable()
                        .MergeAsync(() => AgentConcurrency.WebRequests)
                        .WhereIsNotNull()
                        .DefaultAwait())
                    {
                        // Each item is yielded before its children are requested, so a parent
                        // always reaches the converter ahead of its own descendants.
                        yield return Item;
                        if (Item.Content is TeamJson Team)
                        {
                            Queues.Add(ExtractTeamUsersAsync(Item, Team, Token));
                            Queues.Add(ExtractTeamFoldersAsync(Item, Team, Token));
                        }
                        else if (Item.Content is TeamUserJson TeamUser)
                        {
                            Queues.Add(ExtractTeamUsersPrivateFoldersAsync(Item, TeamUser, Token));
                        }
                        else if (Item.Content is TeamFolderJson TeamFolder)
                        {
                            Queues.Add(ExtractFolderContentsAsync(Item, TeamFolder.Id, Token));
                        }
                        else if (Item.Content is PrivateFolderJson PrivateFolder)
                        {
                            Queues.Add(ExtractFolderContentsAsync(Item, PrivateFolder.Id, Token));
                        }
                        else if (Item.Content is DocumentContentJson Content)
                        {
                            // Folder-type children recurse into another folder listing. Files
                            // instead fan out into versions and comments, each only when its
                            // option is enabled, which saves those API calls entirely.
                            if (Content.Attributes?.Is_Folder == true)
                            {
                                Queues.Add(ExtractFolderContentsAsync(Item, Content, Token));
                            }
                            else
                            {
                                if (Include_DocumentFileVersion.IsEnabled())
                                {
                                    Queues.Add(ExtractDocumentVersionsAsync(Item, Content, Token));
                                }
                                if (Include_DocumentFileNote.IsEnabled())
                                {
                                    Queues.Add(ExtractDocumentCommentsAsync(Item, Content, Token));
                                }
                            }
                        }
                        else if (Item.Content is DocumentCommentJson Comment)
                        {
                            // Sub-comments need no API call. They are read from the comment's
                            // Children, so this only adds an in-memory sequence.
                            if (Include_NoteNote.IsEnabled())
                            {
                                Queues.Add(ExtractSubCommentsAsync(Item, Comment, Token));
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Lists the signed-in user's teams. Like every listing below, it catches a failure, yields
        /// Context.WithError with the caught exception (null on success) first, and then yields one
        /// child context per result. A failed call leaves the list empty, so only the error item
        /// follows.
        /// </summary>
        async IAsyncEnumerable<DocumentFileContext> ExtractTeamsAsync(DocumentFileContext Context, [EnumeratorCancellation] CancellationToken Token)
        {
            var Exception = default(Exception?);
            var Input = new List<TeamJson>();
            try
            {
                Input = await Context
                    .ApiClient
                    .WithUserId(Context.UserId)
                    .ListTeams()
                    .ToListAsync(Token)
                    .DefaultAwait();
            }
            catch (Exception Ex)
            {
                Ex.Ignore();
                Exception = Ex;
            }
            yield return Context.WithError(Exception);
            foreach (var _Input in Input)
            {
                // Each child records its predecessor's Content as Parent and appends itself to
                // ObjectPath. FolderPath gets the team name, or the team Id when the name is
                // blank.
                yield return Context with
                {
                    Content = _Input,
                    Parent = Context.Content,
                    FolderPath = [.. Context.FolderPath, new[] { _Input.Attributes?.Name, _Input.Id }.WhereIsNotBlank().Coalesce()],
                    ObjectPath = [.. Context.ObjectPath, _Input],
                };
            }
        }
        /// <summary>
        /// Lists a team's members. Their folder segments sit under a fixed TeamUsers level and are
        /// named by email, then display name, then Id, whichever is first non-blank.
        /// </summary>
        async IAsyncEnumerable<DocumentFileContext> ExtractTeamUsersAsync(DocumentFileContext Context, TeamJson Input, [EnumeratorCancellation] CancellationToken Token)
        {
            var Exception = default(Exception?);
            var _Input = new List<TeamUserJson>();
            try
            {
                _Input = await Context
                    .ApiClient
                    .WithTeamId(Input.Id!)
                    .ListUsers()
                    .ToListAsync(Token)
                    .DefaultAwait();
            }
            catch (Exception Ex)
            {
                Ex.Ignore();
                Exception = Ex;
            }
            yield return Context.WithError(Exception);
            foreach (var __Input in _Input)
            {
                yield return Context with
                {
                    Content = __Input,
                    Parent = Context.Content,
                    FolderPath = [.. Context.FolderPath, "TeamUsers", new[] { __Input.Attributes?.Email_Id, __Input.Attributes?.Display_Name, __Input.Id }.WhereIsNotBlank().Coalesce()],
                    ObjectPath = [.. Context.ObjectPath, __Input],
                };
            }
        }
        /// <summary>
        /// Lists private folders for a team member, using the member's Id as the user id rather
        /// than the signed-in user's.
        /// </summary>
        async IAsyncEnumerable<DocumentFileContext> ExtractTeamUsersPrivateFoldersAsync(DocumentFileContext Context, TeamUserJson Input, [EnumeratorCancellation] CancellationToken Token)
        {
            var Exception = default(Exception?);
            var _Input = new List<PrivateFolderJson>();
            try
            {
                _Input = await Context
                    .ApiClient
                    .WithUserId(Input.Id!)
                    .ListPrivateFolders()
                    .ToListAsync(Token)
                    .DefaultAwait();
            }
            catch (Exception Ex)
            {
                Ex.Ignore();
                Exception = Ex;
            }
            yield return Context.WithError(Exception);
            foreach (var __Input in _Input)
            {
                yield return Context with
                {
                    Content = __Input,
                    Parent = Context.Content,
                    FolderPath = [.. Context.FolderPath, new[] { "PrivateFolder", __Input.Id ?? string.Empty }.WhereIsNotBlank().Coalesce()],
                    ObjectPath = [.. Context.ObjectPath, __Input],
                };
            }
        }
        /// <summary>
        /// Lists a team's folders. Their paths sit under a fixed TeamFolders level beneath the
        /// team, named by folder name or Id.
        /// </summary>
        async IAsyncEnumerable<DocumentFileContext> ExtractTeamFoldersAsync(DocumentFileContext Context, TeamJson Input, [EnumeratorCancellation] CancellationToken Token)
        {
            var Exception = default(Exception?);
            var _Input = new List<TeamFolderJson>();
            try
            {
                _Input = await Context
                    .ApiClient
                    .WithTeamId(Input.Id!)
                    .ListFolders()
                    .ToListAsync(Token)
                    .DefaultAwait();
            }
            catch (Exception Ex)
            {
                Ex.Ignore();
                Exception = Ex;
            }
            yield return Context.WithError(Exception);
            foreach (var __Input in _Input)
            {
                yield return Context with
                {
                    Content = __Input,
                    Parent = Context.Content,
                    FolderPath = [.. Context.FolderPath, "TeamFolders", new[] { __Input.Attributes?.Name, __Input.Id }.WhereIsNotBlank().Coalesce()],
                    ObjectPath = [.. Context.ObjectPath, __Input],
                };
            }
        }
        /// <summary>
        /// Lists the signed-in user's own private folders. Each path gets three segments: the
        /// private directory name, the user's email, name or Id, and the folder segment.
        /// </summary>
        async IAsyncEnumerable<DocumentFileContext> ExtractPrivateFoldersAsync(DocumentFileContext Context, [EnumeratorCancellation] CancellationToken Token)
        {
            var Exception = default(Exception?);
            var Input = new List<PrivateFolderJson>();
            try
            {
                Input = await Context
                    .ApiClient
                    .WithUserId(Context.UserId)
                    .ListPrivateFolders()
                    .ToListAsync(Token)
                    .DefaultAwait();
            }
            catch (Exception Ex)
            {
                Ex.Ignore();
                Exception = Ex;
            }
            yield return Context.WithError(Exception);
            foreach (var _Input in Input)
            {
                yield return Context with
                {
                    Content = _Input,
                    Parent = Context.Content,
                    FolderPath = [.. Context.FolderPath, $"{PrivatePacket.DirSingular}", new[] { Context.User.Attributes?.Email_Id, Context.User.Attributes?.Display_Name, Context.User.Id }.WhereIsNotBlank().Coalesce(), new[] { "PrivateFolder", _Input.Id }.WhereIsNotBlank().Coalesce()],
                    ObjectPath = [.. Context.ObjectPath, _Input],
                };
            }
        }
        /// <summary>
        /// Overload that accepts a possibly null file. A null file or a blank Id yields an empty
        /// sequence through the Id overload's IsNotBlank check.
        /// </summary>
        IAsyncEnumerable<DocumentFileContext> ExtractDocumentVersionsAsync(DocumentFileContext Context, DocumentContentJson? Input, CancellationToken Token)
        {
            return ExtractDocumentVersionsAsync(Context, Input?.Id, Token);
        }
        async IAsyncEnumerable<DocumentFileContext> ExtractDocumentVersionsAsync(DocumentFileContext Context, string? Id, [EnumeratorCancellation] CancellationToken Token)
        {
            if (Id.IsNotBlank())
            {
                var Exception = default(Exception?);
                var Input = new List<DocumentVersionJson>();
                try
                {
                    Input = await Context
                        .ApiClient
                        .WithFileId(Id)
                        .ListVersions()
                        .ToListAsync(Token)
                        .DefaultAwait();
                    // Versions are ordered by Version_Number before filtering, so the filter sees
                    // them oldest number first and they are yielded in that order. A null number
                    // sorts first.
                    Input = Input.OrderBy(x => x.Attributes?.Version_Number).ToList();
                    // Include_DocumentFileVersion.Filter can narrow the list, so only the versions
                    // it returns become contexts and later version packets.
                    Input = Include_DocumentFileVersion.Filter(Input).ToList();
                }
                catch (Exception Ex)
                {
                    Ex.Ignore();
                    Exception = Ex;
                }
                yield return Context.WithError(Exception);
                foreach (var _Input in Input)
                {
                    // Each version's folder segment is its Version_Number, or its Id when the
                    // number is blank, appended beneath the file's context path.
                    yield return Context with
                    {
                        Content = _Input,
                        Parent = Context.Content,
                        FolderPath = [.. Context.FolderPath, new[] { $"{_Input.Attributes?.Version_Number}", _Input.Id }.WhereIsNotBlank().Coalesce()],
                        ObjectPath = [.. Context.ObjectPath, _Input],
                    };
                }
            }
        }
        IAsyncEnumerable<DocumentFileContext> ExtractDocumentCommentsAsync(DocumentFileContext Context, DocumentContentJson? Input, CancellationToken Token)
        {
            return ExtractDocumentCommentsAsync(Context, Input?.Id, Token);
        }
        /// <summary>
        /// Lists the comments on one file. A blank Id skips the call entirely, and a failed call
        /// yields only the error item.
        /// </summary>
        async IAsyncEnumerable<DocumentFileContext> ExtractDocumentCommentsAsync(DocumentFileContext Context, string? Id, [EnumeratorCancellation] CancellationToken Token)
        {
            if (Id.IsNotBlank())
            {
                var Exception = default(Exception?);
                var Input = new List<DocumentCommentJson>();
                try
                {
                    Input = await Context
                        .ApiClient
                        .WithFileId(Id)
                        .ListComments()
                        .ToListAsync(Token)
                        .DefaultAwait();
                }
                catch (Exception Ex)
                {
                    Ex.Ignore();
                    Exception = Ex;
                }
                yield return Context.WithError(Exception);
                foreach (var _Input in Input)
                {
                    yield return Context with
                    {
                        Content = _Input,
                        Parent = Context.Content,
                        FolderPath = [.. Context.FolderPath, new[] { _Input.Attributes?.Comment_Html ?? string.Empty, _Input.Id }.WhereIsNotBlank().Coalesce()],
                        ObjectPath = [.. Context.ObjectPath, _Input],
                    };
                }
            }
        }
        /// <summary>
        /// Yields one context per reply stored in the comment's Children. A missing Attributes or
        /// Children yields nothing rather than throwing.
        /// </summary>
        async IAsyncEnumerable<DocumentFileContext> ExtractSubCommentsAsync(DocumentFileContext Context, DocumentCommentJson Input, CancellationToken token)
        {
            foreach (var _Input in Input.Attributes?.Children.EmptyIfNull() ?? [])
            {
                yield return Context with
                {
                    Content = _Input,
                    Parent = Context.Content,
                    FolderPath = [.. Context.FolderPath, new[] { _Input.Comment_Html ?? string.Empty, _Input.Comment_Id }.WhereIsNotBlank().Coalesce()],
                    ObjectPath = [.. Context.ObjectPath, _Input],
                };
            }
        }
        /// <summary>
        /// Overload used for folder-type document contents. The Id overload is called directly with
        /// TeamFolder.Id and PrivateFolder.Id.
        /// </summary>
        IAsyncEnumerable<DocumentFileContext> ExtractFolderContentsAsync(DocumentFileContext Context, DocumentContentJson? Input, CancellationToken Token)
        {
            return ExtractFolderContentsAsync(Context, Input?.Id, Token);
        }
        /// <summary>
        /// Lists the direct children of one folder. Deeper levels are reached because GetItemsAsync
        /// pushes another listing for each child folder it sees.
        /// </summary>
        async IAsyncEnumerable<DocumentFileContext> ExtractFolderContentsAsync(DocumentFileContext Context, string? Id, [EnumeratorCancellation] CancellationToken Token)
        {
            if (Id.IsNotBlank())
            {
                var Exception = default(Exception?);
                var Input = new List<DocumentContentJson>();
                try
                {
                    Input = await Context
                        .ApiClient
                        .WithFolderId(Id)
                        .ListChildren()
                        .ToListAsync(Token)
                        .DefaultAwait();
                }
                catch (Exception Ex)
                {
                    Ex.Ignore();
                    Exception = Ex;
                }
                yield return Context.WithError(Exception);
                foreach (var _Input in Input)
                {
                    // Only child folders add a path segment (their name or Id). Files reuse the
                    // parent's FolderPath, which is why a file packet's RelativePath is the folder
                    // that contains it.
                    yield return Context with
                    {
                        Content = _Input,
                        Parent = Context.Content,
                        FolderPath = _Input.Attributes?.Is_Folder == true ? [.. Context.FolderPath, new[] { _Input.Attributes?.Name ?? string.Empty, _Input.Id }.WhereIsNotBlank().Coalesce()] : Context.FolderPath,
                        ObjectPath = [.. Context.ObjectPath, _Input],
                    };
                }
            }
        }
    }
}
