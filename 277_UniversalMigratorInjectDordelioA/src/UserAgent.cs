/*
 * Finds or creates the target-system user for each source user packet that has no result id yet.
 * It lists all existing users, matches first by exact email and then by a derived user name, and
 * inserts a new user with the User role only when neither matches. It returns the matched or
 * created user, or null when skipped.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Web;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Dordelio;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Inject.Dordelio.Agents
{
    class UserAgent : Agent<UserPacket, Include_User>
    {

        /// <summary>
        /// Uses the AgentConcurrency.None setting, so items do not run the list-then-insert
        /// sequence below concurrently.
        /// </summary>
        protected override int Maximum_Concurrent_Groups()
        {
            return AgentConcurrency.None;
        }

        protected override async Task<dynamic> InjectItemAsync(Frame<UserPacket> Input, ConcurrentInjectorAgent9Context Context){



            UserJson ret = null;

            var ApiClient = (ApiClients as ApiClientInfoResults<UserJson,ApiClient>).DefaultClient;

            // A non-blank Result.Id means the user was already injected, so the item returns null.
            if(ApiClient != null && Input.Result.Id.IsBlank()){
                
                var items = await ApiClient.Users.ListAsync().ToListAsync();
                
                string UserName = new string[]{Input.Final.Email?.Replace("@",".",StringComparison.InvariantCultureIgnoreCase), Input.Final.UserName}.WhereIsNotBlank().Coalesce();

                if(ret == null){
                    // This is an exact, case-sensitive comparison against the source email.
                    ret = items.Where(x=>x.GetEmail().AsText().Equals(Input.Final.Email)).FirstOrDefault();
                }
                if(ret == null){
                    ret = items.Where(x=>x.UserName.AsText().Equals(UserName)).FirstOrDefault();
                }
                if(ret == null){
                    var cmd = new UserCommand()
                    {
                        Name = Input.Final.FullName_Computed(),
                        Email = Input.Final.Email,
                        UserName = UserName,
                        Role = UserRoles.User
                    }.WithMeta(Input);


                    // The new user keeps this derived name, so a later run matches it in the
                    // second lookup even if the email changed.
                    ret = await ApiClient.Users.InsertAsync(cmd);
                }


                
            }
            return (ret);

        }
    }
}
