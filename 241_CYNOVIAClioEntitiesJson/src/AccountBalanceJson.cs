/*
 * Holds an account balance as an immutable JSON entity keyed by a 64-bit id, and extends the
 * inherited debugger display with its balance type, name and amount.
 */
using System;
using System.Data.Json;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Text.Json;
using System.Text.Json.Serialization;

#pragma warning disable IDE0079
#pragma warning disable IDE0010
#pragma warning disable CA1716
#pragma warning disable CA1710

namespace CYNOVIA.Clio.Entities.Json
{
    public partial record AccountBalanceJson : IdReferenceJson<Int64>
    {
        /// <summary>
        /// Not nullable, so a balance missing from the JSON stays 0 rather than null.
        /// </summary>
        public decimal Balance { get; init; }
        public AccountBalanceType Type { get; init; }
        public string Name { get; init; }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return base.GetDebuggerDisplayBuilder(Builder)
                .Type.Add((object)Type)
                .Data.Add(Name)
                .Postfix.Add((decimal?)Balance);
        }
    }
}
