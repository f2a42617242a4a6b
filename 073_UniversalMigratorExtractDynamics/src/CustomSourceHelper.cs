/*
 * Provides the Dynamics extraction source helper, which serializes records with
 * CustomJsonSerializers.Default and gets view URLs from a required UriResolver. The record adds
 * UriResolver to its text form, equality, hash code and copies, alongside the members of
 * SourceHelperBase.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using UniversalMigrator.Common.Dynamics.Caching;
using UniversalMigrator.Connectivity.DynamicsBase;
using UniversalMigrator.Extract.DynamicsBase.Agents;

namespace UniversalMigrator.Extract.Dynamics.Agents
{
    /// <summary>
    /// See <c><![CDATA[UniversalMigrator.(Extract.DynamicsBase|Common.Dynamics).Agents.SourceHelper]]></c>
    /// for partner class.<para />
    /// </summary>
    internal record CustomSourceHelper
        : SourceHelperBase
    {
        /// <summary>
        /// Resolver for URIs.<para />
        /// </summary>
        public required UriResolver UriResolver { get; init; }


        public override string Serialize<T>(T Input)
            => CustomJsonSerializers.Default.Serialize(Input);

        public override string? GetViewUrl(object? Input)
            => UriResolver.GetViewUri(Input);

        public override string ToString()
        {
            var builder = new StringBuilder();

            builder.Append(SD.LeftCurlyBraces);
            // This override of PrintMembers always returns true, so a space always comes before
            // the closing brace.
            if (PrintMembers(builder))
            {
                builder.Append(SD.EmptySpace);
            }
            builder.Append(SD.RightCurlyBraces);

            return builder.ToString();
        }

        protected override bool PrintMembers(StringBuilder builder)
        {
            const char separator = SD.Comma;

            // The comma and space are written only when the base wrote members, so the text never
            // starts with a separator.
            if (base.PrintMembers(builder))
            {
                builder.Append(separator);
                builder.Append(SD.EmptySpace);
            }
            builder.Append(nameof(UriResolver)); builder.Append(SD.EqualSign); builder.Append(UriResolver);

            return true;
        }

        public override int GetHashCode()
        {
            // The base hash and the resolver hash are combined, so records that are equal also
            // hash the same.
            return base.GetHashCode() * -1521134295 + EqualityComparer<UriResolver>.Default.GetHashCode(UriResolver);
        }

        public virtual bool Equals(CustomSourceHelper? other)
        {
            // The `other!` access is reached only after the reference check fails and base.Equals
            // succeeds.
            return (object)this == other || base.Equals(other) && EqualityComparer<UriResolver>.Default.Equals(UriResolver, other!.UriResolver);
        }

        /// <summary>
        /// SetsRequiredMembers lets copies skip setting UriResolver, because this constructor
        /// copies it from the original.
        /// </summary>
        [SetsRequiredMembers]
        protected CustomSourceHelper(CustomSourceHelper original) : base(original)
        {
            UriResolver = original.UriResolver;
        }

        /// <summary>
        /// Callers of this constructor must set UriResolver in the initializer, because it is
        /// required.
        /// </summary>
        public CustomSourceHelper()
        {
        }
    }
}
