using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Tallerel;

public class ParticipatingUserEndpoint : Endpoint
{
	/// <summary>
	/// Get a list of particpating users for a project.
	/// </summary>
	/// <param name="ProjectId">Filter users by this ProjectId</param>
	/// <param name="Token"></param>
	public Task<ImmutableArray<MatterParticipatingUserJson>> ListAsync(long ProjectId, CancellationToken Token = default)
		=> GetDataListAsync<MatterParticipatingUserJson>($"/core/projects/{ProjectId}/ParticipatingUsers/", Token);
}
