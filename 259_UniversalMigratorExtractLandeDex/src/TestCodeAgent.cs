/*
 * Runs an API query stored in resources and wraps each returned result as an unmapped entity
 * packet tagged with a group name. GetItemsAsync supplies a single group from resources.
 * ConvertItemAsync runs the query for that group and yields one packet per result while the
 * test-code include setting is enabled.
 */
namespace UniversalMigrator.Extract.LandeDex.Agents;

internal class TestCodeAgent : Agent<string, UniversalMigrator.Agents.Include_Any>
{
   #region UniversalMigrator.Extract.LandeDex.Agents.TestCodeAgent Members

   protected override async IAsyncEnumerable<object> ConvertItemAsync(string Group, UniversalMigrator.Agents.QueryExtractorInputContext InputContext, AgentContext Context)
   {
      var ChildQueryToken = UniversalMigrator.Extract.LandeDex.Properties.Resources.PrintableCode_Description;

      // The response may be null, and so may its Results list; the loop below treats both cases as
      // having no results.
      var Response = await Context.ApiClient.Query.ExecuteReaderAsync(UniversalMigrator.Extract.LandeDex.Properties.Resources.Token, ChildQueryToken).DefaultAwait();

      foreach (var Entity in Response?.Results.EmptyIfNull() ?? [])
      {
         // This is checked for each entity, so when the setting is off the query still runs but
         // nothing is yielded.
         if (Include_TestCode.IsEnabled())
         {
            yield return new UniversalMigrator.Storage.Frame<UniversalMigrator.Storage.UnmappedEntityPacket>
            {
               Original =
               {
                  Id = UniversalMigrator.Storage.Frame.RandomId(),
                  Kind = Group,
               },
               Source =
               {
                  Content = Serialize(Entity),
               }
            }.Create();
         }
      }
   }

   #endregion

   #region UniversalMigrator.Extract.LandeDex.Agents.TestCodeAgent Members

   /// <summary>
   /// Always returns a single item, the client test-code group from resources, and does not read
   /// the cancellation token.
   /// </summary>
   protected override IAsyncEnumerable<string> GetItemsAsync(System.Threading.CancellationToken Token)
   {
      string[] ClientTestCodes =
      [
         UniversalMigrator.Extract.LandeDex.Properties.Resources.Client_TestCodes
      ];

      return ClientTestCodes.ToAsyncEnumerable();
   }

   #endregion

   #region UniversalMigrator.Extract.LandeDex.Agents.TestCodeAgent Members

   public required UniversalMigrator.Agents.Include_TestCode Include_TestCode { protected get; init; }

   #endregion
}
