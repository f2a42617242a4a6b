/*
 * String-identified image record holding its URL and its decimal height and width.
 */
namespace UniversalMigrator.Connectivity.Wix;

public record ImageJson : IdRecord<string>
{
  public string Url { get; init; }
  public decimal Height { get; init; }
  public decimal Width { get; init; }
}
