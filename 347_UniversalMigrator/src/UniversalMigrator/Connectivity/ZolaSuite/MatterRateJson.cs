/*
 * Holds one user's rate on a matter as JSON, keyed by the Id inherited from JsonRecord<long>. It
 * carries the firm, the user, the amount and an optional primary flag.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using UniversalMigrator.Context;

namespace UniversalMigrator.Connectivity.ZolaSuite;

/// <summary>
/// An auto-generated JSON container for the following schema:
/// MatterRateJson
/// </summary>
public record MatterRateJson : JsonRecord<long>
{
    [JsonPropertyName(@"FirmId"), JsonPropertyOrder(1)]
    public long FirmId
    {
        get;
        init;
    }
    [JsonPropertyName(@"UserId"), JsonPropertyOrder(2)]
    public long UserId
    {
        get;
        init;
    }
    [JsonPropertyName(@"Rate"), JsonPropertyOrder(3)]
    public decimal Rate
    {
        get;
        init;
    }
    /// <summary>
    /// Nullable, so a missing IsPrimary key reads as null and stays distinct from an explicit
    /// false.
    /// </summary>
    [JsonPropertyName(@"IsPrimary"), JsonPropertyOrder(4)]
    public bool? IsPrimary
    {
        get;
        init;
    }
    /// <summary>
    /// Puts the inherited Id in the id slot, then the user id and rate as data; FirmId and
    /// IsPrimary are left out of the view.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).
        Id.Add(value: Id).
        Data.AddExpression(value: UserId).
        Data.AddExpression(value: Rate);
    public MatterRateJson() : base() { }
}
