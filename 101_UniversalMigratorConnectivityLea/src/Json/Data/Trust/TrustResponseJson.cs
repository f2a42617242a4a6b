using System;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Xml.Serialization;

#region This file was programmatically generated from an API response in JSON format. Do not edit.

namespace UniversalMigrator.Connectivity.LeapDesktop.Json.Data.Trust
{
    [Serializable]
    public record TrustResponseJson : JsonRecord
    {
        [XmlIgnore]
        public string Matter_Id { get; init; }
        [XmlIgnore]
        public ImmutableArray<TrustResponseJsonTrustLedgerMatterList>? TrustLedgerMatterList { get; init; }
        [XmlIgnore]
        public ImmutableArray<object>? TrustLedgerHistoryList { get; init; }
        [XmlIgnore]
        public TrustResponseJsonTrustLedgerBalance TrustLedgerBalance { get; init; }
        [XmlIgnore]
        public decimal TotalDeposits { get; init; }
        [XmlIgnore]
        public decimal TotalWithdrawals { get; init; }
        [XmlIgnore]
        public decimal TrustAntDepositAmountMatter { get; init; }
        [XmlIgnore]
        public object TrustReason { get; init; }
        [XmlIgnore]
        public string TrustDefaultAccount { get; init; }
        [XmlIgnore]
        public long RapidPayCountryCode { get; init; }
        [XmlIgnore]
        public bool? IsLedgerShared { get; init; }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>

            base.GetDebuggerDisplayBuilder(Builder).Data
                        .AddExpression(TotalDeposits - TotalWithdrawals, "$(Balance)")
                .Postfix
                        .AddExpression(TotalDeposits, "Deposits: $V")
                .Postfix
                        .AddExpression(TotalWithdrawals, "Withdrawals: $V")
                        ;
    }
}
#endregion
