/*
 * Loads document categories from a view into records that carry a separator flag and a display
 * order. ListAsync selects the id, flag, position, name, text and audit columns. It parses each
 * row through the private Parser via LegacyParser.ListAsync, then applies WhereIsNotDefault
 * followed by WhereIsNotSeparator. ToString and PrintMembers print both category fields after the
 * base record's members.
 */
using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.FenteniaCloud.Legacy;

internal record DocumentCategory : BaseRecord, IIsSeparator
{
  public required Boolean IsSeparator { get; init; }
  /// <summary>
  /// Filled from the Position column, so the property name differs from the source column it reads.
  /// </summary>
  public required Int64 DisplayOrder { get; init; }

  #region Parser/Lister

  private static DocumentCategory Parser(DataReaderParserContext Context)
  {
    // IsSeparator and DisplayOrder come from the dedicated context helpers IsSeparator() and
    // Position(); the other members are the shared base-record fields.
    return new DocumentCategory
    {
      Id = Context.Id(),
      IsSeparator = Context.IsSeparator(),
      DisplayOrder = Context.Position(),
      DisplayName = Context.DisplayName(),
      DisplayText = Context.DisplayText(),
      Created_At_Utc = Context.Created_At(),
      Updated_At_Utc = Context.Updated_At(),
      Created_By = Context.Created_By(),
      Updated_By = Context.Updated_By(),
    };
  } // Parser()

  public static IAsyncEnumerable<DocumentCategory> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
  {
    var Statement = $"""
                     SELECT
                       {Columns.Id.Escape()}
                       , {Columns.IsSeparator.Escape()}
                       , {Columns.Position.Escape()}
                       , {Columns.DisplayName.Escape()}
                       , {Columns.DisplayText.Escape()}
                       , {Columns.Created_At.Escape()}
                       , {Columns.Updated_At.Escape()}
                       , {Columns.Created_By.Escape()}
                       , {Columns.Updated_By.Escape()}
                     FROM {Tables.DocumentCategoryView.Escape()};
                     """;

    // Default records are filtered out first, and the separator filter then runs only on what
    // remains.
    return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Statement, Token)
      .WhereIsNotDefault()
      .WhereIsNotSeparator();
  }

  #endregion

  #region Miscellaneous methods

  public override String ToString()
  {
    var Builder = new StringBuilder();
    Builder.Append(nameof(DocumentCategory));
    Builder.Append(" { ");
    if (PrintMembers(Builder))
      Builder.Append(' ');
    Builder.Append('}');
    return Builder.ToString();
  }

  /// <summary>
  /// Returns true, so ToString always adds the space; IsSeparator and DisplayOrder are printed
  /// after the base members.
  /// </summary>
  protected override Boolean PrintMembers(StringBuilder builder)
  {
    if (base.PrintMembers(builder))
      builder.Append(", ");

    builder.Append("IsSeparator = ");
    builder.Append(IsSeparator.ToString());
    builder.Append(", DisplayOrder = ");
    builder.Append(DisplayOrder.ToString());

    return true;
  }

  #endregion
}
