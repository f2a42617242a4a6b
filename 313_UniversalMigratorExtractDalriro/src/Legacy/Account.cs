/*
 * Reads account rows from a legacy source database into immutable Account records. ListAsync pairs
 * the query held by Tenant_1.Source<Account>.ListAsync with the private Parser and hands both to
 * LegacyParser.ListAsync, which applies Parser to each row it reads.
 */
namespace UniversalMigrator.Extract.Dalriro.Legacy;

using global::UniversalMigrator.Storage;
using global::UniversalMigrator.Storage.Legacy;

internal record Account: LegacyRecord<long> {

  public required string ReferenceCode { get; init; }
  public required string FullName { get; init; }
  public required DateTime? Created_At { get; init; }
  public required DateTime? Updated_At { get; init; }

  public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) { 
    // Extends the base record's debugger display by adding the reference code and the full name to
    // its data section.
    return base.GetDebuggerDisplayBuilder(Builder).Data.Add([ReferenceCode, FullName]);
  }
  
  private static Account Parser(DataReaderParserContext Context) { 
    return new Account {
      Id                    = Context.Id(),
      ReferenceCode         = Context.ReferenceCode(),
      FullName              = Context.Name(),
      Created_At            = Context.Created_At(),
      Updated_At            = Context.Updated_At()
    };
  }
  
  public static IAsyncEnumerable<Account> ListAsync(
    string               ConnectionString, 
    DatabaseConnectionType ConnectionType, 
    CancellationToken    Token = default
  ) { 
    var query = Tenant_1.Source<Account>.ListAsync;
    return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, query, Token);
  }
}
