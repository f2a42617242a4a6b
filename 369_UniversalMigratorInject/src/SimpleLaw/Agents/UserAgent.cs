/*
 * Sends each user to the service as an attorney with a fixed time zone taken from the string pool.
 * Items that already carry an Id are updated. Others first try to match an existing attorney by
 * email and are inserted only when no match is found.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Resources;
using UniversalMigrator.Connectivity.SimpleLaw;
using UniversalMigrator.Storage;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.SimpleLaw.Agents;


namespace UniversalMigrator.Inject.SimpleLaw.Agents
{
    internal class UserAgent
        : Agent<
            UserPacket,

            
                Include_User,
            
            object
        >
    {
        protected override int Maximum_Concurrent_Groups() => AgentConcurrency.None;


        public required AttorneyApiQuery Values
        {
            protected get;
            init;
        }

        protected override async Task<object?> InjectItemAsync(Frame<UserPacket> Input, ConcurrentInjectorAgent9Context Context, ApiClient ApiClient)
        {
            object? ret = default(object);
            // The packet's Phone is sent as the attorney's Mobile.
            var Data = new AttorneyRequestJson(){FirstName = Input.Final.FirstName,MiddleName = Input.Final.MiddleName,LastName = Input.Final.LastName,Email = Input.Final.Email,Mobile = Input.Final.Phone,TimeZone = StringPool.GetString80()}.WithMeta(Input, UserResults).AsDataReqest();
             
            if(Input.Result.Id.IsBlank())
            {
                var Matches = await Values.ToListAsync();
                // The email comparison ignores case. When the packet's email is blank this step is
                // skipped, so such users are always inserted and never matched.
                if(Input.Final.Email.IsNotBlank() && ret == null) ret = Matches.Where(x => string.Equals(x.Email, Input.Final.Email, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
                if(ret == null) ret = await ApiClient.Attorney.InsertAsync(Data);
            } 
            else
            {
                // An Id already on the result marks a linked attorney, which is updated rather
                // than duplicated.
                if(ret == null) ret = await ApiClient.Attorney.UpdateAsync(Input.Result.Id, Data);
            }
            return ret;
        }
    }
}
