/*
 * Specializes PersonContactAgent with ContactCache_Active and ActivePacketStatusProvider and adds
 * no members of its own.
 */
using UniversalMigrator.Common.PracticePanther.Agents;

namespace UniversalMigrator.Extract.PracticePanther.Agents;

internal class PersonContactAgent_Active : PersonContactAgent<
    ContactCache_Active, ActivePacketStatusProvider>
{
}
