/*
 * Turns Clio contacts that carry a Clio Connect user Id into external user packets with
 * prospective status. Items come from the base enumeration, or from the contact synchronizer's
 * cache when it holds an API client. The cache path keeps only contacts whose
 * Client_Connect_User_Id is not the default value.
 */
using CYNOVIA.Clio.Caching;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Clio.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Clio.Agents;

internal class UserContactAgent : Agent<ContactJson, Include_Any>
{
    public required Include_User Include_User
    {
        protected get;
        init;
    }

    public required ContactSynchronizer Cache
    {
        protected get;
        init;
    }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        ContactJson Input, QueryExtractorInputContext InputContext, CachedApiClient ApiClient)
    {
        if (Include_User.IsEnabled())
        {
            // The packet Id is the Clio Connect user Id, not the contact Id. The Clio Connect
            // email fills both UserName and Email, and Title is always the literal "Contact".
            Frame<UserPacket> Packet = new Frame<UserPacket>()
            {
                Original =
                {
                    Status = PacketStatus.Prospective,
                    Id = $"{Input.Client_Connect_User_Id}",
                    Kind = UserPacketKind.External,
                    ReferenceCode = Input.Initials ?? string.Empty,
                    FullName = Input.Name ?? string.Empty,
                    FirstName = Input.First_Name ?? string.Empty,
                    MiddleName = Input.Middle_Name ?? string.Empty,
                    LastName = Input.Last_Name ?? string.Empty,
                    UserName = Input.Clio_Connect_Email ?? string.Empty,
                    Email = Input.Clio_Connect_Email ?? string.Empty,
                    Title = "Contact",
                },
                Source =
                {
                    Content = Serialize(Input),
                    View_Url = GetViewUrl(Input)
                }
            }.WithMeta(Input).Create();

            yield return Packet;
        }
    }

    protected override IAsyncEnumerable<ContactJson> GetItemsAsync(CancellationToken Token)
    {
        IAsyncEnumerable<ContactJson> Result = base.GetItemsAsync(Token);
        CachedApiClient? ApiClient = Cache.ApiClient;
        if (ApiClient is not null)
        {
            // The filter applies only on the cache path. On the base fallback this method drops
            // nothing, so a contact with a default Client_Connect_User_Id would still be
            // converted, with that default value as its Id.
            Result = ApiClient.Contacts.Cache.WhereEnumerableAsync(Contact => Contact.Client_Connect_User_Id != default);
        }

        return Result;
    }
}
