/*
 * Indexes matter participating contacts by MatterId and orders them so that likely client contacts
 * come first. Each contact's role name is found through the ParticipantRoleCache by its
 * ParticipantRoleId.
 */
namespace UniversalMigrator.Extract.Proclaim.Legacy;

internal class MatterClientContactCache
    : AsyncLookup<string, MatterParticipatingContact>
{
    public required MatterParticipatingContactCache Cache
    {
        protected get; init;
    }

    public required ParticipantRoleCache Roles
    {
        protected get; init;
    }

    //Methods

    protected override string GetId(MatterParticipatingContact Input)
    {
        return Input.MatterId;
    }

    protected override IAsyncEnumerable<MatterParticipatingContact> GetValuesAsync()
    {
        // Sort keys: role names containing "CLIENT" first, then shorter names, then by upper-cased
        // name. For example, "CLIENT" (6 letters) precedes "JOINT CLIENT" (12), and both precede
        // any role without CLIENT. ToList fixes this order before the sequence is turned into an
        // async stream.
        return Cache.Value
            .Select(x =>
                new
                {
                    Value = x,
                    RoleName = (Roles.ById.TryGetValue(x.ParticipantRoleId)
                        ?.Subject)
                        .Coalesce()!
                })
            .Select(x =>
                new
                {
                    x.Value,
                    x.RoleName,
                    PossibleClient = x.RoleName.AsText().Contains("CLIENT")
                })
            .OrderByDescending(x => x.PossibleClient)
            .ThenBy(x => x.RoleName.Length)
            .ThenBy(x => x.RoleName.ToUpperInvariant())
            .Select(x => x.Value)
            .ToList()
            .ToAsyncEnumerable();
    }
}
