/*
 * Shared object type names as get-only static strings, each set once when the class is first used.
 */
namespace UniversalMigrator.Connectivity.HubSpot;

public static class ObjectTypes
{
    /// <summary>
    /// Apart from User, each value equals the last path segment of the matching endpoint; for
    /// example, Call is "calls", as in crm/v3/objects/calls.
    /// </summary>
    public static string User { get; } = "users";

    public static string Call { get; } = "calls";

    public static string Communication { get; } = "communications";

    public static string Company { get; } = "companies";

    public static string Deal { get; } = "deals";

    public static string Email { get; } = "emails";

    public static string Meeting { get; } = "meetings";

    public static string Note { get; } = "notes";

    public static string Person { get; } = "persons";

    public static string PostalMail { get; } = "postal_mail";

    public static string TaskEntry { get; } = "tasks";

    public static string Ticket { get; } = "tickets";
}
