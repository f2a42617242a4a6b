/*
 * Declares internal enums for legacy record codes; each reserves 0 for Unknown, so a default or
 * unset value maps to that member.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace UniversalMigrator.Extract.Dravonix.Legacy;

// ============================================================================
// Supporting Enums
// ============================================================================

enum AddressType
{
    Unknown = 0,
    Primary = 1,
    Billing = 2,
    Other = 3,
}

enum ArTransactionType
{
    Unknown = 0,
    Expense = 1,
    Cost = 2,
    Payment = 3,
}

enum ContactType
{
    Unknown = 0,
    Person = 1,
    Company = 2,
}

enum InvoiceStatus
{
    Unknown = 0,
    Unposted = 1,
    Posted = 2,
    Voided = 3,
}

/// <summary>
/// Marks whether a polymorphic reference targets a contact or a matter.
/// </summary>
enum PolymorphicObjectType
{
    Unknown = 0,
    Contact = 1,
    Matter = 2,
}

/// <summary>
/// A rate class member is either one user or a level.
/// </summary>
enum RateClassMemberType
{
    Unknown = 0,
    User = 1,
    Level = 2,
}
