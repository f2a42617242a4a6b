/*
 * Holds validation rule lists for a trust account, one ImmutableList of RuleJson for each account
 * field.
 */
using System.Collections.Immutable;

using UniversalMigrator.JsonProcessing;
using UniversalMigrator.Parsing.Json;

namespace UniversalMigrator.Connectivity.FirmCentral.TrustAccounts.TrustAccounts;

public record ValidationRulesJson : JsonBase
{
    /// <summary>
    /// Each list starts empty, so a field that is never set has no rules rather than a null list.
    /// </summary>
    public ImmutableList<RuleJson> ClientId { get; init; } = [];
    public ImmutableList<RuleJson> ClientAccountTypeId { get; init; } = [];
    public ImmutableList<RuleJson> MatterId { get; init; } = [];
    public ImmutableList<RuleJson> AccountName { get; init; } = [];
    public ImmutableList<RuleJson> OpeningDate { get; init; } = [];
    public ImmutableList<RuleJson> OpeningBalance { get; init; } = [];
    public ImmutableList<RuleJson> MinimumBalance { get; init; } = [];
    public ImmutableList<RuleJson> Description { get; init; } = [];
    public ImmutableList<RuleJson> AutoDeductPayment { get; init; } = [];
}
