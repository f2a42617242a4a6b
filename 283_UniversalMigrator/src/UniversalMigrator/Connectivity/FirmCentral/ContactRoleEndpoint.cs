/*
 * Collects contact roles from two role lists, admin and other, into one sequence with unique
 * names. Both requests are started before either is awaited. Each container's four role arrays are
 * flattened, and null containers or arrays are skipped. A request that throws adds nothing, and
 * the other request's roles are still returned.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.FirmCentral
{
    public class ContactRoleEndpoint : Endpoint
    {
        public async IAsyncEnumerable<ContactRoleJson> ListAsync(CancellationToken Token = default)
        {
            var roles = new List<ContactRoleJson>();
            // Calling both methods here starts both requests together, and the loop below then
            // awaits them in order.
            var tasks = new Task<ContactRoleJsonContainer?>[] { ListAdminAsync(Token), ListOtherAsync(Token) };

            foreach (var task in tasks)
            {
                try
                {
                    var result = await task;
                    // Null results or null role arrays are dropped before flattening, so one
                    // missing category does not discard the rest.
                    var list = new ImmutableArray<ContactRoleJson>?[]
                    {
                        result?.PersonContactRoles,
                        result?.PersonClientRoles,
                        result?.BusinessContactRoles,
                        result?.BusinessClientRoles,
                    }
                    .WhereIsNotNull()
                    .SelectMany(x => (IEnumerable<ContactRoleJson>)x)
                    .ToList();

                    roles.Add(list);
                }
                catch (Exception ex)
                {
                    // The exception is discarded, so a failed list simply adds no roles.
                    ex.Ignore();
                }
            }

            // DistinctBy keeps the first role for each name, so an admin role wins over an other
            // role with the same name.
            roles = roles
                .DistinctBy(x => x.Name)
                .ToList();

            foreach (var role in roles)
                yield return role;
        }

        public Task<ContactRoleJsonContainer?> ListAdminAsync(CancellationToken Token = default)
        {
            var task = ApiClient.GetJsonFromContactsAsync<ContactRoleJsonContainer>(c.Get_ContactRole_Admin_RelativePath, Token);

            return task;
        }

        public Task<ContactRoleJsonContainer?> ListOtherAsync(CancellationToken Token = default)
        {
            var task = ApiClient.GetJsonFromContactsAsync<ContactRoleJsonContainer>(c.Get_ContactRole_Other_RelativePath, Token);

            return task;
        }
    }
}
