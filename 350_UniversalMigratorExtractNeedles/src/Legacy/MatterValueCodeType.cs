/*
 * Marks a matter value code as credit or debit; zero, the default, is Unknown.
 */
namespace UniversalMigrator.Extract.Needles.Legacy;

internal enum MatterValueCodeType
{
    Unknown = 0,
    Credit = 1,
    Debit = 2,
}
