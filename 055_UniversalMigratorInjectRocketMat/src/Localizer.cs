/*
 * Supplies the engine's output localizer, with no friendly type names.
 */
using UniversalMigrator.Engine;

namespace UniversalMigrator.Inject.RocketMatter;

[System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0060:Remove unused parameter", Justification = "It HAS to be defined this way")]
internal class Localizer : OutputLocalizer
{
    protected override System.Collections.Generic.IDictionary<System.Type, string> CreateFriendlyTypeNames()
    {
        // A new empty dictionary is returned, so no type gets a friendly name.
        return new System.Collections.Generic.Dictionary<System.Type, string>();
    }
}
