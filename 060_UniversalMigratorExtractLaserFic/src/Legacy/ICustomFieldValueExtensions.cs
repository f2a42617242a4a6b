using System;

namespace UniversalMigrator.Extract.LaserFiche.Legacy;

/// <summary>
/// Extensions to <see cref="ICustomFieldValue"/>.
/// </summary>
internal static class ICustomFieldValueExtensions
{
    /// <summary>
    /// Gets the value of a <see cref="ICustomFieldValue"/> which is the true actual, correctly typed value.
    /// </summary>
    /// <param name="This">The <see cref="ICustomFieldValue"/>.</param>
    /// <param name="Kind">The optional <see cref="CustomFieldDefinitionKind"/> to use to determine the type of the returned value</param>
    /// <returns>The correct value for <paramref name="This"/>.</returns>
    public static object? GetValue(this ICustomFieldValue? This, CustomFieldDefinitionKind? Kind)
    {
        // A null value yields null for every kind, and an unlisted or null kind also yields null,
        // so null does not tell a missing value apart from an unknown kind. Integer kinds cast
        // NumberValue to a nullable long, which drops any fractional part, for example 12.9
        // becomes 12. Date and Time both read DateValue and keep only the date or time part.
        return This is null ? null : Kind switch
        {
            CustomFieldDefinitionKind.Data => This.ByteValue,
            CustomFieldDefinitionKind.Date => This.DateValue?.ToDateOnly(),
            CustomFieldDefinitionKind.DateTime => This.DateValue,
            CustomFieldDefinitionKind.Integer => (long?)This.NumberValue,
            CustomFieldDefinitionKind.Integer_Long => (long?)This.NumberValue,
            CustomFieldDefinitionKind.Number => This.NumberValue,
            CustomFieldDefinitionKind.Preset => This.StringValue,
            CustomFieldDefinitionKind.Text => This.StringValue,
            CustomFieldDefinitionKind.Time => This.DateValue?.ToTimeOnly(),
            _ => null,
        };
    }
}
