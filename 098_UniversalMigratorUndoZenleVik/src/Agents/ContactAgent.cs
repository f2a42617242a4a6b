/*
 * Deletes a contact by calling either the person or the company delete endpoint, chosen by the
 * packet's final kind.
 */
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.ZenleVik.Agents;
using UniversalMigrator.Connectivity.ZenleVik;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Undo.ZenleVik.Agents;

internal class ContactAgent : Agent<ContactPacket, Include_Contact>
{
    /// <summary>
    /// Only ContactPacketKind.Person goes to ApiClient.Person. Every other kind, including any
    /// later added value, goes to ApiClient.Company.DeleteAsync with the same Id.
    /// </summary>
    protected override async Task DeleteItemSafeAsync(Frame<ContactPacket> Input,
        ConcurrentInjectorAgent9Context Context, ApiClient ApiClient, long Id)
    {
        //Person or Company delete calls.
        if (Input.Final.Kind == ContactPacketKind.Person)
            await ApiClient.Person.DeleteAsync(Id).ConfigureAwait(false);
        else
            await ApiClient.Company.DeleteAsync(Id).ConfigureAwait(false);
    }
}
