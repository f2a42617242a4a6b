/*
 * Caches two kinds of communication-participant rows, email addresses and entities. Each kind is
 * indexed by communication id in a TreeTable that is rebuilt from ById after the awaited base
 * initialization. The entity cache narrows its source query to user participants only.
 */
using Framework;
using Framework.Storage;
using System.Collections.Immutable;
using System.Linq.Expressions;


namespace UniversalMigrator.Storage.InMemory;

public class CommunicationParticipatingEmail_Rows
  : Row_Cache<CommunicationParticipatingEmailAddressPacket>
{
  public CommunicationParticipatingEmail_Rows(Func<MigrationDbContext> ContextFactory)
    : base(ContextFactory)
  { 
    ByCommunication = new();
  }

  public TreeTable<Frame<CommunicationParticipatingEmailAddressPacket>, string, Frame<CommunicationParticipatingEmailAddressPacket>> ByCommunication { get; private set; }

  protected override async Task InitializeAsync()
  {
    await base.InitializeAsync();
    // Keyed by Communication.Id, with each frame stored as its own value.
    ByCommunication = ById.Values.ToTreeTable(
      x => x.Final.Communication.Id,
      x => x);
  }
}

public class CommunicationParticipatingUser_Rows
  : Row_Cache<CommunicationParticipatingEntityPacket>
{
  public CommunicationParticipatingUser_Rows(Func<MigrationDbContext> ContextFactory)
    : base(ContextFactory)
  { 
    ByCommunication = new();
  }

  public TreeTable<Frame<CommunicationParticipatingEntityPacket>, string, Frame<CommunicationParticipatingEntityPacket>> ByCommunication { get; private set; }

  protected override async Task InitializeAsync()
  {
    await base.InitializeAsync();
    ByCommunication = ById.Values.ToTreeTable(
      x => x.Final.Communication.Id,
      x => x);
  }
    
  /// <summary>
  /// Keeps only rows whose Participant.Type equals nameof(UserPacket), the string "UserPacket". The
  /// ?. passes a null base query through as null rather than filtering it.
  /// </summary>
  protected override IQueryable<Frame<CommunicationParticipatingEntityPacket>>? ContextData(MigrationDbContext Context)
  {
    return base.ContextData(Context)
      ?.Where(x => x.Final.Participant.Type == nameof(UserPacket));
  }   
}
