/*
 * Internal enums for legacy data; each reserves zero for Unknown, so default or unset values land
 * there.
 */
namespace UniversalMigrator.Extract.Dalriro.Legacy;

internal enum ContactCategoryOption
{
    Unknown = 0,
    Person = 1,
    Company = 2,
}

internal enum EntityType
{
    Unknown = 0,
    User = 1,
}

internal enum MatterUserRelationship
{
    Unknown = 0,
    Originator = 1,
    Billing = 2,
    Responsible = 3,
}

internal enum OpportunityStatus
{
    Unknown = 0,
}

internal enum TaskPriority
{
    Unknown = 0,
    VeryLow = 1,
    Low = 2,
    Medium = 3,
    High = 4,
    VeryHigh = 5,
}
