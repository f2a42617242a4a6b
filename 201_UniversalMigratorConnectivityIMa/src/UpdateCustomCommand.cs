/*
 * Extends the add-custom command body with "wstype" and "database" fields, so the content holds
 * the base and parent fields first and then these two.
 */
using System;
using System.Dynamic;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.IManageWork;

internal record UpdateCustomCommand:AddCustomCommand
{
    public Optional<string> WsType { get; init; } = new Optional<string>();
    public Optional<string> Database { get; init; } = new Optional<string>();
    protected override ExpandoObject GetNextContent()
    {
        return base.GetNextContent().AddProperty(WsType, nameof(WsType).ToLower())
                                    .AddProperty(Database, nameof(Database).ToLower());
    }
}
