/*
 * Immutable record for one action override, carrying its name, form factor, URL, page id and
 * touch-availability flag, all set only during initialization.
 */
using System;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.SalesForceBase;

public record SchemaJsonActionOverride : JsonRecord
{
    public string Name
    {
        get;
        init;
    }

    public string FormFactor
    {
        get;
        init;
    }

    public string Url
    {
        get;
        init;
    }

    public string PageId
    {
        get;
        init;
    }

    public bool IsAvailableInTouch
    {
        get;
        init;
    }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // Adds Name under the builder's Id entry and FormFactor under its Type entry, after
        // whatever the base record contributes.
        return base.GetDebuggerDisplayBuilder(Builder).Id.Add(Name).Type.Add(FormFactor);
    }
}
