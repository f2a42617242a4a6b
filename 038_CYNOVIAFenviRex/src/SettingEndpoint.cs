/*
 * Binds setting requests, string keys and setting records to rest/settings.
 */
using UniversalMigrator.Connectivity;

namespace CYNOVIA.FenviRex;

public class SettingEndpoint : Endpoint<SettingRequest, string, SettingJson>
{
    public override string Fragment => "rest/settings";
}
