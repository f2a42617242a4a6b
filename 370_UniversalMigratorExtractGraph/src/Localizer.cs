/*
 * Maps four agent types to localized display names from Text; ApiClientAuthenticationAgent gets
 * the general authentication label rather than one of its own.
 */
using UniversalMigrator.Common.Graph.Agents;
using UniversalMigrator.Extract.Graph.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Engine.Attributes;
namespace UniversalMigrator.Extract.Graph;

internal class Localizer : OutputLocalizer
{
	protected override IDictionary<Type, string> CreateFriendlyTypeNames()
	{
		var m = new Dictionary<Type, string>();

		// Dictionary.Add throws on a duplicate key, so each agent type can be listed only once.
		m.Add( typeof( ApiClientAuthenticationAgent ), Text.AuthenticationAgent );
		m.Add( typeof( ServiceAccountTokenAuthenticationAgent ), Text.ServiceAccountTokenAuthenticationAgent );

		m.Add( typeof( ApiClientInfoAgent ), Text.ApiClientInfoAgent );

		m.Add( typeof( UserAgent ), Text.UserAgent );
		
		return m;
	}
}
