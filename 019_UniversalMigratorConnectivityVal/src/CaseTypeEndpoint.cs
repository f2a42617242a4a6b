/*
 * Case types are read from the /CaseType/List path; all other behaviour comes from the generic
 * endpoint base.
 */
using System;
using System.Net.Http;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Valravik;

public class CaseTypeEndpoint()
    : Endpoint<CaseTypeGetJson, CaseTypeListJson>()
{

    protected override String ListUriFragment()
    {
        return "/CaseType/List";
    }
}
