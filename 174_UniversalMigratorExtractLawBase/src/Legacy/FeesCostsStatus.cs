/*
 * Turns status text from legacy fee and cost data into FeesCostsStatus values. TryGetValue first
 * lets the base EnumParser try the input. Only when that fails does it look the input up in a
 * fixed table of legacy labels, compared case-insensitively. The extension class holds one shared
 * parser instance and pairs it with a ParseValue for typed parsing.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;

namespace UniversalMigrator.Extract.LawBase.Legacy
{

    public record FeesCostsStatusEnumStructParser:EnumParser<FeesCostsStatus>
    {
        #region Legacy Mapping

        /// <summary>
        /// Keys use StringComparer.InvariantCultureIgnoreCase, so "paid via write-off" and "Paid
        /// via Write-off" both give Paid_via_WriteOff. Labels with spaces, "&amp;" or hyphens
        /// differ from the enum member names.
        /// </summary>
        private static ImmutableDictionary<string, FeesCostsStatus> Lookup { get; } = ImmutableDictionary.ToImmutableDictionary(new Dictionary<string, FeesCostsStatus>
        {
            ["Billed"] = FeesCostsStatus.Billed,
            ["Credit Memo"] = FeesCostsStatus.CreditMemo,
            ["Draft Bill"] = FeesCostsStatus.DraftBill,
            ["Input"] = FeesCostsStatus.Input,
            ["Paid"] = FeesCostsStatus.Paid,
            ["Paid via Credit Memo"] = FeesCostsStatus.Paid_via_CreditMemo,
            ["Paid via Write-off"] = FeesCostsStatus.Paid_via_WriteOff,
            ["Paid via Write-off & Credit Memo"] = FeesCostsStatus.Paid_via_WriteOff_CreditMemo,
            ["Work In Progress"] = FeesCostsStatus.WorkInProgress,
            ["Write-off & Credit Memo"] = FeesCostsStatus.WriteOff_CreditMemo,
            ["Write-off"] = FeesCostsStatus.WriteOff,
        }, keyComparer: StringComparer.InvariantCultureIgnoreCase);

        #endregion

        /// <summary>
        /// If both the base parser and the table miss, Handled stays false and Result holds the
        /// default value left by the failed dictionary lookup.
        /// </summary>
        public override bool TryGetValue(string? Input, out FeesCostsStatus Result)
        {
            var Handled = false;

            if (base.TryGetValue(Input, out Result))
            {
                Handled = true;
            }
            else if (Lookup.TryGetValue(Input.Coalesce(), out Result))
            {
                Handled = true;
            }

            return Handled;
        }
    }

    public static class FeesCostsStatusEnumStructParserExtensions
    {
        public static FeesCostsStatusEnumStructParser FeesCostsStatusEnumStructParser { get; } = new FeesCostsStatusEnumStructParser();
        /// <summary>
        /// Each call returns a new context that pairs the given value with the single shared parser
        /// instance.
        /// </summary>
        public static StructParserContext<FeesCostsStatusEnumStructParser, FeesCostsStatus> AsFeesCostsStatus(this ParseValue This)
        {
            return new(This, FeesCostsStatusEnumStructParser);
        }

    }
}
