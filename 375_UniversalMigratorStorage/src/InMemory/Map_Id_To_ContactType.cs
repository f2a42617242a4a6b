/*
 * Supplies a contact id-to-kind lookup by closing Map_Id_To_Type over ContactPacket and
 * ContactPacketKind.
 */
using Framework;
using Framework.EntityFramework.Extensions;
using Framework.Logging;
using PeldeNix;
using Z.EntityFramework.Extensions;

namespace UniversalMigrator.Storage.InMemory
{
    public class Map_Id_To_ContactType : Map_Id_To_Type<ContactPacket, ContactPacketKind>
    {
    }
}
