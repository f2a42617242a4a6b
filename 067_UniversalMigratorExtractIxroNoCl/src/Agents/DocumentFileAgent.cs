/*
 * Copies each selected matter's documents and folder tree from the API into a local directory
 * tree, one directory per contact and per matter. ListMattersAsync yields each matter with its
 * client and root folder, and ListItemsAsync walks that folder depth-first. Along the way, Fix
 * makes names safe and unique at each level. ProcessItemAsync then creates each directory, or
 * downloads each document and writes metadata streams beside it. Options_Resync_Initial is
 * consulted again throughout, and its one answer decides whether every lookup reads the locally
 * synchronised caches or searches the API directly.
 */
using System.Runtime.CompilerServices;
using Framework;
using CYNOVIA.Clio.Caching;
using CYNOVIA.Clio.Caching.Operations;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Http.Operations;
using CYNOVIA.Clio.Http.Serialization;
using System.Collections.Immutable;
using System.Linq.Expressions;
using System.Runtime.ExceptionServices;
using System.Security;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.IxroNo;

namespace UniversalMigrator.Extract.IxroNo.Clio.Agents
{
    internal partial class DocumentFileAgent : AgentBase<DocumentFileAgentOptions, NoAgentArgs>
    {
        /// <summary>
        /// Returns true when a resync is requested, when migration is continuous, or when more than
        /// 100 matter ids are listed. Otherwise it returns Source_MatterIds_Include_All, so setting
        /// Include_All always yields true. It reads only options, so every call in a run gives the
        /// same answer.
        /// </summary>
        private bool Options_Resync_Initial()
        {
            // At int.MaxValue the second half of the test below never holds, so the matter-id
            // count alone decides that branch.
            int PhysicalCount = int.MaxValue;
            if (!Options.Resync_Initial_Requested)
            {
                if (!Options.Migration_Continuous)
                {
                    if (Options.EnumeratorOptions.Source_MatterIds.Length <= 100 || PhysicalCount <= 100)
                    {
                        return Options.EnumeratorOptions.Source_MatterIds_Include_All;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Runs the synchronisation of contacts, matters, documents and folders side by side. This
        /// fills the caches that the lookup methods read when Options_Resync_Initial is true.
        /// </summary>
        private async Task InitialResyncAsync(CachedApiClient ApiClient, CancellationToken Token)
        {
            // Each task is started with CancellationToken.None, so it starts even if Token is
            // already cancelled; only SynchronizeAsync receives Token. Each task swallows its own
            // exception, so a failure in one collection leaves the other three running.
            Task[] Tasks = new Task[]
            {
                Task.Run(async () =>
                {
                    try
                    {
                        AgentLogger.Information("Synchronising Contacts...");
                        await ApiClient.Contacts.Synchronize.SynchronizeAsync(SynchronizationScope.Initial_Continuous, Token);
                        AgentLogger.Information("Synchronized Contacts");
                    }
                    catch (Exception Catch)
                    {
                        Catch.Ignore();
                    }
                }, CancellationToken.None),
                Task.Run(async () =>
                {
                    try
                    {
                        AgentLogger.Information("Synchronising Matters...");
                        await ApiClient.Matters.Synchronize.SynchronizeAsync(SynchronizationScope.Initial_Continuous, Token);
                        AgentLogger.Information("Synchronized Matters");
                    }
                    catch (Exception Catch)
                    {
                        Catch.Ignore();
                    }
                }, CancellationToken.None),
                Task.Run(async () =>
                {
                    try
                    {
                        AgentLogger.Information("Synchronising Documents...");
                        await ApiClient.Documents.Synchronize.SynchronizeAsync(SynchronizationScope.Initial_Continuous, Token);
                        AgentLogger.Information("Synchronized Documents");
                    }
                    catch (Exception Catch)
                    {
                        Catch.Ignore();
                    }
                }, CancellationToken.None),
                Task.Run(async () =>
                {
                    try
                    {
                        AgentLogger.Information("Synchronising Folders...");
                        await ApiClient.Folders.Synchronize.SynchronizeAsync(SynchronizationScope.Initial_Continuous, Token);
                        AgentLogger.Information("Synchronized Folders");
                    }
                    catch (Exception Catch)
                    {
                        Catch.Ignore();
                    }
                }, CancellationToken.None),
            };
            // Any exception from the combined wait is ignored too, so the iteration goes on to
            // enumerate with whatever the caches hold.
            try
            {
                await Tasks.WhenAllAsync(Token)
                    .ConfigureAwait(false);
            }
            catch (Exception Catch)
            {
                Catch.Ignore();
            }
        }

        /// <summary>
        /// Runs at least one iteration, then repeats only while migration is continuous and Token
        /// is not cancelled, pausing Migration_Continuous_Delay between runs.
        /// </summary>
        protected override async IAsyncEnumerable<object> InvokeInternalAsync([EnumeratorCancellation] CancellationToken Token)
        {
            bool Continue = true;
            while (Continue && Token.ShouldContinue())
            {
                if(Options.Migration_Continuous)
                {
                    AgentLogger.Warning("Resyncing complete in {ResyncFinish} seconds");
                }
                await foreach(var Item in InvokeInternalAsync_Iteration(Token).ConfigureAwait(false))
                {
                    yield return Item;
                }
                // Re-checked after the iteration, so a cancellation during the run ends the loop
                // without waiting out the delay.
                Continue = Token.ShouldContinue() && Options.Migration_Continuous;
                if (Continue)
                {
                    AgentLogger.Information("Waiting {DelayMinutes} minutes before the next run...", Options.Migration_Continuous_Delay.TotalMinutes);
                    await SafeDelay.DelayAsync(Options.Migration_Continuous_Delay, Token)
                        .ConfigureAwait(false);
                }
            }
        }

        /// <summary>
        /// One full pass over all selected matters. Nothing is done when Options.ApiClient is null.
        /// </summary>
        protected async IAsyncEnumerable<object> InvokeInternalAsync_Iteration([EnumeratorCancellation] CancellationToken Token)
        {
            var ApiClient = Options.ApiClient;
            if(ApiClient != null)
            {
                AgentLogger.Information(Options.Destination_Path_PreviouslyProcessed_Skip ? "Downloading documents via the API (if not already on disk)..." : "Downloading documents via the API...");
                int PhysicalCount = int.MaxValue;
                // Only logs whether the resync was asked for or implied by the selections; the
                // resync itself runs below.
                if (Options_Resync_Initial())
                {
                    if (Options.Resync_Initial_Requested)
                    {
                        AgentLogger.Warning("Resync requested by user.");
                    }
                    else
                    {
                        AgentLogger.Warning("Resync required/recommended by selections");
                    }
                    AgentLogger.Warning("Resync requested: {ResyncInitial}");
                }
                if (Options_Resync_Initial())
                {
                    await InitialResyncAsync(ApiClient, Token)
                        .ConfigureAwait(false);
                }
                // Stops here when cancellation arrived during synchronisation, before any matter
                // is listed.
                if(Token.ShouldStop())
                {
                    yield break;
                }
                // Flattens matters into their folder items, in the order the walk yields them.
                // PhysicalCount is int.MaxValue, so Take does not cut the sequence short.
                var Items = (from x in ListMattersAsync(ApiClient, Token).WithGracefulCancellation(Token)
                             from y in ListItemsAsync(ApiClient, x, Token).WithGracefulCancellation(Token) select y).Take(PhysicalCount);
                // Items are processed up to Download_Concurrency at a time. Per-item errors are
                // swallowed in ProcessItemAsync, so one bad item does not stop the rest.
                await Items.WithGracefulCancellation(Token)
                    .ConvertAsync(x => ProcessItemAsync(ApiClient, x, Token),
                    Concurrency: Options.Download_Concurrency)
                    .ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Makes the names of the items in one folder safe and unique, comparing without regard to
        /// case. Files and folders share one name space here. Names that collide after sanitising
        /// are each prefixed with their id in braces. Any name still taken then gets "(1) ", "(2) "
        /// and so on. The result comes from a dictionary keyed by the final name, so each name
        /// appears once.
        /// </summary>
        private List<T> Fix<T>(List<T> Source) where T : FileSystemExportItem
        {
            // A record with-expression copies the item and keeps its runtime type, so casting back
            // to T is valid for document and folder items alike.
            List<(T Input, T Output)> Step2Input = Source.ToList().Select(x => (Input: x, Output: (T)((FileSystemExportItem)x with
            {
                Name = x.Name.SafeFileName()
            }))).ToList();
            List<T> Step3InputInLoop = Step2Input.Select(v => v.Output).ToList();
            List<T> Inner = new List<T>();
            var Step5Groups = Step3InputInLoop.GroupBy(x => x.Name, StringComparer.InvariantCultureIgnoreCase);
            foreach (IGrouping<string, T> Group in Step5Groups)
            {
                List<T> LoopConstraints = Group.ToList();
                // A group with one member keeps its sanitised name unchanged.
                if (LoopConstraints.Count <= 1)
                {
                    Inner.Add(LoopConstraints);
                }
                else
                {
                    foreach (T Item in Group)
                    {
                        // For two items both named "Report.pdf" with ids 5 and 7,
                        // PrependToFileName is given "{5}" and "{7}". An item with no id gets
                        // "{}".
                        long? VersionId = GetItemId<T>(Item);
                        string Renamed = PrependToFileName<T>(Item, $@"{{{VersionId}}}");
                        Inner.Add((T)((FileSystemExportItem)Item with
                        {
                            Name = Renamed
                        }));
                    }
                }
            }
            List<T> Step3InputDuplicates = Inner;
            Dictionary<string, T> Inner2 = new Dictionary<string, T>(StringComparer.InvariantCultureIgnoreCase);
            foreach (T Item in Step3InputDuplicates)
            {
                string DocumentName = Item.Name;
                int Attempt = 1;
                // Each attempt is built from the item's current name, not the previous attempt.
                // For a second "A.txt", PrependToFileName is first given "(1) ", then "(2) " if
                // that name is taken too.
                while (Inner2.ContainsKey(DocumentName))
                {
                    DocumentName = PrependToFileName<T>(Item, $"({Attempt}) ");
                    Attempt++;
                }
                T Step7 = (T)((FileSystemExportItem)Item with
                {
                    Name = DocumentName
                });
                Inner2[DocumentName] = Step7;
            }
            return Inner2.Values.ToList();
        }

        /// <summary>
        /// Gets the API id of the document or folder behind an item, or null for any other item
        /// type or a missing record.
        /// </summary>
        internal static long? GetItemId<T>(FileSystemExportItem Input) where T : FileSystemExportItem
        {
            return Input switch
            {
                DocumentExportItem Document => Document.Document?.Id,
                FolderExportItem Folder => Folder.Folder?.Id,
                _ => null,
            };
        }

        /// <summary>
        /// Takes the cache branch in the same runs that called InitialResyncAsync, and otherwise
        /// pages through an API search on the parent folder id.
        /// </summary>
        private async Task<List<DocumentJson>> GetDocumentsInFolderAsync(CachedApiClient ApiClient, long FolderId)
        {
            List<DocumentJson> Output = new List<DocumentJson>();
            if (Options_Resync_Initial())
            {
                ImmutableDictionary<long, DocumentJson> Documents = await ApiClient.Documents.Cache.WhereJsonAsync(x => x.Parent_Id == FolderId).ConfigureAwait(false);
                Output.Add(Documents.Values);
            }
            else
            {
                ParentIdFilterRequestJson<long> Request = FilterRequests.Parent_Id(FolderId);
                var Documents = await ApiClient.Documents.AdaptiveSearch.AsPages(Request).EnumerateItemsAsync().ToListAsync().ConfigureAwait(false);
                Output.Add(Documents);
            }
            return Output;
        }

        /// <summary>
        /// Same source choice as GetDocumentsInFolderAsync, for the subfolders of FolderId.
        /// </summary>
        private async Task<List<FolderJson>> GetFoldersInFolderAsync(CachedApiClient ApiClient, long FolderId)
        {
            List<FolderJson> Output = new List<FolderJson>();
            if (Options_Resync_Initial())
            {
                ImmutableDictionary<long, FolderJson> Folders = await ApiClient.Folders.Cache.WhereJsonAsync(x => x.Parent_Id == FolderId).ConfigureAwait(false);
                Output.Add(Folders.Values);
            }
            else
            {
                ParentIdFilterRequestJson<long> Request = FilterRequests.Parent_Id(FolderId);
                var Folders = await ApiClient.Folders.AdaptiveSearch.AsPages(Request).EnumerateItemsAsync().ToListAsync().ConfigureAwait(false);
                Output.Add(Folders);
            }
            return Output;
        }

        /// <summary>
        /// Starts the walk of one matter at its root folder with an empty relative path, so the
        /// matter's top-level items sit directly under the matter directory.
        /// </summary>
        private IAsyncEnumerable<FileSystemExportItem> ListItemsAsync(CachedApiClient ApiClient, ContactMatterJson Data, [EnumeratorCancellation] CancellationToken Token)
        {
            AgentLogger.Information("Processing matter {MatterDisplayName}...", Data.Matter.Display_Number);
            return ListItemsAsync(ApiClient, Data.Contact, Data.Matter, Data.MatterRootFolder, ImmutableArray<string>.Empty, Token);
        }

        private string GetName(FolderJson Item) => GetName<FolderJson>(Item, Options.Destination_Path_Folders_HumanNames);
        private string GetName(DocumentJson Item) => GetName<DocumentJson>(Item, Options.Destination_Path_Files_HumanNames);

        /// <summary>
        /// Yields every kept item in CurrentFolder first, documents before folders. It then
        /// recurses depth-first into each kept subfolder, using the path of the folder item itself
        /// as the new base.
        /// </summary>
        private async IAsyncEnumerable<FileSystemExportItem> ListItemsAsync(CachedApiClient ApiClient, ContactJson Contact, MatterJson Matter, FolderJson CurrentFolder, ImmutableArray<string> RelativePath, [EnumeratorCancellation] CancellationToken Token)
        {
            List<FileSystemExportItem> Output = new List<FileSystemExportItem>();
            if (Options.EnumeratorOptions.FileOptions.Include)
            {
                var Documents = await GetDocumentsInFolderAsync(ApiClient, CurrentFolder.Id).ConfigureAwait(false);
                foreach (DocumentJson Item in Documents)
                {
                    // Attributes are derived from the name alone, with Normal and File added so the
                    // file options take it for an ordinary file.
                    System.IO.FileSystemAttributes Attributes = System.IO.FileSystem.GetAttributesFromName(Item.Name) | System.IO.FileSystemAttributes.Normal | System.IO.FileSystemAttributes.File;
                    string? Name = GetName(Item);
                    if (Options.EnumeratorOptions.FileOptions.Matches(Attributes))
                    {
                        // Documents without a latest version are left out, since the download
                        // needs a version id.
                        DocumentVersionJson? Version = Item.Latest_Document_Version;
                        if (Version != null)
                        {
                            DocumentExportItem Export = new DocumentExportItem()
                            {
                                Contact = Contact,
                                Matter = Matter,
                                RelativePath = RelativePath,
                                Document = Item,
                                DocumentVersion = Version,
                                Name = Name
                            };
                            Output.Add(Export);
                        }
                    }
                }
            }
            if (Options.EnumeratorOptions.FolderOptions.Include)
            {
                var Folders = await GetFoldersInFolderAsync(ApiClient, CurrentFolder.Id).ConfigureAwait(false);
                foreach (FolderJson Item in Folders)
                {
                    // Folders are tested against the folder options with the Directory attribute
                    // set.
                    System.IO.FileSystemAttributes Attributes = System.IO.FileSystem.GetAttributesFromName(Item.Name) | System.IO.FileSystemAttributes.Directory;
                    if (Options.EnumeratorOptions.FolderOptions.Matches(Attributes))
                    {
                        string? Name = GetName(Item);
                        FolderExportItem Export = new FolderExportItem()
                        {
                            Contact = Contact,
                            Matter = Matter,
                            RelativePath = RelativePath,
                            Folder = Item,
                            Name = Name
                        };
                        Output.Add(Export);
                    }
                }
            }
            // Fix runs on the combined list, so a document and a subfolder with the same name are
            // renamed apart.
            Output = Fix(Output);
            // Each folder item's RelativePath gets its own final name appended. The directory
            // creation then targets the folder itself, and its children inherit that path.
            // Document items keep the parent path, and their name is combined at download time.
            Output = Output
                .ConvertAll(x => (Input: x, Output: x is FolderExportItem Folder ? Folder with
                {
                    RelativePath = Folder.RelativePath.Add(Folder.Name)
                } : x))
                .ConvertAll(v => v.Output);
            foreach (FileSystemExportItem Item in Output)
            {
                yield return Item;
            }
            List<FolderExportItem> Output_Folders = Output.OfType<FolderExportItem>().ToList();
            // Only folders that passed the options and were renamed by Fix are walked, using their
            // updated RelativePath.
            foreach (FolderExportItem FolderItem in Output_Folders)
            {
                await foreach (FileSystemExportItem Item in ListItemsAsync(ApiClient, Contact, Matter, FolderItem.Folder, FolderItem.RelativePath, Token).ConfigureAwait(false))
                {
                    yield return Item;
                }
            }
        }

        /// <summary>
        /// Yields zero or one matter from the cache by id, or every match of an id search against
        /// the API.
        /// </summary>
        private async Task<List<MatterJson>> GetMattersAsync(CachedApiClient ApiClient, long MatterId)
        {
            List<MatterJson> ret = new List<MatterJson>();
            if (Options_Resync_Initial())
            {
                MatterJson? Matter = await ApiClient.Matters.Cache.WhereJsonAsync(MatterId).ConfigureAwait(false);
                if (Matter != null)
                {
                    ret.Add(Matter);
                }
            }
            else
            {
                IdsFilterRequestJson<long> Request = FilterRequests.Ids(MatterId);
                var Matters = await ApiClient.Matters.AdaptiveSearch.AsPages(Request).EnumerateItemsAsync().ToListAsync().ConfigureAwait(false);
                ret.Add(Matters);
            }
            return ret;
        }

        /// <summary>
        /// Never returns null. A missing client id, or a contact that is not found, yields a
        /// fallback contact with Id -1 named "(missing contact)". CreatePath therefore still builds
        /// a folder for it, such as "(missing contact)" with "{-1}".
        /// </summary>
        private async Task<ContactJson> GetContactAsync(CachedApiClient ApiClient, long? ContactId)
        {
            ContactJson? Contact = null;
            if (ContactId is long ContactIdValue)
            {
                if (Options_Resync_Initial())
                {
                    Contact = await ApiClient.Contacts.Cache.WhereJsonAsync(ContactIdValue).ConfigureAwait(false);
                }
                else
                {
                    IdsFilterRequestJson<long> Request = FilterRequests.Ids(ContactIdValue);
                    Contact = await ApiClient.Contacts.AdaptiveSearch.AsPages(Request).EnumerateItemsAsync().FirstOrDefaultAsync().ConfigureAwait(false);
                }
            }
            if (Contact == null)
            {
                Contact = new ContactJson
                {
                    Type = ContactType.Person,
                    Id = -1,
                    Name = @"(missing contact)",
                    Initials = @"N/A"
                };
            }
            return Contact;
        }

        /// <summary>
        /// Returns null when the id is absent or the folder is not found; the caller then skips the
        /// matter.
        /// </summary>
        private async Task<FolderJson?> GetFolderAsync(CachedApiClient ApiClient, long? Id)
        {
            FolderJson? Folder = null;
            if (Id is long Folder_Id)
            {
                if (Options_Resync_Initial())
                {
                    Folder = await ApiClient.Folders.Cache.WhereJsonAsync(Folder_Id).ConfigureAwait(false);
                }
                else
                {
                    IdsFilterRequestJson<long> Request = FilterRequests.Ids(Folder_Id);
                    Folder = await ApiClient.Folders.AdaptiveSearch.AsPages(Request).EnumerateItemsAsync().FirstOrDefaultAsync().ConfigureAwait(false);
                }
            }
            return Folder;
        }

        /// <summary>
        /// Yields each selected matter with its client contact and root folder, one matter id at a
        /// time.
        /// </summary>
        private async IAsyncEnumerable<ContactMatterJson> ListMattersAsync(CachedApiClient ApiClient, [EnumeratorCancellation] CancellationToken Token)
        {
            // Entries whose parsed value is 0 are dropped; 0 is also the fallback given to
            // GetValue.
            List<long> Step1 = Options.EnumeratorOptions.Source_MatterIds
                .Select(x => (Input: x, Output: x.Parse().AsLong().GetValue(0L)))
                .Where(v => v.Output != 0)
                .Select(v => v.Output)
                .ToList();
            // With Include_All, the listed ids are replaced by every key in the matter cache.
            // Options_Resync_Initial is true in that case, so that cache was synchronised in this
            // run.
            if (Options.EnumeratorOptions.Source_MatterIds_Include_All)
            {
                var Step2 = await ApiClient.Matters.Cache.WhereBaseAsync().ConfigureAwait(false);
                Step1 = Step2.Keys.ToList();
            }
            foreach (long MatterId in Step1.WithGracefulCancellation(Token))
            {
                List<MatterJson> ItemsForMatterId = await GetMattersAsync(ApiClient, MatterId).ConfigureAwait(false);
                foreach (MatterJson Matter in ItemsForMatterId)
                {
                    ContactJson Client = await GetContactAsync(ApiClient, Matter.Client?.Id).ConfigureAwait(false);
                    FolderJson? MatterFolder = await GetFolderAsync(ApiClient, Matter.Folder?.Id).ConfigureAwait(false);
                    // Matters without a reachable root folder are skipped entirely, so none of
                    // their documents are exported.
                    if (MatterFolder != null)
                    {
                        ContactMatterJson Data = new ContactMatterJson()
                        {
                            Contact = Client,
                            Matter = Matter,
                            MatterRootFolder = MatterFolder
                        };
                        yield return Data;
                    }
                }
            }
        }

        /// <summary>
        /// Dispatches to the document or folder overload by runtime type; any other item type is
        /// ignored. Exceptions are swallowed here, so a failed item does not end the concurrent
        /// conversion.
        /// </summary>
        private async Task ProcessItemAsync(CachedApiClient ApiClient, FileSystemExportItem Item, CancellationToken Token)
        {
            try
            {
                if (Item is DocumentExportItem Document)
                {
                    await ProcessItemAsync(ApiClient, Document, Token).ConfigureAwait(false);
                    return;
                }
                if (Item is FolderExportItem Folder)
                {
                    await ProcessItemAsync(ApiClient, Folder, Token).ConfigureAwait(false);
                    return;
                }
            }
            catch (Exception Catch)
            {
                Catch.Ignore();
            }
        }

        /// <summary>
        /// Builds the two directory levels shared by every item of a matter: one for the contact
        /// and one for the matter. Each level pairs a sanitised name with the id in braces, for
        /// example "Smith" with "{42}", and "00012 Lease" with "{12}". Blank parts are dropped
        /// before they are combined.
        /// </summary>
        private List<string> CreatePath(ContactJson Contact, MatterJson Matter)
        {
            string?[] Parts1 =
            {
                (Contact.Name ?? @"UNKNOWN CONTACT").SafeFileName(),
                $@"{{{Contact.Id}}}"
            };
            string? Part1 = (Parts1.WhereIsNotBlank().Coalesce());
            string? DisplayNumber = Matter.Display_Number.SafeFileName();
            string? Description = Matter.Description.SafeFileName();
            // Joins display number and description with a space after dropping blanks, so a matter
            // with no description uses its display number alone.
            string? Border = (new[] { DisplayNumber, Description }.WhereIsNotBlank().JoinSeparator(@" "));
            string?[] Parts2 =
            {
                Border.SafeFileName(),
                $@"{{{Matter.Id}}}"
            };
            string? Part2 = (Parts2.WhereIsNotBlank().Coalesce());
            List<string> Output = new List<string>
            {
                Part1,
                Part2
            };
            return Output;
        }

        /// <summary>
        /// Creates the directory for one folder item under destination, contact, matter and its
        /// relative path, which already ends with the folder's own name.
        /// </summary>
        private async Task ProcessItemAsync(CachedApiClient ApiClient, FolderExportItem Item, CancellationToken Token)
        {
            List<string> Path = CreatePath(Item.Contact, Item.Matter);
            string? PathToCreate = Options.EnumeratorOptions.Destination_Path.Parse().AsPath()
                .Combine(Path)
                .Combine(Item.RelativePath)
                .ContentPath;
            // Creation time comes from Created_At, while access and write times both come from
            // Updated_At.
            DateTime Created = Item.Folder.Created_At.UtcDateTime;
            DateTime Modified = Item.Folder.Updated_At.UtcDateTime;
            Directory.CreateDirectory(PathToCreate);
            try
            {
                Directory.SetCreationTimeUtc(PathToCreate, Created);
                Directory.SetLastAccessTimeUtc(PathToCreate, Modified);
                Directory.SetLastWriteTimeUtc(PathToCreate, Modified);
            }
            catch (Exception Catch)
            {
                Catch.Ignore();
            }
        }
        /// <summary>
        /// Stores the item's metadata as NTFS alternate data streams on the downloaded file. These
        /// are the serialised contact, matter, document and version, the document id, and a hex
        /// hash from HashPath. It runs after the copy, so the hash covers the downloaded content.
        /// Any failure, including in serialising or hashing, is swallowed.
        /// </summary>
        private static void WriteAlternateDataStreams(string PathToCreate, DocumentExportItem Item)
        {
            try
            {
                string Contact_Json = ConfiguredJsonSerializers.Http.Serialize(Item.Contact);
                string Matter_Json = ConfiguredJsonSerializers.Http.Serialize(Item.Matter);
                string Document_Id = $@"{Item.Document.Id}";
                string Document_Json = ConfiguredJsonSerializers.Http.Serialize(Item.Document);
                string Latest_Document_Version_Json = ConfiguredJsonSerializers.Http.Serialize(Item.DocumentVersion);
                string SHA1 = System.Security.HashCodeAlgorithms.SHA1.HashPath(PathToCreate)
                    .Format().AsHexString();
                WriteAlternateDataStream(PathToCreate, StreamNames.ContactJson, Contact_Json);
                WriteAlternateDataStream(PathToCreate, StreamNames.MatterJson, Matter_Json);
                WriteAlternateDataStream(PathToCreate, StreamNames.DocumentId, Document_Id);
                WriteAlternateDataStream(PathToCreate, StreamNames.DocumentJson, Document_Json);
                WriteAlternateDataStream(PathToCreate, StreamNames.DocumentVersionJson, Latest_Document_Version_Json);
                WriteAlternateDataStream(PathToCreate, StreamNames.SHA1, SHA1);
            }
            catch (Exception Catch)
            {
                Catch.Ignore();
            }
        }

        /// <summary>
        /// Writes one stream through the "path:stream" file name syntax. Each write has its own
        /// catch, so one failed stream does not stop the rest.
        /// </summary>
        private static void WriteAlternateDataStream(string PathToCreate, string StreamName, string Content)
        {
            try
            {
                File.WriteAllText($"{PathToCreate}:{StreamName}", Content);
            }
            catch (Exception Catch)
            {
                Catch.Ignore();
            }
        }
        /// <summary>
        /// Downloads one document version to its destination path, unless a previous run already
        /// left a matching file there. It then sets the file's timestamps from the document.
        /// </summary>
        private async Task ProcessItemAsync(CachedApiClient ApiClient, DocumentExportItem Item, CancellationToken Token)
        {
            if (Token.ShouldStop())
            {
                return;
            }
            List<string> Path = CreatePath(Item.Contact, Item.Matter);
            string? PathToCreate = Options.EnumeratorOptions.Destination_Path.Parse().AsPath()
                .Combine(Path)
                .Combine(Item.RelativePath)
                .Combine(Item.Name)
                .ContentPath;
            // When set, the file's creation time is also given the document's Updated_At, both
            // here at download and in the skip check below.
            bool UseModifiedDateTimestamp = Options.Destination_Path_LinkCreatedAndModified;
            bool WantsToDownload = true;
            DateTime CreatedDateTimestamp = Item.Document.Created_At.UtcDateTime;
            DateTime ModifiedDateTimestamp = Item.Document.Updated_At.UtcDateTime;
            bool NameExists = false;
            // Skipping applies only when the option is on and a file already exists at the exact
            // destination path.
            if (Options.Destination_Path_PreviouslyProcessed_Skip)
            {
                if (File.Exists(PathToCreate))
                {
                    NameExists = true;
                    DateTime ModifiedOnDisk = File.GetLastWriteTimeUtc(PathToCreate);
                    DateTime CreatedOnDisk = File.GetCreationTimeUtc(PathToCreate);
                    // The time written at download is compared with Updated_At. With the link
                    // option that is the creation time, otherwise the last write time. A file
                    // downloaded earlier from an unchanged document therefore matches and is
                    // skipped.
                    if ((UseModifiedDateTimestamp ? CreatedOnDisk : ModifiedOnDisk) == ModifiedDateTimestamp)
                    {
                        WantsToDownload = false;
                    }
                    else
                    {
                        // If the exact compare fails, DateTimes.Match on the creation time still
                        // lets the file be kept.
                        if (DateTimes.Match(CreatedOnDisk, ModifiedDateTimestamp))
                        {
                            WantsToDownload = false;
                        }
                        else
                        {
                            WantsToDownload = true;
                        }
                    }
                }
            }
            if (WantsToDownload)
            {
                // The log wording tells an existing file being replaced apart from a new download.
                if (NameExists)
                {
                    AgentLogger.Information("Recovering {DocumentFile}...", PathToCreate);
                }
                else
                {
                    AgentLogger.Information("Downloading {DocumentFile}...", PathToCreate);
                }
                bool Complete = false;
                // The blob is first written to a temporary file, so an interrupted download does
                // not touch the destination.
                using (Stream Blob = await ApiClient.Documents.DownloadItem
                    .WithId(Item.Document.Id, Item.DocumentVersion.Id)
                    .InvokeAsync(Token)
                    .ConfigureAwait(false))
                using (var TemporaryFile = Blob.ToTemporaryFile(null, PathToCreate))
                {
                    // The copy over the destination happens only if Token has not been cancelled
                    // after the download, and it replaces any existing file.
                    if (Token.ShouldContinue())
                    {
                        System.IO.File2.Copy(TemporaryFile.FullPath, PathToCreate, replace: true, appendLongPrefix: true);
                        WriteAlternateDataStreams(PathToCreate, Item);
                        Complete = true;
                    }
                }
                // Timestamps are set only after a finished copy; failures to set them are ignored.
                if (Complete)
                {
                    try
                    {
                        // For Updated_At 2020-03-01 and Created_At 2019-01-01 with the link option
                        // off, creation is set to 2019-01-01 and write to 2020-03-01. With it on,
                        // both are 2020-03-01.
                        DateTime FileDate = UseModifiedDateTimestamp ? ModifiedDateTimestamp : CreatedDateTimestamp;
                        File.SetCreationTimeUtc(PathToCreate, FileDate);
                        File.SetLastAccessTimeUtc(PathToCreate, ModifiedDateTimestamp);
                        File.SetLastWriteTimeUtc(PathToCreate, ModifiedDateTimestamp);
                    }
                    catch (Exception Catch)
                    {
                        Catch.Ignore();
                    }
                }
            }
        }
    }
}
