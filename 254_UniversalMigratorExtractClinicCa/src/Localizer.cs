/*
 * Supplies an empty friendly-name map, so no type gets a custom display name here.
 */
namespace UniversalMigrator.Extract.ClinicCases;

using System;
using System.Collections.Generic;

internal class Localizer : OutputLocalizer
{
    protected override IDictionary<Type, string> CreateFriendlyTypeNames()
    {
        var mappings = new Dictionary<Type, string>();
        return mappings;
    }}
