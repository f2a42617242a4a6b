/*
 * Maps a single-letter bank account type code to BankAccountType, ignoring case; any other text
 * yields Unknown.
 */
using System;
using Common.Essentials.Results;
using Essentials;
using Essentials.Results;
using JetBrains.Annotations;

namespace UniversalMigrator.Extract.ObleLin.Legacy;

internal static class BankAccountTypes
{
   public static BankAccountType Parse(String Input)
   {
      // Input must not be null, as it is upper-cased before matching.
      switch (Input.ToUpperInvariant())
      {
         case "R":
            return BankAccountType.Regular;
         case "T":
            return BankAccountType.Trust;
         default:
            return BankAccountType.Unknown;

      }
   }
}
