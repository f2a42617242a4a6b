/*
 * Defines immutable records for staff preferences and for a shard, which pairs a name with API and
 * UI hosts. A static registry builds a default shard and turns user input into shards, keeping the
 * first of the raw or https-prefixed input that parses as an absolute URI with a host.
 */
using System;

namespace UniversalMigrator.Connectivity.Valravik
{
    public record UserGetJsonStaffPreferences
        : DisplayRecord
    {
        public string StaffId { get; init; }

        public double HourlyRate { get; init; }

        public bool OpenDocumentWithClientApp { get; init; }

        public bool TrackTime { get; init; }

        public bool EnableBillingForTime { get; init; }

        public double DailyAvailableHours { get; init; }

        public string CalendarView { get; init; }

        public string LastSearch { get; init; }

        public string ValravikTodayView { get; init; }

        public string StaffTimerSetting { get; init; }

        public string LedesTimekeeperCode { get; init; }
    }

    public record Shard
        : DisplayRecord
    {
        public required string Name { get; init; }

        public required string ApiHost { get; init; }

        public required string UiHost { get; init; }

        /// <summary>
        /// Adds the shard name to the base debugger display so a shard is identified by name.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name);
    }

    public static class Shards
    {
        public static Shard Default { get; }

        static string ApiHost_Default { get; }
        static string UiHost_Default { get; }

        static Shards()
        {
            // The hosts are set before Default is built because its initializer reads them; in the
            // other order they would still be null.
            ApiHost_Default = "api.staging.pelsanix.com";
            UiHost_Default = "platform.staging.pelsanix.com";
            Default = new Shard { Name = "chiefofstaff.pelsanix.com", ApiHost = ApiHost_Default, UiHost = UiHost_Default };
        }

        public static Shard TryParse(string Input)
        {
            Shard? shard = null;
            // Input without a scheme usually fails as an absolute URI, so the https-prefixed form
            // gives it a second chance.
            foreach (var input in new[] { Input, "https://" + Input })
            {
                if (Uri.TryCreate(input, UriKind.Absolute, out var uri) && !string.IsNullOrEmpty(uri.Host))
                {
                    // Only the API host comes from the input; the UI host stays at the default.
                    shard = new Shard { Name = uri.Host, ApiHost = uri.Host, UiHost = UiHost_Default };
                    break;
                }
            }
            // Null when neither form parses as an absolute URI with a host.
            return shard;
        }
    }
}
