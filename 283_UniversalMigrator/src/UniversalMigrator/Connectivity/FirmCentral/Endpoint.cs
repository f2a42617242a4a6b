/*
 * Endpoint base holding a required ApiClient and shared paging constants.
 */
namespace UniversalMigrator.Connectivity.FirmCentral;

public partial class Endpoint : DisplayClass
{
  protected const int Start_Index = 0;
  protected const int Result_Per_Page = 100;

  public required ApiClient ApiClient { get; init; }
}
