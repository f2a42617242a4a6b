/*
 * Reads client rows from a legacy source database into immutable Client records. ListAsync passes
 * the query from Tenant_1.Source<Client>.ListAsync and the private Parser to
 * LegacyParser.ListAsync, which maps each row through Parser. The links to party, industry code,
 * office and currency are kept as nullable longs.
 */
namespace UniversalMigrator.Extract.Dalriro.Legacy;

using global::UniversalMigrator.Storage;
using global::UniversalMigrator.Storage.Legacy;

internal record Client : LegacyRecord<long> { 

  public required long? Party_Id { get; init; }
  public required long? IndustryCode_Id { get; init; }
  public required long? Office_Id { get; init; }
  public required long? Currency_Id { get; init; }
  public required string ReferenceCode { get; init; }
  public required string FullName { get; init; }
  public required string Description { get; init; }
  public required string Website { get; init; }
  public required string Note { get; init; }
  public required string CustomFieldXML { get; init; }
  public required DateTime? Custom_Contact_LastConflictCheck { get; init; }
  public required DateTime? Created_At { get; init; }
  public required DateTime? Updated_At { get; init; }

  public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) { 
    return base.GetDebuggerDisplayBuilder(Builder).Data.Add([ReferenceCode, Description]);
  }
  
  private static Client Parser(DataReaderParserContext Context) {
    // Most columns are read by name with the TryParse helpers. The website comes from the column
    // named "WWW", not from a column matching the property name.
    return new Client {
      Id                              = Context.Id(),
      Party_Id                        = Context.TryParseLong("Party_Id"),
      IndustryCode_Id                 = Context.TryParseLong("IndustryCode_Id"),
      Office_Id                       = Context.TryParseLong("Office_Id"),
      ReferenceCode                   = Context.ReferenceCode(),
      FullName                        = Context.Name(),
      Description                     = Context.Name(),
      CustomFieldXML                  = Context.CustomFieldXML(),
      Note                            = Context.TryParseString("Note"),
      Website                         = Context.TryParseString("WWW"),
      Custom_Contact_LastConflictCheck = Context.TryParseDateTime("Custom_Contact_LastConflictCheck").OldIsNull(),
      Currency_Id                     = Context.TryParseLong("Currency_Id"),
      Created_At                      = Context.Created_At(),
      Updated_At                      = Context.Updated_At()
    };
  }

  
  public static IAsyncEnumerable<Client> ListAsync(
    string               ConnectionString, 
    DatabaseConnectionType ConnectionType, 
    CancellationToken    Token = default
  ) { 
     // Token defaults to CancellationToken.None, so a caller that omits it cannot cancel the
     // listing.
     var query = Tenant_1.Source<Client>.ListAsync;
    return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, query, Token);
  }
}
