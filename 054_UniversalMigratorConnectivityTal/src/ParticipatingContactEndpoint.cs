using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Tallerel;

public class ParticipatingContactEndpoint : Endpoint
{
	/// <summary>
	/// Get a list of particpating contacts for a project.  Please only include the string value for the following enum when calling this endpoint: "All".  Supported by the "None," "ReadOnly," and "ReadWrite" permissions.
	/// </summary>
	/// <param name="ProjectId">ProjectId</param>
	/// <param name="Token"></param>
	public Task<ImmutableArray<MatterParticipatingContactJson>> ListAsync(long ProjectId, CancellationToken Token = default)
		=> GetDataListAsync<MatterParticipatingContactJson>($"/core/projects/{ProjectId}/ParticipatingContacts/All/", Token);
}
