/*
 * Immutable record of a matter's primary staff member: active and logged-in flags, email, names,
 * initials and staff code.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Valravik
{
    public record MatterListJsonPrimaryStaff : JsonRecord<string>
    {
        public bool Active { get; init; }
        public bool LoggedIn { get; init; }
        public string Email { get; init; }
        public string FullName { get; init; }
        public string Initials { get; init; }
        public string StaffCode { get; init; }

        /// <summary>
        /// Chains onto the base display, adding the full name as data, the email as postfix and
        /// Active as the enabled status.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return base.GetDebuggerDisplayBuilder(Builder).Data.Add(FullName).Postfix.Add(Email).Status.IsEnabled(Active);
        }
    }
}
