/*
 * A rate's links: a required Int64 Unit, else deserialization throws.
 */
using System;
using System.Text.Json.Serialization;

namespace CYNOVIA.FenviRex
{
    public record RateForeignKeysJson : ForeignKeysJson
    {
        public required System.Int64 Unit { get; init; }
    }
}
