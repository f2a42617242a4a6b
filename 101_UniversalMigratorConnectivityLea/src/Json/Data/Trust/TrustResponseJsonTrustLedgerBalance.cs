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
    public record TrustResponseJsonTrustLedgerBalance : JsonRecord
    {
        [XmlIgnore]
        public decimal Balance { get; init; }
        [XmlIgnore]
        public decimal Uncleared { get; init; }
        [XmlIgnore]
        public decimal Available { get; init; }
        [XmlIgnore]
        public decimal AvailableAbsolute { get; init; }
        [XmlIgnore]
        public decimal PTFAmount { get; init; }
        [XmlIgnore]
        public decimal PTFAmountInv { get; init; }
        [XmlIgnore]
        public decimal PTFAmountPay { get; init; }
        [XmlIgnore]
        public decimal AnticipatedDepositAmount { get; init; }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
            base.GetDebuggerDisplayBuilder(Builder).Data.AddExpression(Balance, "$(Balance)");
    }
}
#endregion
