/*
 * Binds the generic CompanyContactAgent to the archived account cache and the archived packet
 * status provider, and adds no members.
 */
using System.Runtime.CompilerServices;

namespace UniversalMigrator.Extract.PracticePanther.Agents
{
    internal class CompanyContactAgent_Archived : CompanyContactAgent
        <
            Common.PracticePanther.Agents.AccountCache_Archived,
            ArchivedPacketStatusProvider
        >
    {
    }
}
