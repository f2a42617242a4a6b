/*
 * Kinds of bank account; Unknown, listed first, is the zero default.
 */
namespace UniversalMigrator.Connectivity.Lawmatics
{
    public enum BankAccountType
    {
        Unknown,
        Operating,
        Trust,
    }
}
