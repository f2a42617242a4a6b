/*
 * Base command whose content starts as an empty ExpandoObject; derived records override
 * GetNextContent, call the base and add their own properties.
 */
using System.Diagnostics.CodeAnalysis;
using System.Dynamic;

namespace UniversalMigrator.Connectivity.Dordelio;

public record CommandBase : DisplayRecord, ICustomContent<ExpandoObject>
{
    object ICustomContent<ExpandoObject>.GetNextContent()
    {
        return GetNextContent();
    }

    protected virtual ExpandoObject GetNextContent()
    {
        return new ExpandoObject();
    }
}
