/*
 * Reads communication rows from a legacy source database into immutable Communication records.
 * ListAsync gives LegacyParser.ListAsync the query from Tenant_1.Source<Communication>.ListAsync
 * together with the private Parser. Parser turns each row into a record holding the subject, body,
 * type, sender user id and a deleted flag.
 */
namespace UniversalMigrator.Extract.Dalriro.Legacy;


using global::UniversalMigrator.Storage;
using global::UniversalMigrator.Storage.Legacy;

internal record Communication : LegacyRecord<long> { 

  /// <summary>
  /// Read through Context.IsDeleted, not through a named TryParse call like the other columns.
  /// </summary>
  public required bool IsDeleted { get; init; }
  public required string Subject { get; init; }
  public required string Body { get; init; }
  public required long? From_User_Id { get; init; }
  public required string Type { get; init; }
  public required DateTime? Created_At { get; init; }
  public required DateTime? Updated_At { get; init; }
  
  public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) { 
    // Puts the subject in the display's data section and the sender's user id in its postfix, as
    // an expression.
    return base.GetDebuggerDisplayBuilder(Builder)
               .Data.Add(Subject)
               .Postfix.AddExpression(From_User_Id);
  }

  
  
  private static Communication Parser(DataReaderParserContext Context) {
    return new Communication { 
      Id                     = Context.Id(),
      From_User_Id           = Context.TryParseLong("From_User_Id"), 
      IsDeleted              = Context.IsDeleted(), 
      Subject                = Context.TryParseString("Subject"), 
      Body                   = Context.TryParseString("Body"), 
      Type                   = Context.TryParseString("Type"),
      Created_At             = Context.Created_At(),
      Updated_At             = Context.Updated_At()
    };
  }
  
  public static IAsyncEnumerable<Communication> ListAsync(
    string               ConnectionString, 
    DatabaseConnectionType ConnectionType, 
    CancellationToken    Token = default
  ) { 
    var query = Tenant_1.Source<Communication>.ListAsync;
    return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, query, Token);
  }
}
