/*
 * Base class for CSV extractor agents, with static helpers that turn raw column values into
 * identifiers and build a note for synthesised entries. Null identifiers become empty strings, and
 * composite identifiers go through Frame.AggregateId.
 */
#pragma warning disable CS0472

namespace UniversalMigrator.Extract.Csv.Agents;

public abstract class Agent<TData, TOptions> : UniversalMigrator.Agents.QueryExtractorAgent<TData,TOptions,UniversalMigrator.Agents.NoAgentArgs>
  where TOptions : class
{
  protected static string GetUserId( string? Id ) => Id ?? string.Empty;

  protected static string GetDocumentCategoryId( string Part1 ) => GetDocumentCategoryId(Part1, null);

  /// <summary>
  /// The result depends on which parts are non-blank: both give AggregateId(Part1, Part2), Part1
  /// alone is returned unchanged, Part2 alone still goes through AggregateId with the blank Part1,
  /// and neither gives an empty string.
  /// </summary>
  protected static string GetDocumentCategoryId( string Part1, string? Part2 )
  {
    string result = string.Empty;
    if (Part1.IsNotBlank() && Part2.IsNotBlank())
    {
      result = UniversalMigrator.Storage.Frame.AggregateId(Part1, Part2);
    }
    else if(Part1.IsNotBlank())
    {
      result = Part1;

    }
    else if(Part2.IsNotBlank())
    {
      result = UniversalMigrator.Storage.Frame.AggregateId(Part1, Part2);
    }
    else
    {
      result = string.Empty;
    }
    return result;
  }

  protected static string GetContactId( string ContactId )
  {
    return ContactId ?? string.Empty;
  }

  /// <summary>
  /// ClientId is used only when MatterId is non-blank, so a blank MatterId yields an empty string
  /// whatever the client is.
  /// </summary>
  protected static string GetMatterId( string ClientId, string MatterId )
  {
    string result = string.Empty;
    if (MatterId.IsNotBlank())
    {
      result = UniversalMigrator.Storage.Frame.AggregateId(ClientId, MatterId);
    }

    return result;
  }

  /// <summary>
  /// The fixed text blocks and the two joined path lists are combined in order by JoinLine(1).
  /// </summary>
  protected static string GetSynthDetails(
    UniversalMigrator.Agents.Include_FullPath DetectedIn,
    UniversalMigrator.Agents.Include_FullPath NotDetectedIn)
  {
    return new string[]
    {
      """
      This entry was synthesised as one or more fields that were found in the source data set.
      Detected in:
      """,
      DetectedIn.JoinPath(),
      """

      The following field(s) were not found anywhere:
      """,
      NotDetectedIn.JoinPath(),
      """
      
      The default value(s) have been substituted.
      It is strongly recommended that the migrated data is verified before issuing invoices or payments based on this migrated data.

      """
    }.JoinLine(1);
  }

}
