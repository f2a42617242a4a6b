/*
 * Specializes PersonContactAgent with ContactCache_Archived and ArchivedPacketStatusProvider and
 * adds no members of its own.
 */
using UniversalMigrator.Common.PracticePanther.Agents;

namespace UniversalMigrator.Extract.PracticePanther.Agents;

internal class PersonContactAgent_Archived : PersonContactAgent<
    ContactCache_Archived, ArchivedPacketStatusProvider>
{
}
