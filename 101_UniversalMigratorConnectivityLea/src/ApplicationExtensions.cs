/*
 * Returns the first application in the sequence whose Shard equals the given one, or null.
 */
namespace UniversalMigrator.Connectivity.LeapDesktop
{
  public static class ApplicationExtensions
  {
    public static Application? ForShard(
      this IEnumerable<Application> This,
      Shard Value)
    {
      return This.Where(x => x.Shard == Value).FirstOrDefault();
    }
  }
}
