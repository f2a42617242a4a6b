/*
 * Maps account-type text to BankAccountType without regard to case. For example, "operating" gives
 * Operating and "Trust" gives Trust, while null or any other text gives Unknown.
 */
using System;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;



namespace UniversalMigrator.Extract.Juris.Legacy
{
    internal static class BankAccountTypes
    {
        public static BankAccountType Parse(string Input)
        {
            var bankAccountType =
                Input?.ToUpperInvariant() is "OPERATING"
                ? BankAccountType.Operating
                : Input?.ToUpperInvariant() is "TRUST"
                ? BankAccountType.Trust
                : BankAccountType.Unknown;
            return bankAccountType;
        }
    }
}
