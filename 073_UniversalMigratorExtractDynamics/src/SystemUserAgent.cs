/*
 * Turns each Dynamics system user record into at most one user packet, and only while the user
 * include flag is on. GetItemsAsync hands back the injected user cache as the item stream, and
 * ConvertItemAsync maps one record at a time into names, status, contact details and the
 * serialized source record.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Dynamics.Caching;
using UniversalMigrator.Connectivity.DynamicsBase;
using UniversalMigrator.Storage;


namespace UniversalMigrator.Extract.Dynamics.Agents;


internal class SystemUserAgent : Agent<SystemUserJson, Include_Any>
{
    public required Include_User Include_User { protected get; init; }

    /// <summary>
    /// Record source for this agent; GetItemsAsync returns this object directly, so it must
    /// enumerate as SystemUserJson items.
    /// </summary>
    public required UserQuery Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(SystemUserJson Input, QueryExtractorInputContext InputContext)
    {
        // With the flag off, the method yields nothing, so no user packets are produced for any
        // record.
        if (FlagOptions.IsEnabled(Include_User))
        {
            var FirstName = Input.FirstName.Coalesce();
            var MiddleName = Input.MiddleName.Coalesce();
            var LastName = Input.LastName.Coalesce();
            var Salutation = Input.Salutation.Coalesce();
            // The record has no suffix field that is read here, so every packet's Suffix is null.
            var Suffix = (string?)null;
            var FullName = Input.FullName.Coalesce();
            var PacketIdent = Input.Id.Coalesce();

            // Disabled users are still emitted, marked Inactive; every other user is Active. Each
            // of Email, Fax and Phone starts from a candidate array with blank entries dropped
            // before Coalesce, so a user with only a personal address still gets an email. Email
            // candidates run internal, personal, SharePoint, Yammer.
            var Output = new Frame<UserPacket>
            {
                Original =
                {
                    Status = Input.IsDisabled ? PacketStatus.Inactive : PacketStatus.Active,
                    Id = PacketIdent,
                    ReferenceCode = Input.EmployeeId.Coalesce(),
                    FullName = FullName,
                    Prefix = Salutation,
                    FirstName = FirstName,
                    MiddleName = MiddleName,
                    LastName = LastName,
                    Suffix = Suffix,
                    Email = new[] { Input.InternalEmailAddress, Input.PersonalEmailAddress, Input.SharepointEmailAddress, Input.YammerEmailAddress }.WhereIsNotBlank().Coalesce(),
                    Fax = new[] { Input.Address1_Fax, Input.Address2_Fax }.WhereIsNotBlank().Coalesce(),
                    Phone = new[] { Input.MobilePhone, Input.HomePhone }.WhereIsNotBlank().Coalesce(),
                    Title = Input.JobTitle.Coalesce(),
                },
                Source =
                {
                    Content = Serialize(Input),
                    View_Url = GetViewUrl(Input),
                },
            }.WithMeta(Input).Create();

            yield return Output;
        }

        yield break;
    }

    /// <summary>
    /// The cache itself is the stream, with no filtering here.
    /// </summary>
    protected override IAsyncEnumerable<SystemUserJson> GetItemsAsync(CancellationToken Token)
    {
        return Cache;
    }
}
