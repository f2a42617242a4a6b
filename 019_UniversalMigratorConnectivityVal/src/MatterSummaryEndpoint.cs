/*
 * Fetches one matter's summary by id, with the query's summary history limit set to 5.
 */
using System;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Valravik;

public class MatterSummaryEndpoint()
    : GetEndpoint<MatterSummaryGetJson>()
{
    protected override string GetUriFragment(String Id)
    {
        return "/Matter/MatterSummaryData/" + Id + "?matterSummaryHistoryLimit=5";
    }
}
