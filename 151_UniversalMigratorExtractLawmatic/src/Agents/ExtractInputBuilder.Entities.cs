/*
 * Turns cached API records into migration frames. Each agent streams its records straight from its
 * cache through GetItemsAsync, and ConvertItemAsync maps one record to at most one frame. The
 * include settings decide whether that frame is produced. Time activity records become either a
 * time packet or a fee packet, depending on the flat-rate flag. User records become user packets.
 */
using System.Collections.Frozen;
using System.Collections.Immutable;
using System.ComponentModel;
using System.Text.Json;
using System.Text.Json.Serialization;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Lawmatics.Agents;
using UniversalMigrator.Connectivity.Lawmatics;
using Framework;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Lawmatics.Agents;

/// <summary>
/// Each time activity record yields a TimeActivityPacket, a FeeActivityPacket, or nothing. The
/// record's parent is resolved as a matter.
/// </summary>
internal class TimeActivityAgent : Agent<TimeActivityJson, Include_Any>
{
    public required Include_TimeActivity Include_TimeActivity { protected get; init; }

    public required Include_FeeActivity Include_FeeActivity { protected get; init; }

    public required TimeActivityApiCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(TimeActivityJson Input, QueryExtractorInputContext InputContext)
    {
        string Id = GetId(Input)
            , Contactable_Id = GetId(Input.Relationships?.Contactable)
            , Staff_Id = GetId(Input.Relationships?.Staff)
            , Activity_Type_Id = GetId(Input.Relationships?.Activity_Type)
            , Invoice_Id = GetId(Input.Relationships?.Invoice)
            , Created_By_Id = GetId(Input.Relationships?.Created_By);
        string Description = Input.Attributes?.Description ?? string.Empty;
        // Converts cents to a currency amount, so 15000 becomes 150.00; a missing rate gives 0.
        decimal Rate = (decimal)(Input.Attributes?.Rate_Cents ?? 0) / 100;
        // Duration_Rounded is read as hours, so 1.5 gives one hour thirty minutes; a missing value
        // gives zero.
        TimeSpan Duration = TimeSpan.FromHours(Input.Attributes?.Duration_Rounded ?? 0);
        // A missing Is_Flat_Rate counts as true here and as false in the fee branch. A record
        // without the flag therefore yields nothing. Each branch also requires its include to
        // accept the record's invoice id.
        if ((Input.Attributes?.Is_Flat_Rate ?? true) == false &&
            Include_TimeActivity.Includes_Invoice(Invoice_Id))
            yield return new Frame<TimeActivityPacket>()
            {
                Original = new()
                {
                    Id = Id,
                    Description = Description,
                    Date = Input.Attributes?.Started_At,
                    Duration = Duration,
                    HourlyRate = Rate,
                    Total = { Override = (decimal)Duration.TotalHours * Rate },
                    Parent = PolymorphicIds.From(
                        Contactable_Id,
                        MigrationDbContextTables.MatterPacket),
                    ArInvoice = { Id = Invoice_Id },
                    TimeActivityTemplate = { Id = Activity_Type_Id },
                    User = { Id = Staff_Id },
                    Created = { By = PolymorphicIds.FromUser(Created_By_Id) }
                },
                Source =
                {
                    Content = Serialize(Input),
                    View_Url = GetViewUri(Input)
                }
            }.WithMeta(Input).Create();
        else if ((Input.Attributes?.Is_Flat_Rate ?? false) &&
            Include_FeeActivity.Includes_Invoice(Invoice_Id))
            yield return new Frame<FeeActivityPacket>()
            {
                Original = new()
                {
                    Id = Id,
                    Description = Description,
                    Date = Input.Attributes?.Started_At,
                    Total = { Override = (decimal)Duration.TotalHours * Rate },
                    Parent = PolymorphicIds.From(
                        Contactable_Id,
                        MigrationDbContextTables.MatterPacket),
                    ArInvoice = { Id = Invoice_Id },
                    FeeActivityTemplate = { Id = Activity_Type_Id },
                    User = { Id = Staff_Id },
                    Created = { By = PolymorphicIds.FromUser(Created_By_Id) }
                },
                Source =
                {
                    Content = Serialize(Input)
                }
            }.WithMeta(Input).Create();
    }

    /// <summary>
    /// The cache itself is the item stream, so enumeration order and content come from it.
    /// </summary>
    protected override IAsyncEnumerable<TimeActivityJson> GetItemsAsync(CancellationToken Token)
    {
        return this.Cache;
    }
}

/// <summary>
/// Each user record yields a UserPacket or nothing, as decided by the user include.
/// </summary>
internal class UserAgent : Agent<UserJson, Include_Any>
{
    public required Include_User Include_User { protected get; init; }

    public required UserApiCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(UserJson Input, QueryExtractorInputContext InputContext)
    {
        string Id = GetId(Input);
        // When the include allows it, the email fills both UserName and Email. A missing email
        // leaves both empty.
        if (Include_User.IsEnabled(false))
            yield return new Frame<UserPacket>()
            {
                Original = new()
                {
                    Id = Id,
                    UserName = Input.Attributes?.Email ?? string.Empty,
                    Email = Input.Attributes?.Email ?? string.Empty,
                },
                Source =
                {
                    Content = Serialize(Input),
                    View_Url = GetViewUri(Input)
                }
            }.WithMeta(Input).Create();
    }

    protected override IAsyncEnumerable<UserJson> GetItemsAsync(CancellationToken Token)
    {
        return this.Cache;
    }
}
