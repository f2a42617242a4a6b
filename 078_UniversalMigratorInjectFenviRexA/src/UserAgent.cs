/*
 * Creates a person contact through the API for each user frame that has no result id yet, copying
 * the name, email and fax fields from the final user data. If there is no default API client, or
 * the frame already has a result id, null is returned.
 */
using CYNOVIA.FenviRex;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.FenviRex.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Inject.FenviRex.Agents;

internal class UserAgent : Agent<UserPacket, long, ContactJson, Include_User>
{
    public required UserApiCache Users { protected get; init; }

    protected override async Task<ContactJson> InjectItemAsync(Frame<UserPacket> Input, ConcurrentInjectorAgent9Context Context)
    {
        ContactJson? added = null;
        if (ApiClients.DefaultClient is { } api)
        {
            if (Input.Result.Id.IsBlank())
            {
                // IsCompany set to false marks the contact as a person, and only the listed name,
                // email and fax fields are copied.
                ContactRequest request = new()
                {
                    IsCompany = false,
                    FirstName = Input.Final.FirstName,
                    MiddleName = Input.Final.MiddleName,
                    LastName = Input.Final.LastName,
                    Prefix = Input.Final.Prefix,
                    Suffix = Input.Final.Suffix,
                    Email = Input.Final.Email,
                    Fax = Input.Final.Fax
                };
                added = await api.Contact.AddAsync(request);
            }
        }
        return added;
    }
}
