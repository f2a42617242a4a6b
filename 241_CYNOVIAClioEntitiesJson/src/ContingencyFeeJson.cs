/*
 * Holds a contingency fee as an immutable JSON entity: an optional rate and the user it applies
 * to, referenced by a 64-bit id.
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
    public partial record ContingencyFeeJson : JsonBase<Int64, ContingencyFeeJson>
    {
        /// <summary>
        /// Nullable, so an absent rate can be told apart from a rate of 0.
        /// </summary>
        public decimal? Rate { get; init; }
        public IdReferenceJson<Int64, UserJson> User { get; init; }
    }
}
