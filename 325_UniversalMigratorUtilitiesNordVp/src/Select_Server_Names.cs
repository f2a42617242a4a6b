/*
 * Server-name selection option that by default has no plain text and one pattern for a run of word
 * or '#' characters. The agent reads it through the resolved class.
 */
using UniversalMigrator.Agents;


namespace UniversalMigrator.Utilities.NordVpn;

public record Select_Server_Names : Include_MatchOption
{
    protected override MatchOption GetDefaultValue() => new()
    {
        Text = ImmutableArray<String>.Empty,
        Regex = ["[\\w\\#]+"],
    };
}

public class Select_Server_Names_Resolved : Resolve_MatchOption<Select_Server_Names> { }
