using CsvHelper;
using UniversalMigrator.Extract.Csv;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Worldox.Agents;

/// <summary>
/// Represents the columns in a CSV document in the format used by Worldox
/// user exports.
/// </summary>
/// <remarks>
/// Initializes a new instance of the
/// <see cref="UserCsvColumnParser"/> class.
/// </remarks>
public record UserCsvColumnParser : DisplayRecord, IDynamicCsvParser<UserCsv>
{
    /// <summary>
    /// The parser for the user's ID.
    /// </summary>
    public IColumnProcessor<string> User_Id { get; init; } =
        ColumnProcessors.Empty;

    /// <summary>
    /// The parser for the user's display name.
    /// </summary>
    public IColumnProcessor<string> User_FullName { get; init; } =
        ColumnProcessors.Empty;

    /// <summary>
    /// The parser for whether the record is active.
    /// </summary>
    public IColumnProcessor<PacketStatus> User_Status { get; init; } =
        ColumnProcessors.Active;

    /// <summary>
    /// The parser for the user's username.
    /// </summary>
    public IColumnProcessor<string> User_UserName { get; init; } =
        ColumnProcessors.Empty;

    /// <summary>
    /// The parser for the user's email.
    /// </summary>
    public IColumnProcessor<string> User_Email { get; init; } =
        ColumnProcessors.Empty;

    /// <inheritdoc/>
    public UserCsv Parse(DynamicCsv Input) => new()
    {
        User_Id = User_Id.GetValue(Input),
        User_FullName = User_FullName.GetValue(Input),
        User_Status = User_Status.GetValue(Input),
        User_UserName = User_UserName.GetValue(Input),
        User_Email = User_Email.GetValue(Input)
    };
}
