/*
 * Reads every row of the pick list table into PickList records. ListAsync passes an unfiltered
 * query and Parser to LegacyParser.ListAsync, and Parser maps each row through
 * PickListIdentifiers.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.AderantExpert.Legacy;

partial record PickList : LegacyRecord<long>
{
   /// <summary>
   /// Declared non-nullable, but Parser fills it with TryParseString(...)!. The operator only hides
   /// the warning, so a null result would still be stored.
   /// </summary>
   public required string Reference_Code { get; init; }
   public required string? Subject { get; init; }
   public required DateTime? Created_At { get; init; }
   public required long? Created_By { get; init; }
   public required DateTime? Updated_At { get; init; }
   public required long? Updated_By { get; init; }

   /// <summary>
   /// Appends Reference_Code and then Subject to the base display.
   /// </summary>
   public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
   {
      return base.GetDebuggerDisplayBuilder(Builder)
         .Data.Add(Reference_Code)
         .Data.AddExpression(Subject);
   }
}

partial record PickList
{
   /// <summary>
   /// Subject is read through Context.Description rather than TryParseString. The audit fields use
   /// the Created, Created_By, Last_Modified and Last_Modified_By helpers.
   /// </summary>
   private static PickList Parser(DataReaderParserContext Context)
   {
      return new PickList
      {
         Id = Context.TryParseLong(PickListIdentifiers.Id),
         Reference_Code = Context.TryParseString(PickListIdentifiers.Reference_Code)!,
         Subject = Context.Description(PickListIdentifiers.Subject),
         Created_At = Context.Created(PickListIdentifiers.Created_At),
         Created_By = Context.Created_By(PickListIdentifiers.Created_By),
         Updated_At = Context.Last_Modified(PickListIdentifiers.Last_Modified),
         Updated_By = Context.Last_Modified_By(PickListIdentifiers.Last_Modified_By)
      };
   }

   public static IAsyncEnumerable<PickList> ListAsync(
      string ConnectionString,
      DatabaseConnectionType ConnectionType,
      CancellationToken Token = default)
   {
      // Tables.PickLists must be a compile-time constant for this const string, and the query has
      // no filter.
      const string CommandText =
      @$"
         SELECT * FROM [{Tables.PickLists}]
      ";

      return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, CommandText, Token);
   }
}
