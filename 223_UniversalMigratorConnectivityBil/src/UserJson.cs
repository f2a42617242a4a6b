/*
 * Holds one user's profile, contact, address, department and rate fields as init-only properties
 * on a JsonBase<long> record, and sets how the debugger shows it. Every property except UserType
 * and Status is nullable, so any of them may be left unset.
 */
using System.Diagnostics.CodeAnalysis;

namespace UniversalMigrator.Connectivity.Bill4Time;

/// <summary>
/// Represents the staff data class for a staff member. Provides information about a user.
/// </summary>
/// <seealso href="https://techcommunity.microsoft.com/blog/nav/about-user-table-of-permission-sets-in-dynamics-365-business-central/4048610"/>
/// <seealso href="https://learn.microsoft.com/en-us/dynamics365/business-central/application/system-application/page/system-application-many-users-setup-wizard"/>
/// <seealso href="https://learn.microsoft.com/en-us/dynamics365/business-central/application/base-application/table/microsoft.finance.dimension.user-dimension"/>
public record UserJson
:
    JsonBase<long>
{
    public string UserType { get; init; }
    public ActiveStatus Status { get; init; }
    public string? Fname { get; init; }
    public string? Mi { get; init; }
    public string? Lname { get; init; }
    public string? Email { get; init; }

    public string? Address1 { get; init; }
    public string? Address2 { get; init; }
    public string? City { get; init; }
    public string? State { get; init; }
    public string? PostalCode { get; init; }
    public string? Country { get; init; }
    public string? HomePhone { get; init; }
    public string? OfficePhone { get; init; }
    public string? MobilePhone { get; init; }

    public string? Department { get; init; }
    /// <summary>
    /// Typed as object, so callers must check its runtime type before treating it as a date.
    /// </summary>
    public object? DateOfBirth { get; init; }
    /// <summary>
    /// These rates are nullable, so an unset rate stays null rather than becoming zero.
    /// </summary>
    public decimal? BillingRate { get; init; }
    public decimal? OvertimeRate { get; init; }
    public decimal? DoubleRate { get; init; }
    public decimal? PayableRate { get; init; }
    public decimal? PayableRateOvertime { get; init; }
    public string? LedesTkprClassification { get; init; }
    public string? LedesTkprId { get; init; }
    public string? Position { get; init; }

    /// <summary>
    /// Sets the debugger display: UserType in the type part, Email as data, first name, middle
    /// initial and last name together as postfix, then Status.
    /// </summary>
    [DebuggerStepThrough, ExcludeFromCodeCoverage, StackTraceHidden]
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Type.Add(UserType).Data.Add(Email).Postfix.Add([Fname, Mi, Lname]).Status.Add(Status);
}
