/*
 * Walks FirmCentral document trees and turns each file, and each version listed under a folder
 * item, into a DocumentItem for the migration pipeline. GetItemsAsync seeds root folder contexts
 * from the firm library, from each user client's My Documents and from each matter. It then lists
 * folder contents repeatedly, yielding every child found and queueing subfolders for listing.
 * ConvertItemAsync handles one context at a time: for a folder item it lists versions and
 * processes the current ones directly, and for a file it builds an item from cached document
 * information and hands it to four includes in turn. Anything it cannot classify becomes an
 * ErrorPacket, and file content is downloaded only when an item's lazy source is first read.
 */
using System.Collections.Concurrent;
using System.Collections.Immutable;
using System.IO;
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.FirmCentral;
using UniversalMigrator.Connectivity.FirmCentral.Document;
using UniversalMigrator.Connectivity.FirmCentral.Document.FolderContent;
using UniversalMigrator.Connectivity.FirmCentral.Document.Information;
using UniversalMigrator.Connectivity.FirmCentral.Document.SpecialFolders;
using UniversalMigrator.Connectivity.FirmCentral.Document.Versions;
using UniversalMigrator.Connectivity.FirmCentral.Matters.List;
using UniversalMigrator.Connectivity.FirmCentral.Users.List;
using UniversalMigrator.Data;
using UniversalMigrator.Data.Tables;
using UniversalMigrator.Storage;
using DataTypes = UniversalMigrator.Data.Tables.ClientMatter.Documents.DataTypes;

namespace UniversalMigrator.Extract.FirmCentral.Agents;

internal class DocumentFileAgent3 : Agent<DocumentFileAgentContext3, Include_Any>
{
  /// <summary>
  /// The four includes receive each file item in the order declared here, at the end of
  /// ConvertItemAsync; Include_DocumentFolder.Current() also supplies the DirectParentId of every
  /// root context.
  /// </summary>
  public required Include_DocumentFolder                  Include_DocumentFolder                { protected get; init; }
  public required Include_DocumentFile                    Include_DocumentFile                  { protected get; init; }
  public required Include_DocumentFileVersion             Include_DocumentFileVersion           { protected get; init; }
  public required Include_DocumentContent_CachePath       Include_DocumentContent_CachePath     { protected get; init; }
  /// <summary>
  /// SafeValues seeds one root context per matter that has an Id.
  /// </summary>
  public required MatterListApiCache                      Matters         { protected get; init; }
  /// <summary>
  /// Value supplies the firm library id through the default client, while My Documents roots are
  /// fetched per user client.
  /// </summary>
  public required SpecialFoldersApiCache                  SpecialFolders  { protected get; init; }

  /// <summary>
  /// Each context yields zero or more ErrorPackets and then a final true; ErrorPackets are also
  /// forwarded from ProcessInput and from the includes.
  /// </summary>
  protected override async IAsyncEnumerable<object> ConvertItemAsync(DocumentFileAgentContext3 Input, QueryExtractorInputContext InputContext)
  {
    DocumentItem? DocumentItem = null;

    if (Input.Item.IsFolder is true && Input.Item.Id is { } ContainerId && Input.Item.FolderType is { } ContainerType)
    {
      ImmutableArray<VersionJson> Versions = (await Input.ApiClient.Documents.ListAllAsync(ContainerId, ContainerType).DefaultAwait()).EmptyIfNull();

      foreach (VersionJson Version in Versions)
      {
        // The Lazy wrapper delays the download until ValueSource is first read, and later reads
        // share the same task; foreach gives each iteration its own Version, so each lambda
        // downloads its own DocumentVersionId.
        Lazy<Task<TemporaryFile>> LazyDocumentFile = new(() => Input.ApiClient.Documents.DownloadVersionAsync(ContainerId, ContainerType, Input.Item.Id, Version.DocumentVersionId));

        DocumentItem                       = new();
        // A null IsDeleted on the item counts as deleted here, but only together with a version
        // whose IsCurrent is false.
        DocumentItem.IsDeleted             = Input.Item.IsDeleted is true or null && Version.IsCurrent is false;
        DocumentItem.ValueHash             = Version.HashMd5;
        DocumentItem.ValueSource           = LazyDocumentFile;
        DocumentItem.ContainerPath         = $" >> DocumentParentId: {Input.DocumentParentId}";
        DocumentItem.Header.SourceModified = Version.CreatedUtc                             ?? default;
        DocumentItem.Header.SourceCreated  = Version.CreatedUtc                             ?? default;
        DocumentItem.Header.SourceAccessed = Version.CreatedUtc                             ?? default;
        DocumentItem.FileStoreName         = Input.PathNames.Add(Input.Item.Name).Coalesce() ?? [];
        DocumentItem.Identifier            = $"{Input.Item.Id}/{Version.DocumentVersionId}";

        if (Version.IsCurrent is false)
        {
          // Guards are tested top to bottom, so the first set flag names the reason: a version
          // that is both IsFinal and IsReview is reported as "Final", and one with none of the six
          // flags becomes VersionNotCurrentForOther. Non-current versions are reported and not
          // processed.
          yield return true switch
          {
            _ when Version.IsAutosave      => new ErrorPacket(DataTypes.VersionNotCurrent,       "Autosave",            Input) { ValueIdentifier = Version.DocumentVersionId },
            _ when Version.IsFinal         => new ErrorPacket(DataTypes.VersionNotCurrent,       "Final",               Input) { ValueIdentifier = Version.DocumentVersionId },
            _ when Version.IsInitial       => new ErrorPacket(DataTypes.VersionNotCurrent,       "Initial",             Input) { ValueIdentifier = Version.DocumentVersionId },
            _ when Version.IsPendingReview => new ErrorPacket(DataTypes.VersionNotCurrent,       "PendingReview",       Input) { ValueIdentifier = Version.DocumentVersionId },
            _ when Version.IsReview        => new ErrorPacket(DataTypes.VersionNotCurrent,       "Review",              Input) { ValueIdentifier = Version.DocumentVersionId },
            _ when Version.IsWork          => new ErrorPacket(DataTypes.VersionNotCurrent,       "Work",                Input) { ValueIdentifier = Version.DocumentVersionId },
            _                              => new ErrorPacket(DataTypes.VersionNotCurrentForOther,                              Input) { ValueIdentifier = Version.DocumentVersionId },
          };
        }
        else
        {
          // Versions whose IsCurrent is true or null go straight to ProcessInput, once each,
          // instead of through the four includes used for file items.
          foreach (ErrorPacket ErrorPacket in InputContext.ProcessInput(new Go(DocumentItem)))
          {
            yield return ErrorPacket;
          }
        }
      }

      DocumentItem = null;
    }
    else if (Input.Item.IsFolder is false && Input.Item.Id is { } DocumentId && Input.Item.FolderType is { } FolderType && Input.DirectParentId is { } ParentId)
    {
      // No request is made here; the key is the direct parent id, document id and folder type, so
      // a document is found only under the parent it was listed in, and a miss becomes the error
      // packet below.
      if (Input.ApiClient.Documents.InformationCache.GetAll.TryGetValue(new(ParentId, DocumentId, FolderType), out DocumentInformationResponse? Document))
      {
        Lazy<Task<TemporaryFile>> LazyDocumentFile = new(() => Input.ApiClient.Documents.DownloadAsync(ParentId, FolderType, DocumentId));

        DocumentItem                       = new();
        // Collects three conditions: the item is marked deleted, the exception has at least one
        // note, or the exception value is Corrupted or higher. With no exception both lifted
        // checks are false.
        DocumentItem.IsDeleted             = [Input.Item.IsDeleted is true, Document.Exception?.Notes is [_, ..], Document.Exception?.Value >= DocumentExceptionType.Corrupted];
        // Same checks without the item's own deletion flag, so a deleted but intact file is marked
        // deleted but not invalid.
        DocumentItem.ValueInvalid          = [                              Document.Exception?.Notes is [_, ..], Document.Exception?.Value >= DocumentExceptionType.Corrupted];
        DocumentItem.ValueHash             = Document.HashMd5;
        DocumentItem.ValueSource           = LazyDocumentFile;
        DocumentItem.ContainerPath         = $" >> DocumentParentId: {Input.DocumentParentId}";
        DocumentItem.Header.SourceModified = Document.LastModified ?? default;
        DocumentItem.Header.SourceCreated  = Document.LastModified ?? default;
        DocumentItem.Header.SourceAccessed = Document.LastModified ?? default;
        DocumentItem.FileStoreName         = Input.PathNames.Add(Input.Item.Name).Coalesce() ?? [];
        // Item id, a slash and the version id; when VersionWithQuotes is null nothing follows the
        // slash, for example "123/".
        DocumentItem.Identifier            = $"{Input.Item.Id}/{Document.VersionWithQuotes?.Id}";
      }
      else
      {
        // Carries all three lookup keys so the missing cache entry can be traced.
        yield return new ErrorPacket(DataTypes.VersionNotCurrentForOther, "Other", Input) { ValueIdentifier = $"ParentId: {ParentId}, DocumentId: {DocumentId}, FolderType: {FolderType}" };
      }
    }
    else if (Input.Item.IsFolder is false && (Input.Item.IsDeleted is true || Input.Item.InSolicitMode is true))
    {
      // Reached by non-folder items lacking Id, FolderType or DirectParentId that are deleted or
      // in solicit mode; they are recorded by name and path only, with no hash, source or dates.
      DocumentItem                       = new();
      DocumentItem.IsDeleted             = [Input.Item.IsDeleted is true];
      DocumentItem.ValueInvalid          = [                          ];
      DocumentItem.ValueHash             = default;
      DocumentItem.ValueSource           = default;
      DocumentItem.ContainerPath         = $" >> DocumentParentId: {Input.DocumentParentId}";
      DocumentItem.Header.SourceModified = default;
      DocumentItem.Header.SourceCreated  = default;
      DocumentItem.Header.SourceAccessed = default;
      DocumentItem.FileStoreName         = Input.PathNames.Add(Input.Item.Name).Coalesce() ?? [];
      // Built from InformationId with an empty version part.
      DocumentItem.Identifier            = $"{Input.Item.InformationId}/";

    }
    else
    {
      // Covers items whose IsFolder is null, folders lacking Id or FolderType, and files lacking
      // keys that are neither deleted nor in solicit mode. The identifier falls back from Id to
      // Name to the context Identifier, and that same value builds the source URL.
      yield return new ErrorPacket(DataTypes.NotAFolderAndNotAFile, null, Input) { ValueIdentifier = Input.Item.Id ?? Input.Item.Name ?? Input.Identifier, PacketTypeName = nameof(Document_Item), ValueSource = Input.ApiClient.Documents.Url(Input.Item.Id ?? Input.Item.Name ?? Input.Identifier) };
    }

    // After the folder branch this is null, as each version was handled in the loop. Each include runs
    // ProcessInput on its own.
    if (DocumentItem is not null)
    {
      foreach (ErrorPacket ErrorPacket in Include_DocumentFolder.   ProcessContentData(InputContext.ProcessInput(new Go(DocumentItem))))
      {
        yield return ErrorPacket;
      }

      foreach (ErrorPacket ErrorPacket in Include_DocumentFile.     ProcessContentData(InputContext.ProcessInput(new Go(DocumentItem))))
      {
        yield return ErrorPacket;
      }

      foreach (ErrorPacket ErrorPacket in Include_DocumentFileVersion.ProcessContentData(InputContext.ProcessInput(new Go(DocumentItem))))
      {
        yield return ErrorPacket;
      }

      foreach (ErrorPacket ErrorPacket in Include_DocumentContent_CachePath.ProcessContentData(InputContext.ProcessInput(new Go(DocumentItem))))
      {
        yield return ErrorPacket;
      }
    }

    // Yielded last on every path, after all error packets.
    yield return true;
  }

  protected override IAsyncEnumerable<DocumentFileAgentContext3> GetItemsAsync(CancellationToken Token)
  {
    // Item discovery uses the stack-based traversal.
    return ExtractItemsAsync_Stack(Token);
  }

  /// <summary>
  /// Breadth-first traversal: each pass merges all pending sequences, with
  /// AgentConcurrency.WebRequests passed to the merge, and yields every child as it arrives. The
  /// folders a pass finds are listed in the next pass, and the loop ends after a pass that finds
  /// none. Without a default client nothing is yielded.
  /// </summary>
  protected async IAsyncEnumerable<DocumentFileAgentContext3> ExtractItemsAsync_List([EnumeratorCancellation] CancellationToken Token)
  {
    ApiClient? ApiClient = ApiClients.DefaultClient;

    if (ApiClient is null)
    {
      yield break;
    }

    // Seeds: the firm library root, a My Documents root per user client and a root per matter.
    List<IAsyncEnumerable<DocumentFileAgentContext3>> Intersection = new()
    {
      ExtractFirmDocumentsAsync(ApiClient, SpecialFolders.Value, Token),
      ApiClients.ByUser.Select(x => ExtractMyDocumentsAsync(x.Value, Token)),
      Matters.SafeValues.Select(x => ExtractMatterDocumentsAsync(ApiClient, x, Token)),
    };

    while (Intersection.Any())
    {
      List<DocumentFileAgentContext3> Folders = [];

      await foreach (DocumentFileAgentContext3 Child in Intersection.MergeAsync(() => AgentConcurrency.WebRequests).DefaultAwait())
      {
        yield return Child;

        if (Child.Item.IsFolder is true)
        {
          Folders.Add(Child);
        }
      }

      // Replaces the whole list, so each sequence is enumerated in exactly one pass.
      Intersection = Folders.Select(x => ExtractItemsAsync(x, Token)).ToList();
    }
  }

  /// <summary>
  /// Same seeds as the list variant, but each subfolder's listing is pushed onto the shared stack
  /// while the merge is still running, instead of waiting for a whole level to finish.
  /// </summary>
  protected async IAsyncEnumerable<DocumentFileAgentContext3> ExtractItemsAsync_Stack([EnumeratorCancellation] CancellationToken Token)
  {
    ApiClient? ApiClient = ApiClients.DefaultClient;

    if (ApiClient is null)
    {
      yield break;
    }

    ConcurrentStack<IAsyncEnumerable<DocumentFileAgentContext3>> Intersection = new()
    {
      ExtractFirmDocumentsAsync(ApiClient, SpecialFolders.Value, Token),
      ApiClients.ByUser.Select(x => ExtractMyDocumentsAsync(x.Value, Token)),
      Matters.SafeValues.Select(x => ExtractMatterDocumentsAsync(ApiClient, x, Token)),
    };

    // Checked again after a merge pass ends, so a sequence still left on the stack starts another
    // pass.
    while (Intersection.Any())
    {
      await foreach (DocumentFileAgentContext3 Child in Intersection.GetConsumingEnumerable().MergeAsync(() => AgentConcurrency.WebRequests).DefaultAwait())
      {
        yield return Child;

        if (Child.Item.IsFolder is true)
        {
          // ConcurrentStack allows this push while the stack is being consumed by the merge.
          Intersection.Add(ExtractItemsAsync(Child, Token));
        }
      }
    }
  }

  /// <summary>
  /// Yields the single firm library root when the response has a FirmLibrary id, and nothing
  /// otherwise. Its parent record is the virtual firm-documents matter.
  /// </summary>
  protected async IAsyncEnumerable<DocumentFileAgentContext3> ExtractFirmDocumentsAsync(ApiClient ApiClient, SpecialFolderResponseJson? Response, [EnumeratorCancellation] CancellationToken Token)
  {
    if (Response?.FirmLibrary?.Id is { } FirmLibraryId)
    {
      yield return new(ApiClient)
      {
        DocumentParentId = VirtualRecords.Matter.FirmDocuments.Id,
        DocumentParentType = MigrationDbContextTables.MatterPacket,
        DirectParentId = Include_DocumentFolder.Current(),
        DirectParentType = ContentFolderType.Root,
        Item = new() { Id = FirmLibraryId, IsFolder = true, FolderType = ContentFolderType.Group },
        Path = [],
        PathNames = [],
      };
    }
  }

  protected async IAsyncEnumerable<DocumentFileAgentContext3> ExtractMyDocumentsAsync(ApiClient ApiClient, [EnumeratorCancellation] CancellationToken Token)
  {
    // Each user client requests its own special folders, so My Documents resolves per user.
    SpecialFolderResponseJson? Response = await ApiClient.Folders.GetSpecialFoldersAsync(Token).DefaultAwait();

    await foreach (DocumentFileAgentContext3 Child in ExtractMyDocumentsAsync(ApiClient, Response, Token).DefaultAwait())
    {
      yield return Child;
    }
  }

  protected async IAsyncEnumerable<DocumentFileAgentContext3> ExtractMyDocumentsAsync(ApiClient ApiClient, SpecialFolderResponseJson? Response, [EnumeratorCancellation] CancellationToken Token)
  {
    if (Response?.MyDocuments?.Id is { } MyDocumentsId)
    {
      // The current user's PrismGuid selects the private-documents record; a null user passes
      // null.
      ContactToUserJson?                User       = await ApiClient.Users.GetCurrentUserAsync(Token).DefaultAwait();
      DocumentFileAgentContext3         Context    = new(ApiClient)
      {
        DocumentParentId   = VirtualRecords.Matter.PrivateDocuments.Id(User?.PrismGuid),
        DocumentParentType = MigrationDbContextTables.MatterPacket,
        DirectParentId     = Include_DocumentFolder.Current(),
        DirectParentType   = ContentFolderType.Root,
        Item               = new() { Id = MyDocumentsId, IsFolder = true, FolderType = ContentFolderType.Group },
        Path               = [],
        PathNames          = [],
      };

      yield return Context;
    }
  }

  /// <summary>
  /// The matter id serves as both the parent record and the root folder id, with the Matter folder
  /// type; matters without an Id are skipped.
  /// </summary>
  protected async IAsyncEnumerable<DocumentFileAgentContext3> ExtractMatterDocumentsAsync(ApiClient ApiClient, MatterJson Matter, [EnumeratorCancellation] CancellationToken Token)
  {
    if (Matter.Id is { } MatterId)
    {
      yield return new(ApiClient)
      {
        DocumentParentId = MatterId,
        DocumentParentType = MigrationDbContextTables.MatterPacket,
        DirectParentId = Include_DocumentFolder.Current(),
        DirectParentType = ContentFolderType.Root,
        Item = new() { Id = MatterId, IsFolder = true, FolderType = ContentFolderType.Matter },
        Path = [],
        PathNames = [],
      };
    }
  }

  /// <summary>
  /// Lists one folder and yields one child context per entry; a non-folder context, a missing id or
  /// type, or a null response yields nothing.
  /// </summary>
  protected async IAsyncEnumerable<DocumentFileAgentContext3> ExtractItemsAsync(DocumentFileAgentContext3 Context, [EnumeratorCancellation] CancellationToken Token)
  {
    if (Context.Item.IsFolder is true && Context.Item.Id is { } FolderId && Context.Item.FolderType is { } FolderType)
    {
      ResponseJson? Folder = await Context.ApiClient.Folders.ListAllAsync(FolderId, FolderType, "", 500, "").DefaultAwait();

      foreach (ContentJson Item in Folder?.Contents.EmptyIfNull() ?? [])
      {
        ImmutableArray<ContentJson>   Path      = Context.Path;
        ImmutableArray<string?> PathNames = Context.PathNames;

        // Only subfolders extend Path and PathNames, so a file carries its containing folder's
        // path and ConvertItemAsync appends its own name. Under a matter root with PathNames [],
        // subfolder "Pleadings" gets ["Pleadings"], and file "a.docx" inside it also gets
        // ["Pleadings"], so its FileStoreName is built from ["Pleadings", "a.docx"].
        if (Item.IsFolder is true)
        {
          Path      = Path     .Add(Item);
          PathNames = PathNames.Add(Item.Name.Coalesce()!);
        }

        // The with expression keeps ApiClient and DocumentParentId from the folder's context, so
        // every descendant keeps its root's matter or virtual parent, while DirectParentId becomes
        // this folder.
        yield return Context with
        {
          DirectParentId   = FolderId,
          DirectParentType = FolderType,
          Item             = Item,
          Path             = Path,
          PathNames        = PathNames,
        };
      }
    }
  }
}
