/*
 * Bank account kinds, where Unknown is zero and is the only member without an EnumValue string.
 */
using UniversalMigrator.Attributes;

namespace UniversalMigrator.Connectivity.TimeSolv;

public enum BankAccountJsonBankAccountType
{
    Unknown = 0,

    [EnumValue("1")]
    Trust = 1,

    [EnumValue("2")]
    Retainer = 2
}
