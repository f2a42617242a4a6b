/*
 * Dictionary built from a query's results, keyed by each record's Uuid when the record exposes one
 * and otherwise by the base class's id.
 */
namespace UniversalMigrator.Common.LegalServer.Agents;
using System;
using System.Collections.Generic;
using LS = UniversalMigrator.Connectivity.LegalServer;

public class UuidCache<TJson, TQuery> : AsyncDictionary<String, TJson, TJson>.FromQuery<TQuery>
    where TQuery : IAsyncEnumerable<TJson>
{
    protected override String GetId(TJson Input)
    {
        String? Key = null;
        if (Input is LS.IHasUuid Temp)
        {
            Key = Temp.Uuid;
        }
        else
        {
            Key = base.GetId(Input);
        }
        return Key;
    }
}
