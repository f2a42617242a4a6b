/*
 * Resolves a practice-area packet to an existing workspace template whose name matches one of the
 * packet's values. It tries, in turn, the packet's computed subject, its reference code and its
 * description. It only looks up and never creates, so a packet with no matching name yields null.
 * It reports AgentConcurrency.None as its maximum number of concurrent groups.
 */
using a;
using System;
using System.ComponentModel.Design.Serialization;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Text.Json;
using System.Threading.Tasks;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.IManageWork;
using UniversalMigrator.Storage;
using Framework;
namespace UniversalMigrator.Inject.IManageWork.Agents
{
    internal class PracticeAreaAgent : Agent<PracticeAreaPacket, ProfileSummaryJson, Include_PracticeArea>
    {
        protected override int Maximum_Concurrent_Groups()
        {
            return AgentConcurrency.None;
        }

        protected override async Task<ProfileSummaryJson?> InjectItemAsync(Frame<PracticeAreaPacket> Input, AgentContext Context)
        {
            ProfileSummaryJson ret = null;
            // The full template list for the customer and library is fetched on every call, even
            // when the result already has an Id, and all name comparisons below run against it in
            // memory.
            var s = await Context.ApiClient.WorkspaceTemplate.GetQuery(
               Context.User.Customer_Id,
               Context.Library.Id).ToListAsync().DefaultAwait();

            if (Input.Result.Id.IsBlank() && Input.Final.Subject_Computed() is { } Name && Name.IsNotBlank())
            {
                Context.Logger.Information(l.bl.tx, l.bl.ty, Name);
                // ??= keeps the first match, so later candidates cannot replace it. Each non-blank
                // candidate is still logged, even after a match has been found.
                ret ??= s.Where(x => x.Name.AsText().Equals(new[] { Name })).FirstOrDefault();
            }
            if (Input.Result.Id.IsBlank() && Input.Final.ReferenceCode is { } Reference_Code && Reference_Code.IsNotBlank())
            {
                Context.Logger.Information(l.bl.tx, l.bl.ty, Reference_Code);
                ret ??= s.Where(x => x.Name.AsText().Equals(new[] { Reference_Code})).FirstOrDefault();
            }
            if (Input.Result.Id.IsBlank() && Input.Final.Description is { } Description && Description.IsNotBlank())
            {
                Context.Logger.Information(l.bl.tx, l.bl.tz, Description);
                ret ??= s.Where(x => x.Name.AsText().Equals(new[] { Description})).FirstOrDefault();
            }
            return ret;
        }
    }
}
