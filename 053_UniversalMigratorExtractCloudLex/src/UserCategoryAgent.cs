/*
 * Turns user roles read from the role cache into user category packets carrying each role's id,
 * name, serialized form and view URL. GetItemsAsync supplies the roles, and ConvertItemAsync
 * yields at most one packet per role.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.CloudLex.Caching;
using UniversalMigrator.Connectivity.CloudLex;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.CloudLex.Agents;

internal class UserCategoryAgent : Agent<ConfigurationJsonUserRole, Include_Any>
{
   #region Dependencies

   public required Include_UserCategory Include_UserCategory { protected get; init; }
   public required UserRoleApiCache Cache { protected get; init; }

   #endregion

   protected override async IAsyncEnumerable<object> ConvertItemAsync(ConfigurationJsonUserRole Input,
                                                                      QueryExtractorInputContext InputContext,
                                                                      ApiClient ApiClient)
   {
      var id = GetUserRoleId(Input.Id);
      // While this include is disabled the method yields nothing, so the role produces no packet.
      if (Include_UserCategory.IsEnabled())
      {
         var frame = new Frame<UserCategoryPacket>();
         frame.Original.Id = id;
         // A null role name becomes an empty subject, so Subject is never null.
         frame.Original.Subject = Input.Name ?? "";
         frame.Source.Content = Serialize(Input);
         frame.Source.View_Url = GetViewUrl(Input);
         yield return frame.Create();
      }
   }

   /// <summary>
   /// The cache itself is enumerated as the item source, and the token is not passed to it here.
   /// </summary>
   protected override IAsyncEnumerable<ConfigurationJsonUserRole> GetItemsAsync(CancellationToken Token) => Cache;
}
