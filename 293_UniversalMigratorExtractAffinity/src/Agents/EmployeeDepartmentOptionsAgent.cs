/*
 * Turns each employee department option row into at most one custom field preset frame, and only
 * while the contact custom field preset flag is enabled. The preset id joins
 * Custom_Matter_EmployeeDepartment with the row id. Its definition id joins the matter packet
 * table with that same name, so every option from this agent points at one shared matter-level
 * definition.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator;
using UniversalMigrator.Agents;

namespace UniversalMigrator.Extract.Affinity.Agents;

using global::UniversalMigrator.Extract.Affinity.Legacy;
using global::UniversalMigrator.Storage;

internal class EmployeeDepartmentOptionsAgent : Agent<EmployeeDepartmentOptions, Include_Any>
{
    /// <inheritdoc />
    public required Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset { protected get; init; }

    /// <inheritdoc />
    protected override async IAsyncEnumerable<object> ConvertItemAsync(EmployeeDepartmentOptions Input, QueryExtractorInputContext InputContext)
    {
        var Id = Input.Id;

        // With the flag off the iterator yields nothing, so the row produces no output at all.
        if (FlagOptions.IsEnabled(Include_ContactCustomFieldPreset))
            yield return new Frame<CustomFieldPresetPacket>
            {
                Original =
                {
                    Id = Frame.AggregateId(Custom_Matter_EmployeeDepartment, Id),
                    Subject = Input.Subject,
                    CustomFieldDefinition =
                    {
                        Id = Frame.AggregateId(MigrationDbContextTables.MatterPacket, Custom_Matter_EmployeeDepartment),
                    },
                },
            }.CreateIfValid();
    }
}
