/*
 * Converts each ContactRelatedUser row into at most one ContactRelatedEntityPacket frame that
 * links a contact (the parent) to a user (the child). The frame is yielded only when the
 * Include_ContactRelatedUser flag check passes, so each input produces either zero or one object.
 */
using System.Runtime.CompilerServices;
using JetBrains.Annotations;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.InsZoom.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.InsZoom.Agents;

[UsedImplicitly]
internal class ContactRelatedUserAgent : Agent<ContactRelatedUser, Include_Any>
{
    public required Include_ContactRelatedUser Include_ContactRelatedUser { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        ContactRelatedUser Input,
        QueryExtractorInputContext InputContext)
    {
        // The id comes from the row's own Id and is computed before the flag check.
        var @ref = GetContactRelatedUserId(Input.Id);
        if (FlagOptions.IsEnabled(Include_ContactRelatedUser, false))
        {
            // The parent side uses the contact packet table for Type, Kind and Role. The child
            // side uses the user packet table for Type and ResponsibleAttorney for both Kind and
            // Role.
            var type = MigrationDbContextTables.ContactPacket;
            var type2 = MigrationDbContextTables.UserPacket;
            var frame = new Frame<ContactRelatedEntityPacket>();
            // The variable is typed as Packet, so it must be cast back to
            // ContactRelatedEntityPacket to reach Parent and Child.
            Packet? obj = frame.Original;
            obj.Id = @ref;
            var parent = ((ContactRelatedEntityPacket)obj).Parent;
            parent.Type = type;
            parent.Id = GetContactId(Input.Contact_Id);
            parent.Kind = type;
            parent.Role = type;
            var child = ((ContactRelatedEntityPacket)obj).Child;
            child.Type = type2;
            child.Id = Input.User_Id.GetUserId();
            child.Kind = CustomFieldDefinitionPacketNames.ResponsibleAttorney;
            child.Role = CustomFieldDefinitionPacketNames.ResponsibleAttorney;
            yield return frame.WithMeta(Input, TargetTimeZone).CreateIfValid();
        }
    }
}
