/*
 * Turns stored document files into communication records. ExtractData picks files by extension
 * according to the format options. ConvertItemAsync reads each chosen file's latest version and
 * runs an extractor picked by extension, falling back to a template communication when nothing is
 * extracted. Each communication gets an id derived from the document id and its index, and is
 * yielded along with a link to the document's parent and a link back to the source document. When
 * attachments are included, extracted document frames are given new ids, moved under the same
 * parent, and their versions renumbered.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks.Sources;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;
using UniversalMigrator.Storage.Text;

namespace UniversalMigrator.Transform.Email;

class DocumentFiles_ConvertTo_Communications : Agent<Frame<DocumentFilePacket>, DocumentFiles_ConvertTo_Communications_AgentOptions>
{
  public required Contact_Rows ContactLookup { protected get; init; }
  public required User_Rows UserLookup { protected get; init; }
  public required DocumentFile_Rows DocumentFileLookup { protected get; init; }
  public required DocumentFileVersion_Rows DocumentFileVersionLookup { protected get; init; }
  public required CommunicationDocumentFile_Rows CommunicationDocumentFileLookup { protected get; init; }
  public required MatterCommunication_Rows MatterCommunicationLookup { protected get; init; }
  
  /// <summary>
  /// The item stream is built synchronously from the in-memory document lookup, already filtered by
  /// the format options.
  /// </summary>
  protected override IAsyncEnumerable<Frame<DocumentFilePacket>> GetItemsAsync(CancellationToken Token) => ExtractData().ToAsyncEnumerable();
  protected override async IAsyncEnumerable<object> ConvertItemAsync(Frame<DocumentFilePacket> Input, QueryExtractorInputContext InputContext)
  {
    CommunicationExtractor Extractor = CommunicationExtractors.None;
    // Only the exact literals ".eml" and ".msg" get a dedicated extractor; every other extension
    // goes to the All extractor.
    bool IsEml = Input.Final.File.Extension.AsText().Equals(@".eml");
    bool IsMsg = Input.Final.File.Extension.AsText().Equals(@".msg");
    if (IsEml) Extractor = CommunicationExtractors.Eml;      // Extract .eml file
    else if (IsMsg) Extractor = CommunicationExtractors.Msg; // Extract .msg file
    else Extractor = CommunicationExtractors.All;            // Any file is a communication, search for methods to extract it

    // A document with no version in the lookup produces no output at all, not even a template
    // communication.
    if (DocumentFileVersionLookup.LastVersionByDocumentId.TryGetValue(Input.Id) is {} Version)
    {
      using Stream Stream = Version.Final.Content.GetStream();
      List<Frame> Communications = Extractor.Extract(Stream, Input.Id);


      // Captured before the fallback replaces the list, so later steps can tell template output
      // from extracted output.
      bool FromTemplate = Communications.Count == 0;
      if (Communications.Count == 0)
      {
        // A configured template takes precedence over Default_Communication; either one receives
        // the input document and returns the frames to emit.
        Func<Frame<DocumentFilePacket>, List<Frame>> DefaultTemplate = Options.Include_Format_None_Template ?? Default_Communication;
        Communications = DefaultTemplate(Input);
      }

      // A template may return an empty list, in which case nothing is yielded for this document.
      if (Communications.Count > 0)
      {
        foreach (IndexedItem<Frame<CommunicationPacket>> Item in Communications.OfType<Frame<CommunicationPacket>>().WithIndexes()) // Explode communications
        {
          // The index counts only communication frames, so a document yielding two communications
          // gets the document id aggregated with each one's own position.
          string CommunicationId = Frame.AggregateId(Input.Id, $"{Item.Index}");
          Item.Item.Original.Id = CommunicationId;
          // For template output, keeps only the text after the last "|", so the "No Extractor|name" subject of the
          // default template ends up as just the file name; extracted subjects are kept whole.
          Item.Item.Original.Subject = FromTemplate ? Item.Item.Original.Subject.Split(@"|").LastOrDefault().Coalesce() : Item.Item.Original.Subject;
          // A communication without a start date takes the document's computed creation date.
          if (Item.Item.Original.Date.From is null) Item.Item.Original.Date.From = Input.Final.Created_At_Computed();

          Item.Item.Create();

          yield return Item.Item;

          // Associate with the file's matter (or contact)
          {
            Frame<CommunicationRelatedEntityPacket> RelatedEntity = new();
            // The link id combines parent and communication ids, so one communication links to one
            // parent at most once.
            RelatedEntity.Original.Id = Frame.AggregateId(Input.Final.Parent.Id, CommunicationId);
            RelatedEntity.Original.Communication.Id = CommunicationId;
            RelatedEntity.Original.RelatedTo.Id = Input.Final.Parent.Id;
            RelatedEntity.Original.RelatedTo.Type = Input.Final.Parent.Type;
            RelatedEntity.Create();
            yield return RelatedEntity;
          }

          // Associate with communication
          {
            Frame<CommunicationRelatedDocumentFilePacket> CommunicationDocument = new();
            // The link reuses the communication frame's id as its own id, so there is one document
            // link per communication.
            CommunicationDocument.Original.Id = Item.Item.Id;
            CommunicationDocument.Original.Communication.Id = Item.Item.Id;
            CommunicationDocument.Original.DocumentFile.Id = Input.Id;
            CommunicationDocument.Create();
            yield return CommunicationDocument;
          }
        }

        // Extracted attachments are handled only when the option is on; otherwise any document and
        // version frames in the list are dropped.
        if (Options.Include_Attachments)
        {
          foreach (IndexedItem<Frame<DocumentFilePacket>> Document in Communications.OfType<Frame<DocumentFilePacket>>().WithIndexes()) // Create documents
          {
            // Attachments use the same aggregate-with-index scheme, with the index counting only
            // document frames.
            string DocumentId = Frame.AggregateId(Input.Id, $"{Document.Index}");
            Document.Item.Id = DocumentId;
            Document.Item.Original.Parent.Id = Input.Final.Parent.Id;
            Document.Item.Original.Parent.Type = Input.Final.Parent.Type;
            Document.Item.Create();

            // Versions match only if the extractor already set their DocumentFile.Id to this new
            // DocumentId; ToList materialises the matches before their ids are rewritten.
            foreach (IndexedItem<Frame<DocumentFileVersionPacket>> DocVersion in Communications.OfType<Frame<DocumentFileVersionPacket>>().Where(x => x.Final.DocumentFile.Id == DocumentId).ToList().WithIndexes())
            {
              string DocVersionId = Frame.AggregateId(DocumentId, $"{DocVersion.Index}");
              DocVersion.Item.Id = DocVersionId;
              DocVersion.Item.Create();
            }

            // Only the document frame is yielded here; its versions are renumbered but not
            // yielded.
            yield return Document.Item;
          }
        }
      }
    }
  }
  /// <summary>
  /// Builds a single placeholder email whose subject is "No Extractor|" plus the file name, which
  /// the caller trims to just the file name. Its body lists the document id, source path, folder
  /// path and file name, with empty From, To and CC lines. Its id is the document id, which the
  /// caller then replaces.
  /// </summary>
  List<Frame> Default_Communication(Frame<DocumentFilePacket> Input)
  {
    List<Frame> Communications = new();
    Frame<DocumentFileVersionPacket>? Version = DocumentFileVersionLookup.LastVersionByDocumentId.TryGetValue(Input.Id);
    DateTimeOffset? CreateDate = Input.Final.Created_At_Computed();

    string Subject = @"No Extractor" + @"|" + Input.Final.File.FileNameAndExtension();
    string Body = new string[]
    {
      $"Email",
      $"",
      $"Document: {Input.Id}",
      $"By: {Version?.Final.Content.FromPath}",
      $"",
      $"From:",
      $"To:",
      $"CC:",
      $"",
      $"Path: {Input.Final.Folder.RelativePath}",
      $"File: {Input.Final.File.FileNameAndExtension()}",
      $"",
      $"",
    }.JoinLine(1);

    Frame<CommunicationPacket> DefaultCommunication = new()
    {
      Original =
      {
        Id = Input.Id,
        Kind = CommunicationPacketKind.Email,
        Date =
        {
          From = CreateDate,
        },
        Subject = Subject,
        Body =
        {
          Text = Body
        }
      }
    };
    Communications.Add(DefaultCommunication);
    return Communications;
  }

  /// <summary>
  /// Three chained projections tag each document as eml, msg or other, where other means neither. A
  /// document is kept when its format's option is on; with only Include_Format_Msg set, a ".msg"
  /// file passes and a ".pdf" does not. The final Select unwraps the nested anonymous objects back
  /// to the document frame.
  /// </summary>
  protected IEnumerable<Frame<DocumentFilePacket>> ExtractData()
  {
    return DocumentFileLookup.ById.Values.Select(x => new
    {
      x,
      IsEml = x.Final.File.Extension.AsText().Equals(@".eml"),
    }).Select(x => new
    {
      x,
      IsMsg = x.x.Final.File.Extension.AsText().Equals(@".msg"),
    }).Select(x => new
    {
      x,
      IsOther = (!x.x.IsEml && !x.IsMsg)
    }).Where(x =>
      (Options.Include_Format_Eml && x.x.x.IsEml)
      || (Options.Include_Format_Msg && x.x.IsMsg)
      || (Options.Include_Format_Other && x.IsOther)
      ).Select(x => x.x.x.x);
  }
}
