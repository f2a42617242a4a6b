/*
 * Reads rows that link an Email_Id to a User_Id with a ParticipantType string from a legacy source
 * database. ListAsync feeds the query from Tenant_1.Source<CommunicationRelatedUser>.ListAsync and
 * the private Parser to LegacyParser.ListAsync.
 */
namespace UniversalMigrator.Extract.Dalriro.Legacy;

using global::UniversalMigrator.Storage;
using global::UniversalMigrator.Storage.Legacy;

internal record CommunicationRelatedUser : LegacyRecord<long> { 

  public required long? Email_Id { get; init; }
  public required long? User_Id { get; init; }
  public required string ParticipantType { get; init; }

  public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) { 
    // Shows the participant type in the display's type section, not in its data section.
    return base.GetDebuggerDisplayBuilder(Builder).Type.Add(ParticipantType);
  }

  
  private static CommunicationRelatedUser Parser(DataReaderParserContext Context) {
    return new CommunicationRelatedUser { 
      Id                 = Context.Id(),
      Email_Id           = Context.TryParseLong("Email_Id"), 
      User_Id            = Context.TryParseLong("User_Id"), 
      ParticipantType    = Context.TryParseString("ParticipantType")
    };
  }

  
  
  public static IAsyncEnumerable<CommunicationRelatedUser> ListAsync(
    string                 ConnectionString, 
    DatabaseConnectionType ConnectionType, 
    CancellationToken      Token = default
  ) { 
    var query = Tenant_1.Source<CommunicationRelatedUser>.ListAsync;
    return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, query, Token);
  }
}
