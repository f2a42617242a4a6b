/*
 * Finds or creates a custom contact type named after a category frame's computed subject. It lists
 * every existing type and reuses the first one whose name matches. Only when none matches does it
 * upsert a new type under the frame's stored result id.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Lawmatics;
using UniversalMigrator.Extensions;
using UniversalMigrator.Extensions.Columnar;
using UniversalMigrator.Storage;
using static UniversalMigrator.Default;

namespace UniversalMigrator.Inject.Lawmatics.Agents;

internal class ContactCategoryAgent : Agent<ContactCategoryPacket, Include_ContactCategory, JsonBase>
{
   /// <summary>
   /// Returns AgentConcurrency.None as the group limit for this agent's list-then-create steps.
   /// </summary>
   protected override int Maximum_Concurrent_Groups()
      => AgentConcurrency.None;

   protected override async Task<JsonBase> InjectItemAsync(Frame<ContactCategoryPacket> Input, ConcurrentInjectorAgent9Context Context, AgentContext AgentContext)
   {
      JsonBase? ret = null;

      var Name = Input.Final.Subject_Computed();

      if (ret == null)
      {
         // The full type list is fetched again for each item, and the name match is done locally.
         var raw = await AgentContext.ApiClient.CustomContactType.GetQuery().ToListAsync();
         if (ret == null)
            ret = raw.Where(x => Name.AsText().Equals([x.Attributes?.Name])).FirstOrDefault();
      }

      if (ret == null)
      {
         var cmd = new CustomContactTypeCommand() { Name = Name };
         ret = await AgentContext.ApiClient.CustomContactType.UpsertItemAsync(Input.Result.Id, cmd);
      }

      return ret;
   }
}
