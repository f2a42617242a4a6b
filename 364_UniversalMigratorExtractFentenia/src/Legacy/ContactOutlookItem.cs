/*
 * Reads contact rows from a database view and turns each row into an immutable ContactOutlookItem.
 * ListAsync builds a SELECT that lists every needed column by its escaped name. It passes that
 * statement, the connection string, the connection type and the private Parser delegate to
 * LegacyParser.ListAsync, then filters the resulting async sequence with WhereIsNotDefault. Parser
 * fills the shared base-record identity and audit fields through dedicated context helpers, and
 * the contact fields through TryParseBool and TryParseString. The debugger display adds first and
 * last name, and ToString and PrintMembers print every member after the base record's members.
 */
using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.FenteniaCloud.Legacy;

internal record ContactOutlookItem : BaseRecord
{
  public required Guid SharedItemId { get; init; }
  public required bool IsCompany { get; init; }
  public required string Company { get; init; }
  public required string FirstName { get; init; }
  public required string MiddleName { get; init; }
  public required string LastName { get; init; }
  /// <summary>
  /// Each contact channel is a single string per row; ContactAggregateItem holds the same kinds of
  /// values as arrays.
  /// </summary>
  public required string PrimaryPhone { get; init; }
  public required string PrimaryFax { get; init; }
  /// <summary>
  /// The three email addresses come from three separate columns rather than a list.
  /// </summary>
  public required string Email1 { get; init; }
  public required string Email2 { get; init; }
  public required string Email3 { get; init; }
  public required string Address { get; init; }
  public required string DisplayNumber { get; init; }

  /// <summary>
  /// Takes the base debugger display and adds FirstName and LastName, in that order, to its Data
  /// section.
  /// </summary>
  public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
  {
    return base.GetDebuggerDisplayBuilder(Builder).Data
      .Add([FirstName, LastName]);
  }

  #region Parser/Lister

  /// <summary>
  /// Builds one record per row. It reads by the same Columns names that ListAsync selects, so any
  /// column read here must also appear in that SELECT, or the reader will not have it.
  /// </summary>
  private static ContactOutlookItem Parser(DataReaderParserContext Context)
  {
    return new ContactOutlookItem
    {
      Id = Context.Id(),
      SharedItemId = Context.TryParseGuid(Columns.SharedItemId),
      DisplayName = Context.DisplayName(),
      DisplayText = Context.DisplayText(),
      Created_At_Utc = Context.Created_At(),
      Updated_At_Utc = Context.Updated_At(),
      Created_By = Context.Created_By(),
      Updated_By = Context.Updated_By(),
      IsCompany = Context.TryParseBool(Columns.IsCompany),
      Company = Context.TryParseString(Columns.Company, true),
      FirstName = Context.TryParseString(Columns.FirstName, true),
      MiddleName = Context.TryParseString(Columns.MiddleName, true),
      LastName = Context.TryParseString(Columns.LastName, true),
      PrimaryPhone = Context.TryParseString(Columns.PrimaryPhone, true),
      PrimaryFax = Context.TryParseString(Columns.PrimaryFax, true),
      Email1 = Context.TryParseString(Columns.Email1, true),
      Email2 = Context.TryParseString(Columns.Email2, true),
      Email3 = Context.TryParseString(Columns.Email3, true),
      Address = Context.TryParseString(Columns.Address, true),
      DisplayNumber = Context.TryParseString(Columns.DisplayNumber, true)
    };
  } // Parser()

  /// <summary>
  /// Token and the connection settings are passed through unchanged to LegacyParser.ListAsync
  /// together with Parser.
  /// </summary>
  public static IAsyncEnumerable<ContactOutlookItem> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
  {
    // Each column and the view name are interpolated through Escape() rather than written
    // literally, and their order matches the property order in Parser.
    var Statement = $"""
                     SELECT
                       {Columns.Id.Escape()}
                       , {Columns.SharedItemId.Escape()}
                       , {Columns.DisplayName.Escape()}
                       , {Columns.DisplayText.Escape()}
                       , {Columns.Created_At.Escape()}
                       , {Columns.Updated_At.Escape()}
                       , {Columns.Created_By.Escape()}
                       , {Columns.Updated_By.Escape()}
                       , {Columns.IsCompany.Escape()}
                       , {Columns.Company.Escape()}
                       , {Columns.FirstName.Escape()}
                       , {Columns.MiddleName.Escape()}
                       , {Columns.LastName.Escape()}
                       , {Columns.PrimaryPhone.Escape()}
                       , {Columns.PrimaryFax.Escape()}
                       , {Columns.Email1.Escape()}
                       , {Columns.Email2.Escape()}
                       , {Columns.Email3.Escape()}
                       , {Columns.Address.Escape()}
                       , {Columns.DisplayNumber.Escape()}
                     FROM {Tables.ContactView.Escape()}
                     """;


    // The WhereIsNotDefault filter is applied to the parsed sequence before it is returned.
    return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Statement, Token)
      .WhereIsNotDefault();
  }

  #endregion

  #region Miscellaneous methods

  /// <summary>
  /// Produces "ContactOutlookItem { members }"; because PrintMembers always returns true, the
  /// trailing space is always added.
  /// </summary>
  public override String ToString()
  {
    var Builder = new StringBuilder();
    Builder.Append(nameof(ContactOutlookItem));
    Builder.Append(" { ");
    if (PrintMembers(Builder))
      Builder.Append(' ');
    Builder.Append('}');
    return Builder.ToString();
  }

  /// <summary>
  /// Base members come first. SharedItemId and IsCompany are converted with ToString, while the
  /// string fields are appended directly.
  /// </summary>
  protected override Boolean PrintMembers(StringBuilder builder)
  {
    if (base.PrintMembers(builder))
      builder.Append(", ");

    builder.Append("SharedItemId = ");
    builder.Append(SharedItemId.ToString());
    builder.Append(", IsCompany = ");
    builder.Append(IsCompany.ToString());
    builder.Append(", Company = ");
    builder.Append(Company);
    builder.Append(", FirstName = ");
    builder.Append(FirstName);
    builder.Append(", MiddleName = ");
    builder.Append(MiddleName);
    builder.Append(", LastName = ");
    builder.Append(LastName);
    builder.Append(", PrimaryPhone = ");
    builder.Append(PrimaryPhone);
    builder.Append(", PrimaryFax = ");
    builder.Append(PrimaryFax);
    builder.Append(", Email1 = ");
    builder.Append(Email1);
    builder.Append(", Email2 = ");
    builder.Append(Email2);
    builder.Append(", Email3 = ");
    builder.Append(Email3);
    builder.Append(", Address = ");
    builder.Append(Address);
    builder.Append(", DisplayNumber = ");
    builder.Append(DisplayNumber);

    return true;
  }

  #endregion
}
