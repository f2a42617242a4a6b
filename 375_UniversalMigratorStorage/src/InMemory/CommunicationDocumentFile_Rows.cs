/*
 * Caches communication-to-document-file rows and indexes them by communication id and by document
 * file id. Both lookups start empty and are rebuilt from ById after the awaited base
 * initialization.
 */
using Framework.Storage;
using Microsoft.EntityFrameworkCore;
using System.Linq.Expressions;

namespace UniversalMigrator.Storage.InMemory;

public class CommunicationDocumentFile_Rows
  : Row_Cache<CommunicationRelatedDocumentFilePacket>
{
  public CommunicationDocumentFile_Rows(Func<MigrationDbContext> ContextFactory)
    : base(ContextFactory)
  { 
    ByCommunication = Enumerable.Empty<Frame<CommunicationRelatedDocumentFilePacket>>().ToLookup(x => x.Final.Communication.Id);
    ByDocumentFile = Enumerable.Empty<Frame<CommunicationRelatedDocumentFilePacket>>().ToLookup(x => x.Final.DocumentFile.Id);
  }

  public ILookup<string, Frame<CommunicationRelatedDocumentFilePacket>> ByCommunication { get; private set; }
  public ILookup<string, Frame<CommunicationRelatedDocumentFilePacket>> ByDocumentFile { get; private set; }

  protected override async Task InitializeAsync()
  {
    await base.InitializeAsync();
    // Rows that share an id are grouped together: two rows with Communication.Id "c1" make
    // ByCommunication["c1"] yield both, and an unknown id yields an empty sequence.
    ByCommunication = ById.Values.ToLookup(x => x.Final.Communication.Id);
    ByDocumentFile = ById.Values.ToLookup(x => x.Final.DocumentFile.Id);
  }
}
