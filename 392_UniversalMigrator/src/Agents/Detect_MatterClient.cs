/*
 * Gives default match rules for treating a contact as a matter's client, one by role and one by
 * category, and a resolver class tied to each rule.
 */
namespace UniversalMigrator.Agents
{
	public record Detect_MatterClient_When_ContactHasRole : Include_MatchOption
	{
		protected override MatchOption GetDefaultValue()
		{
			// The regex .*CLIENT.* matches any value that contains CLIENT, such as "CLIENT-A", so
			// it also covers the exact Text entry.
			return new MatchOption
			{
				Text = [ "CLIENT" ],

				Regex = [ ".*CLIENT.*" ]
			};
		}
	}

	public record Detect_MatterClient_When_ContactHasCategory : Include_MatchOption
	{
		protected override MatchOption GetDefaultValue()
		{
			return new MatchOption
			{
				Text = [ "CLIENT" ],

				Regex = [ ".*CLIENT.*" ]
			};
		}
	}

	public class Detect_MatterClient_When_ContactHasRole_Resolved : Resolve_MatchOption<Detect_MatterClient_When_ContactHasRole>
	{
	}

	public class Detect_MatterClient_When_ContactHasCategory_Resolved : Resolve_MatchOption<Detect_MatterClient_When_ContactHasCategory>
	{
	}
}
