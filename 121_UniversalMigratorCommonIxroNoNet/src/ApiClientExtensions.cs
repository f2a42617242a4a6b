/*
 * Fetches matter records through an ApiClient. The MatterId entry point picks a path by the id's
 * concrete type, and the env-id path sends one container get request limited to the given
 * attribute definition ids, gathering results into a list.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Threading.Tasks;
using UniversalMigrator.Connectivity.NetDocuments;

namespace UniversalMigrator.Common.IxroNo.NetDocuments;

public static partial class ApiClientExtensions
{
    public static async Task<List<NevJson>> GetMattersAsync(this ApiClient This, MatterId Matter, ImmutableHashSet<long> AttributeDefinitionIds)
    {
        List<NevJson> ret = [ ];

        // A MatterId that matches neither branch returns an empty list.
        if (Matter is EnvMatterId EnvMatter)
        {
            ret.Add(await This.GetMattersAsync(EnvMatter, AttributeDefinitionIds));
        }
        else if (Matter is ProfileAttributeMatterId ProfileAttributesMatter)
        {
            ret.Add(await This.GetMattersAsync(ProfileAttributesMatter));
        }

        return ret;
    }

    public static async Task<List<NevJson>> GetMattersAsync(this ApiClient This, EnvMatterId Matter, ImmutableHashSet<long> AttributeDefinitionIds)
    {
        List<NevJson> ret = [ ];

        ContainerGetRequest Request = new ContainerGetRequest
        {
            EnvId = Matter.EnvId,
            AttributeDefinitionIds = AttributeDefinitionIds,
        };
        NevJson Response = await This.Container.GetAsync(Request);

        // A null response is skipped, so a missing container gives an empty list rather than a
        // null entry.
        if (Response is not null)
        {
            ret.Add(Response);
        }

        return ret;
    }
}
