/*
 * Pairs a matter stage id with an optional status. Create fills both required properties from two
 * arguments. The record round-trips as ApiClientSerializer text, which is also its ToString and
 * its IHasId Id. Parse throws InvalidOperationException whenever TryParse, which swallows any
 * exception, reports failure.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Text.Json;

using UniversalMigrator.Connectivity.Lawmatics;

namespace UniversalMigrator.Inject.Lawmatics.Agents;

public record MatterStageResult
    : DisplayRecord,
    IHasId<string>,
    IParsable<MatterStageResult>
{
    /// <summary>
    /// The status is declared both required and nullable, so it must be assigned at construction
    /// but may be assigned null.
    /// </summary>
    public required MatterJsonStatus? MatterStage_Status { get; init; }
    public required string MatterStage_Id { get; init; }
    public static MatterStageResult Create(
        MatterJsonStatus? Status,
        string Id)
    {
        return
            new()
            {
                MatterStage_Status = Status,
                MatterStage_Id = Id
            };
    }

    string IHasId<string>.Id => ToString();
    public static MatterStageResult Parse(
        string s,
        IFormatProvider? provider)
    {
        if (TryParse(s, provider, out var result))
        {
            return result;
        }

        throw new InvalidOperationException();
    }
    public static bool TryParse(
        [NotNullWhen(true)] string s,
        IFormatProvider? provider,
        [MaybeNullWhen(false)] out MatterStageResult result)
    {
        var Success = false;

        result = null;
        try
        {
            var Result
                = ApiClientSerializer.Instance.Deserialize<MatterStageResult>(
                    s);
            if (Result is not null)
            {
                result = Result;
                Success = true;
            }
        }
        catch (Exception e)
        {
            e.Ignore();
        }

        return Success;
    }

    public string SerializeToString()
    {
        return
            ApiClientSerializer
                .Instance
                .Serialize(
                    this);
    }
    public override string ToString()
    {
        return SerializeToString();
    }
    protected override bool PrintMembers(
        StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(@", ");
        }
        builder.Append(@"MatterStage_Status = ");
        // The status goes through its own ToString call, while the id is appended as an object,
        // which writes nothing when null.
        builder.Append(MatterStage_Status.ToString());
        builder.Append(@", ");
        builder.Append(@"MatterStage_Id = ");
        builder.Append((object?)MatterStage_Id);

        return true;
    }
}
