/*
 * Options base for scope resolution: CabinetId defaults to Defaults.CabinetId unless set at
 * initialization, and the agent starts enabled.
 */
namespace UniversalMigrator.Common.NetDocuments.Agents;

using UniversalMigrator.Agents;

public abstract record ScopeResolverAgentOptionsBase : AgentOptionsBase
{
    private readonly string _CabinetId = Defaults.CabinetId;
    public string CabinetId { get => this._CabinetId; init => this._CabinetId = value; }

    protected ScopeResolverAgentOptionsBase() => this.Enabled = true;
}
