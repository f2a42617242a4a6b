/*
 * An options record for the inject agents that adds no members of its own. ToString prints the
 * runtime type name and whatever the base record prints inside braces.
 */
#region

using System;
using System.Text;
using System.Text.Json.Serialization;

using UniversalMigrator.Agents;

using Framework.Settings;

#endregion

namespace UniversalMigrator.Inject.Galnonix;

record AgentOptions : ConcurrentInjectorAgentOptionsBase {
    public AgentOptions() { }

    public AgentOptions(MigrationEngineOptions Options) { }

    /// <summary>
    /// GetType().Name gives a derived record's own name. When PrintMembers returns true, the output
    /// looks like "AgentOptions { X = 1 }". When it returns false, the output is "AgentOptions {}".
    /// </summary>
    public override String ToString() {
        var sb = new StringBuilder().Append($"{GetType().Name} {{");
        if (PrintMembers(sb)) { sb.Append(value: ' '); }

        sb.Append(value: '}');

        return sb.ToString();
    }


    protected override Boolean PrintMembers(StringBuilder builder) => base.PrintMembers(builder);

    public override Int32 GetHashCode() => base.GetHashCode();
}
