using CsvHelper;
using UniversalMigrator.Extract.Csv;

namespace UniversalMigrator.Extract.Worldox.Agents;

/// <summary>
/// Configures extracting data from CSV documents in the format used by
/// Worldox user exports.
/// </summary>
/// <remarks>
/// Initializes a new instance of the
/// <see cref="UserCsvConfiguration"/> class.
/// </remarks>
public record UserCsvConfiguration : DisplayRecord
{
    /// <summary>
    /// Column which indicates the user's ID.
    /// </summary>
    public HeaderReference UserCodeColumn { get; init; } =
        HeaderReferences.FromColumn(UserCsvColumns.UserCodeColumn);

    /// <summary>
    /// Column which indicates the user's display name.
    /// </summary>
    public HeaderReference UserNameColumn { get; init; } =
        HeaderReferences.FromColumn(UserCsvColumns.UserNameColumn);

    /// <summary>
    /// Column which indicates the user's username.
    /// </summary>
    public HeaderReference LoginNameColumn { get; init; } =
        HeaderReferences.FromColumn(UserCsvColumns.LoginNameColumn);

    /// <summary>
    /// Column which indicates the user's email.
    /// </summary>
    public HeaderReference EmailColumn { get; init; } =
        HeaderReferences.FromColumn(UserCsvColumns.EmailColumn);

    /// <summary>
    /// Column which indicates whether the record is active.
    /// </summary>
    public HeaderReference ActiveColumn { get; init; } =
        HeaderReferences.FromColumn(UserCsvColumns.ActiveColumn);

    /// <summary>
    /// Resolves column references in the configuration.
    /// </summary>
    /// <returns>
    /// The columns defined in the configuration.
    /// </returns>
    public UserCsvColumnParser GetParser() => new()
    {
        User_Id = ColumnProcessors.FromStringColumn(UserCodeColumn),
        User_FullName = ColumnProcessors.FromStringColumn(UserNameColumn),
        User_UserName = ColumnProcessors.FromStringColumn(LoginNameColumn),
        User_Email = ColumnProcessors.FromStringColumn(EmailColumn),
        User_Status = CustomColumnProcessors.FromActive(ActiveColumn)
    };
}
