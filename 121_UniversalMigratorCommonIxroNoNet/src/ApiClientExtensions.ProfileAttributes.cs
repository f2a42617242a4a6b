using System.Collections.Generic;
using System.Threading.Tasks;
using UniversalMigrator.Connectivity.NetDocuments;

namespace UniversalMigrator.Common.IxroNo.NetDocuments;

public static partial class ApiClientExtensions
{
	/// <summary>
	/// The workspaces of the client's cabinets whose profile attributes hold every given value
	/// (compared ignoring case), e.g. the workspace of one client and matter; none when no value is
	/// given.
	/// </summary>
	public static async Task<List<NevJson>> GetMattersAsync(this ApiClient This, ProfileAttributeMatterId Matter)
	{
		List<NevJson> ret = [ ];

		if (!Matter.ProfileAttributes.IsEmpty)
		{
			await foreach (NevJson Workspace in This.Workspace.ListAsync().DefaultAwait())
			{
				if (Matter.ProfileAttributes.All(x => Workspace.CustomAttributes.TryGetValue(x.Key, out var Attribute)
					&& Attribute.Value.Contains(x.Value, StringComparer.InvariantCultureIgnoreCase)))
				{
					ret.Add(Workspace);
				}
			}
		}

		return ret;
	}
}
