/*
 * Defines the immutable records read from the legacy trust-accounting database: matters, trust
 * account balances and users. For each type, ListAsync sends a fixed whole-table SELECT, together
 * with that type's private static Parser, to LegacyParser.ListAsync, which returns an async stream
 * of records. Parser maps one reader row's named fields onto the record's required init
 * properties. PrintMembers rewrites the record's text so the base members come first and are
 * followed by this type's fields. ToString wraps that text as "Name { ... }", and
 * GetDebuggerDisplayBuilder adds the identifying fields to the debugger summary.
 */
namespace UniversalMigrator.Extract.Tabs3TrustAccounting.Legacy;
using Storage.Legacy;

internal partial record Matter : LegacyRecord<long>
{
   public required String ReferenceCode { get; init; }
   public required String Description { get; init; }
   /// <summary>
   /// Held as a string, the same key type that ContactCache_ByRpKey uses.
   /// </summary>
   public required String Client_RpKey { get; init; }

   public required DateOnly Date_Open { get; init; }
   public required DateOnly Date_Close { get; init; }
   public required String Note_1 { get; init; }
   public required String Note_2 { get; init; }
   public required String Note_3 { get; init; }
}
partial record Matter
{
   /// <summary>
   /// Adds the reference code as data and the description as a postfix, after whatever the base
   /// builder contributes.
   /// </summary>
   public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
      => base.GetDebuggerDisplayBuilder(Builder)
         .Data.Add(this.ReferenceCode)
         .Postfix.Add(this.Description);


   /// <summary>
   /// Builds one Matter from the current reader row. Every required property is assigned, so the
   /// object initializer compiles and no property is left at its default silently.
   /// </summary>
   static Matter Parser(System.Data.DataReaderParserContext Context)
      => new Matter
      {
         Id = Context.TryParseLong(Field.id),
         Client_RpKey = Context.TryParseString(Field.rp_key, true),
         ReferenceCode = Context.TryParseString(Field.ref_code, true),
         Description = Context.TryParseString(Field.description, true),
         Date_Open = Context.TryParseDateOnly(Field.date_open),
         Date_Close = Context.TryParseDateOnly(Field.date_close),
         Note_1 = Context.TryParseString(Field.note_1, true),
         Note_2 = Context.TryParseString(Field.note_2, true),
         Note_3 = Context.TryParseString(Field.note_3, true),
      };


   public static IAsyncEnumerable<Matter> ListAsync(
      String ConnectionString,
      DatabaseConnectionType ConnectionType,
      Threading.CancellationToken Token = default)
   {
      // This is a raw interpolated string with no holes, so the query is constant and no caller
      // values reach the SQL text.
      var CommandText = $"""
         SELECT * FROM Matter
         """;
      // Passes the cancellation token on to LegacyParser together with the row parser.
      return LegacyParser.ListAsync<Matter>(ConnectionString, ConnectionType, Parser, CommandText, Token);
   }
}
partial record Matter
{
   /// <summary>
   /// Produces "Matter { ...members... }". The space before the closing brace is added only when
   /// PrintMembers reports that it wrote something, which this override always does.
   /// </summary>
   public override String ToString()
   {
      var Builder = new StringBuilder();

      Builder.Append(nameof(Matter));
      Builder.Append(" { ");
      if (this.PrintMembers(Builder))
         Builder.Append(' ');
      Builder.Append('}');

      return Builder.ToString();
   }


   protected override Boolean PrintMembers(StringBuilder builder)
   {
      // The base members are written first. The ", " separator is added only if the base wrote
      // any, so the output never starts with a stray comma.
      if (base.PrintMembers(builder))
         builder.Append(", ");

      builder.Append("ReferenceCode = "); builder.Append(this.ReferenceCode);
      builder.Append(", Description = "); builder.Append(this.Description);
      builder.Append(", Client_RpKey = "); builder.Append(this.Client_RpKey);
      builder.Append(", Date_Open = "); builder.Append(this.Date_Open.ToString());
      builder.Append(", Date_Close = "); builder.Append(this.Date_Close.ToString());
      builder.Append(", Note_1 = "); builder.Append(this.Note_1);
      builder.Append(", Note_2 = "); builder.Append(this.Note_2);
      builder.Append(", Note_3 = "); builder.Append(this.Note_3);

      // This always returns true because this type's fields are written on every call.
      return true;
   }
}

internal partial record TrustAccountBalance : LegacyRecord<long>
{
   /// <summary>
   /// The Matter_ReferenceCode, Bank_Number and User_ReferenceCode properties have the same types
   /// as the keys of MatterCache_ByReferenceCode, BankCache_ByBankNumber and UserCache_ByRpKey.
   /// </summary>
   public required String Matter_ReferenceCode { get; init; }
   public required Int64 Bank_Number { get; init; }
   public required Int64 User_ReferenceCode { get; init; }
   public required DateOnly Date_Opened { get; init; }
   public required DateOnly Date_Closed { get; init; }
   public required Decimal Current_Balance { get; init; }
   public required String Description { get; init; }
}
partial record TrustAccountBalance
{
   public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
      => base.GetDebuggerDisplayBuilder(Builder)
         .Data.Add(this.Description);


   /// <summary>
   /// Maps one reader row, reading the matter code from the matter field, the user number from
   /// User_ID and the bank number from bank.
   /// </summary>
   static TrustAccountBalance Parser(System.Data.DataReaderParserContext Context)
      => new TrustAccountBalance
      {
         Id = Context.TryParseLong(Field.id),
         Matter_ReferenceCode = Context.TryParseString(Field.matter, true),
         User_ReferenceCode = Context.TryParseLong(Field.User_ID),
         Description = Context.TryParseString(Field.descr, true),
         Bank_Number = Context.TryParseLong(Field.bank),
         Date_Opened = Context.TryParseDateOnly(Field.date_open),
         Date_Closed = Context.TryParseDateOnly(Field.date_close),
         Current_Balance = Context.TryParseDecimal(Field.curr_bal),
      };


   public static IAsyncEnumerable<TrustAccountBalance> ListAsync(
      String ConnectionString,
      DatabaseConnectionType ConnectionType,
      Threading.CancellationToken Token = default)
   {
      var CommandText = $"""
         SELECT * FROM TrustAccountBalance
         """;
      // Issues the same whole-table pattern as Matter, through the same LegacyParser entry point.
      return LegacyParser.ListAsync<TrustAccountBalance>(ConnectionString, ConnectionType, Parser, CommandText, Token);
   }
}
partial record TrustAccountBalance
{
   public override String ToString()
   {
      var Builder = new StringBuilder();

      Builder.Append(nameof(TrustAccountBalance));
      Builder.Append(" { ");
      if (this.PrintMembers(Builder))
         Builder.Append(' ');
      Builder.Append('}');

      return Builder.ToString();
   }


   /// <summary>
   /// Uses the same layout as Matter: base members, a ", " separator only when needed, then this
   /// type's fields. Numbers and dates are turned into text with ToString before they are appended.
   /// </summary>
   protected override Boolean PrintMembers(StringBuilder builder)
   {
      if (base.PrintMembers(builder))
         builder.Append(", ");

      builder.Append("Matter_ReferenceCode = "); builder.Append(this.Matter_ReferenceCode);
      builder.Append(", Bank_Number = "); builder.Append(this.Bank_Number.ToString());
      builder.Append(", User_ReferenceCode = "); builder.Append(this.User_ReferenceCode.ToString());
      builder.Append(", Date_Opened = "); builder.Append(this.Date_Opened.ToString());
      builder.Append(", Date_Closed = "); builder.Append(this.Date_Closed.ToString());
      builder.Append(", Current_Balance = "); builder.Append(this.Current_Balance.ToString());
      builder.Append(", Description = "); builder.Append(this.Description);

      return true;
   }
}

internal partial record User : LegacyRecord<long>
{
   /// <summary>
   /// Empl is the value UserCache_ByRpKey uses as its key.
   /// </summary>
   public required Int64 Empl { get; init; }
   public required String FullName { get; init; }
   public required Boolean IsActive { get; init; }
   public required Decimal Rate1 { get; init; }
   public required Decimal Rate2 { get; init; }
   public required Decimal Rate3 { get; init; }
   public required Decimal Rate4 { get; init; }
   public required Decimal Rate5 { get; init; }
   public required Decimal Rate6 { get; init; }
   public required String ReferenceCode { get; init; }
}
partial record User
{
   /// <summary>
   /// The debugger status is taken from IsActive, so a user whose source flag is set shows as
   /// disabled.
   /// </summary>
   public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
      => base.GetDebuggerDisplayBuilder(Builder)
         .Data.Add(this.FullName)
         .Postfix.Add(this.ReferenceCode)
         .Status.IsEnabled(this.IsActive);


   /// <summary>
   /// The display name is read from the rp_key field, and ReferenceCode from unused2. IsActive is
   /// the negation of the bool parsed from unused_1, so a true stored flag yields an inactive user.
   /// </summary>
   private static User Parser(System.Data.DataReaderParserContext Context)
      => new User
      {
         Id = Context.TryParseLong(Field.id),
         Empl = Context.TryParseLong(Field.empl),
         FullName = Context.TryParseString(Field.rp_key, true),
         IsActive = !Context.TryParseBool(Field.unused_1),

         Rate1 = Context.TryParseDecimal(Field.time_rate1_multiple),
         Rate2 = Context.TryParseDecimal(Field.time_rate1_multiple),
         Rate3 = Context.TryParseDecimal(Field.time_rate1_multiple),
         Rate4 = Context.TryParseDecimal(Field.time_rate1_multiple),
         Rate5 = Context.TryParseDecimal(Field.time_rate1_multiple),
         Rate6 = Context.TryParseDecimal(Field.time_rate1_multiple),

         ReferenceCode = Context.TryParseString(Field.unused2, true),
      };


   public static IAsyncEnumerable<User> ListAsync(
      String ConnectionString,
      DatabaseConnectionType ConnectionType,
      Threading.CancellationToken Token = default)
   {
      // Selects every row of the User table with no filter, so inactive users are returned as
      // well.
      var CommandText = $"""
         SELECT * FROM User
         """;
      return LegacyParser.ListAsync<User>(ConnectionString, ConnectionType, Parser, CommandText, Token);
   }
}
partial record User
{
   public override String ToString()
   {
      var Builder = new StringBuilder();

      Builder.Append(nameof(User));
      Builder.Append(" { ");
      if (this.PrintMembers(Builder))
         Builder.Append(' ');
      Builder.Append('}');

      return Builder.ToString();
   }


   /// <summary>
   /// Follows the same layout as the other PrintMembers overrides but builds each piece by string
   /// concatenation. A null FullName or ReferenceCode therefore prints as empty text after its
   /// label.
   /// </summary>
   protected override Boolean PrintMembers(StringBuilder builder)
   {
      if (base.PrintMembers(builder))
         builder.Append(", ");

      builder.Append("Empl = " + this.Empl.ToString());
      builder.Append(", FullName = " + this.FullName);
      builder.Append(", IsActive = " + this.IsActive.ToString());
      builder.Append(", Rate1 = " + this.Rate1.ToString());
      builder.Append(", Rate2 = " + this.Rate2.ToString());
      builder.Append(", Rate3 = " + this.Rate3.ToString());
      builder.Append(", Rate4 = " + this.Rate4.ToString());
      builder.Append(", Rate5 = " + this.Rate5.ToString());
      builder.Append(", Rate6 = " + this.Rate6.ToString());
      builder.Append(", ReferenceCode = " + this.ReferenceCode);

      return true;
   }
}
