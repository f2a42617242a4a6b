/*
 * Sets the source helper type of the base helper factory to CustomSourceHelper.
 */
using UniversalMigrator.Extract.DynamicsBase.Agents;

namespace UniversalMigrator.Extract.Dynamics.Agents
{
    internal class HelperFactory<TJson, THelper>
        : HelperFactory<TJson, THelper, CustomSourceHelper>
        where THelper : AgentHelper<TJson>
    {

    }
}
