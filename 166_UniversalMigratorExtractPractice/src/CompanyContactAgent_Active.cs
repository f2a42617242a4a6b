/*
 * Binds the generic CompanyContactAgent to the active account cache and the active packet status
 * provider, and adds no members.
 */
using System.Runtime.CompilerServices;

namespace UniversalMigrator.Extract.PracticePanther.Agents
{
    internal class CompanyContactAgent_Active : CompanyContactAgent
        <
            Common.PracticePanther.Agents.AccountCache_Active,
            ActivePacketStatusProvider
        >
    {
    }
}
