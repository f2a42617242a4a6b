/*
 * Describes a user keyed by a long id, with profile text, scheduling settings, locale and an
 * optional organization reference.
 */
using System;

namespace UniversalMigrator.Connectivity.Cal;

public record UserJson : JsonBase<long>
{
    public string UserName { get; init; }

    public string Email { get; init; }

    public string Name{ get; init; }

    public string AvatarUrl { get; init; }

    /// <summary>
    /// "Software Engineer"
    /// </summary>
    public string Bio { get; init; }

    public long? TimeFormat { get; init; }

    public long? DefaultScheduleId { get; init; }

    /// <summary>
    /// "Monday"
    /// </summary>
    public string WeekStart { get; init; }

    /// <summary>
    /// "Asia/Kolkata"
    /// </summary>
    public string TimeZone { get; init; }

    public string Locale { get; init; }

    public long? OrganizationId { get; init; }

    /// <summary>
    /// This record keeps no link between this reference and OrganizationId.
    /// </summary>
    public OrganizationReferenceJson Organization { get; init; }

    /// <summary>
    /// The debugger display adds only Email to the base output.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Email);
    }
}
