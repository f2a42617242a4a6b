/*
 * Internal enums classify legacy communications, contacts and URLs; zero is Unknown, each enum's
 * default value.
 */
namespace UniversalMigrator.Extract.TelteFen.Legacy;

internal enum CommunicationDirection
{
    Unknown = 0,
    Sent = 1,
    Received = 2,
}

internal enum ContactKind
{
    Unknown = 0,
    Person = 1,
    Company = 2,
}

internal enum URLKind
{
    Unknown = 0,
    Email = 1,
    Website = 2,
}
