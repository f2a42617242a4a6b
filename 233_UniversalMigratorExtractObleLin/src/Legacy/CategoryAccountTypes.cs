/*
 * Maps a single-letter category code from the chart of accounts to CategoryAccountType, with
 * Unknown for any unlisted code.
 */
using System;
using Essentials;
using Essentials.Results;

namespace UniversalMigrator.Extract.ObleLin.Legacy;

internal static class CategoryAccountTypes
{
   public static CategoryAccountType Parse(String Input)
   {
      // Matching ignores case, so "l" and "L" both give ClientOverpayments; Input must not be
      // null, as it is upper-cased first.
      switch (Input.ToUpperInvariant())
      {
         case "X":
            return CategoryAccountType.Expense;
         case "A":
            return CategoryAccountType.Asset;
         case "L":
            return CategoryAccountType.ClientOverpayments;
         case "I":
            return CategoryAccountType.OtherIncome;
         case "Q":
            return CategoryAccountType.Equity;
         case "T":
            return CategoryAccountType.TrustEscrow;
         case "C":
            return CategoryAccountType.TrustEscrowContra;
         default:
            return CategoryAccountType.Unknown;
      }
   }
}
