/*
 * Reads every row of the person contact details table into immutable PersonContactDetails records.
 * ListAsync builds an unfiltered SELECT * query against the table name from Tables. It passes that
 * query to LegacyParser.ListAsync together with the connection details, the cancellation token and
 * the private Parser method. Parser maps one reader row onto the record's init-only properties,
 * using column identifiers from PersonContactDetailsIdentifiers.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.AderantExpert.Legacy;

partial record PersonContactDetails : LegacyRecord<long>
{
   /// <summary>
   /// Parser passes FamilyNote_Id and MiscNote_Id through ZeroIsNull, while ChildCount keeps
   /// whatever TryParseLong returns.
   /// </summary>
   public required long? FamilyNote_Id { get; init; }
   public required long? MiscNote_Id { get; init; }
   public required string? Gender { get; init; }
   public required string? Title { get; init; }
   public required string? Occupation { get; init; }
   public required string? Prefix { get; init; }
   public required string? Suffix { get; init; }
   public required string? SSN { get; init; }
   /// <summary>
   /// DoB and DoD are the only dates that Parser passes through OldIsNull after TryParseDateTime.
   /// </summary>
   public required DateTime? DoB { get; init; }
   public required DateTime? DoD { get; init; }
   public required string? MaritalStatus { get; init; }
   public required long? ChildCount { get; init; }
   public required string? Race { get; init; }
   public required string? DriversLicense { get; init; }
   public required string? Height { get; init; }
   public required string? Weight { get; init; }

   public required string? Phone_Car { get; init; }
   public required string? Phone_Cell { get; init; }
   public required string? Phone_Home { get; init; }

   /// <summary>
   /// This is the only property not marked required, so an initializer may leave it out; Parser
   /// still sets it through Context.Last_Modified.
   /// </summary>
   public DateTime? Updated_At { get; init; }

   /// <summary>
   /// Adds nothing of its own, so the debugger display shows only what the LegacyRecord base
   /// contributes.
   /// </summary>
   public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
   {
      return base.GetDebuggerDisplayBuilder(Builder);
   }
}

partial record PersonContactDetails
{
   /// <summary>
   /// LegacyParser.ListAsync receives this method as a delegate and calls it with a context for the
   /// current row. The null-forgiving operators only silence nullability warnings, so a null from
   /// TryParseString is still stored as null. Race and MaritalStatus read identifiers whose names
   /// differ from the properties: Race__Ethnicity and Marital_Status.
   /// </summary>
   private static PersonContactDetails Parser(DataReaderParserContext Context)
   {
      return new PersonContactDetails
      {
         Id = Context.TryParseLong(PersonContactDetailsIdentifiers.Id),
         FamilyNote_Id = Context.TryParseLong(PersonContactDetailsIdentifiers.FamilyNote_Id).ZeroIsNull(),
         MiscNote_Id = Context.TryParseLong(PersonContactDetailsIdentifiers.MiscNote_Id).ZeroIsNull(),
         Gender = Context.TryParseString(PersonContactDetailsIdentifiers.Gender)!,
         Title = Context.TryParseString(PersonContactDetailsIdentifiers.Title)!,
         Occupation = Context.TryParseString(PersonContactDetailsIdentifiers.Occupation)!,
         Prefix = Context.TryParseString(PersonContactDetailsIdentifiers.Prefix)!,
         Suffix = Context.TryParseString(PersonContactDetailsIdentifiers.Suffix)!,
         SSN = Context.TryParseString(PersonContactDetailsIdentifiers.SSN)!,
         DoB = Context.TryParseDateTime(PersonContactDetailsIdentifiers.DoB).OldIsNull(),
         DoD = Context.TryParseDateTime(PersonContactDetailsIdentifiers.DoD).OldIsNull(),
         Phone_Car = Context.TryParseString(PersonContactDetailsIdentifiers.Phone_Car)!,
         Phone_Cell = Context.TryParseString(PersonContactDetailsIdentifiers.Phone_Cell)!,
         Phone_Home = Context.TryParseString(PersonContactDetailsIdentifiers.Phone_Home)!,
         ChildCount = Context.TryParseLong(PersonContactDetailsIdentifiers.ChildCount),
         DriversLicense = Context.TryParseString(PersonContactDetailsIdentifiers.DriversLicense)!,
         Height = Context.TryParseString(PersonContactDetailsIdentifiers.Height)!,
         Weight = Context.TryParseString(PersonContactDetailsIdentifiers.Weight)!,        
         MaritalStatus = Context.TryParseString(PersonContactDetailsIdentifiers.Marital_Status)!,
         Race = Context.TryParseString(PersonContactDetailsIdentifiers.Race__Ethnicity)!,
         Updated_At = Context.Last_Modified(PersonContactDetailsIdentifiers.Last_Modified),
      };
   }

   public static IAsyncEnumerable<PersonContactDetails> ListAsync(
      string ConnectionString,
      DatabaseConnectionType ConnectionType,
      CancellationToken Token = default)
   {
      // A const interpolated string requires Tables.PersonContactDetails to be a compile-time
      // constant. The brackets quote the table name as an identifier, and because there is no
      // WHERE clause every row is returned.
      const string CommandText =
      @$"
         SELECT * FROM [{Tables.PersonContactDetails}]
      ";

      // Token is forwarded so that the shared listing can be cancelled.
      return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, CommandText, Token);
   }
}
