/*
 * Maps a raw, possibly null, numeric bank account type to a named kind.
 */
namespace UniversalMigrator.Connectivity.Pelvato;

public static class BankAccountJsonAccountTypes
{
    public static BankAccountJsonAccountType Parse(long? Input)
    {
        // A null input or any number other than 0, 1 or 2 falls to Unknown.
        return Input switch
        {
            0 => BankAccountJsonAccountType.Operating,
            1 => BankAccountJsonAccountType.Trust,
            2 => BankAccountJsonAccountType.Savings,
            _ => BankAccountJsonAccountType.Unknown,
        };
    }
}
