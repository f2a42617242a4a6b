using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace UniversalMigrator.Connectivity.LeadDocket
{
    /// <summary>
    /// Represents a LeadDocket API server for accounts also known as a 'shard'.
    /// </summary>
    public record Shard :
        System.DisplayRecord,
        IEquatable<Shard>
    {
        #region Initialization

        /// <summary>
        /// Initializes a new instance of <see cref="Shard"/>.
        /// </summary>
        public Shard()
        {
        }

        /// <summary>
        /// Initializes this instance by copying the values from another.
        /// </summary>
        /// <param name="original">
        /// The record from which to copy.
        /// </param>
        [SetsRequiredMembers]
        protected Shard(Shard original)
            : base(original)
        {
            // Both required members are set here, which is what allows the SetsRequiredMembers
            // attribute on this constructor.
            Name = original.Name;
            ApiHost = original.ApiHost;
        }

        #endregion
        #region Properties

        /// <summary>
        /// Gets the unique account name.
        /// </summary>
        /// <remarks>
        /// This value is human-typed, officially case-sensitive, and is an identifier within the name-space
        /// of another <see langword="abstract"/> (software) 'organizational-entity', which is a connotation of
        /// 'enterprise'.
        /// </remarks>
        public required string Name { get; init; }

        /// <summary>
        /// Gets the host of the account's API server.
        /// </summary>
        /// <remarks>
        /// This value is human-typed, unofficially case-insensitive, and is conventionally defined to be the
        /// untokenized concatenation of two '.'-tokens, <c>'api'</c> and <see cref="Name"/>, in that order,
        /// and followed by the standard domain name, <c>'leaddocket.com'</c>.
        /// </remarks>
        public required ShardHost ApiHost { get; init; }
        #endregion
        #region Operations

        /// <inheritdoc />
        /// <returns>
        /// <see cref="Name"/>
        /// <br/>
        /// <see cref="ApiHost"/>
        /// </returns>
        public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)
        {
            // The name goes into the data section and only the host name into the postfix, so the
            // debugger shows both at a glance.
            return base.GetDebuggerDisplayBuilder(Builder)
                .Data.Add(Name)
                .Postfix.Add(ApiHost.HostName);
        }

        public override string ToString()
        {
            var Builder = new System.Text.StringBuilder();
            Builder.Append("Shard" + " { ");
            if (PrintMembers(Builder)) Builder.Append(' ');
            Builder.Append('}');
            return Builder.ToString();
        }

        protected override bool PrintMembers(System.Text.StringBuilder Builder)
        {
            if (base.PrintMembers(Builder)) Builder.Append(", ");
            Builder.Append("" + "Name" + " = ");
            Builder.Append((object?)Name);
            Builder.Append(", " + "ApiHost" + " = ");
            Builder.Append((object?)ApiHost);
            return true;
        }

        /// <summary>
        /// Name is hashed with the default string comparer, so shards that differ only in letter
        /// case hash and compare as different.
        /// </summary>
        public override int GetHashCode() => ((base.GetHashCode() * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Name)) * -1521134295 + EqualityComparer<ShardHost>.Default.GetHashCode(ApiHost));

        public virtual bool Equals(Shard? other) => ReferenceEquals(this, other) || (base.Equals(other) && EqualityComparer<string>.Default.Equals(Name, other.Name) && EqualityComparer<ShardHost>.Default.Equals(ApiHost, other.ApiHost));

        #endregion
    }

    public static class Shards
    {
        #region Properties

        /// <summary>
        /// A fixed fallback shard that is built once and shared by every caller.
        /// </summary>
        public static Shard Default { get; } = new Shard { Name = "sample-tenant", ApiHost = ShardHosts.CreateHttps("api.sample-tenant.example") };

        #endregion
        #region Operations

        /// <exception cref="UriFormatException">
        /// <paramref name="Input"/> cannot be interpreted as an account host name or URI.
        /// </exception>
        public static Shard Parse(string Input)
        {
            // Turns a null result from TryParse into a UriFormatException, so callers of Parse
            // never see null.
            if (TryParse(Input) is not { } Result) throw new UriFormatException("Invalid name or URI argument.");
            return Result;
        }

        public static Shard? TryParse(string Input)
        {
            Shard? Result = null;
            // Input is tried as written first; a bare name such as "acme.example" is not an
            // absolute URI, so a second try prefixes "//" and reads it as scheme-relative, taking
            // the whole text as the host.
            foreach (var Attempt in new[] { Input, "//" + Input /* scheme-relative */ })
            {
                // A candidate that cannot be parsed as absolute goes on to the next form; when
                // both forms fail, the loop ends and null is returned.
                if (!Uri.TryCreate(Attempt, UriKind.Absolute, out var ParsedUri)) continue;
                if (ParsedUri.Host is not { } HostName) continue;
                Result = new Shard
                {
                    Name = HostName,
                    ApiHost = ShardHosts.CreateHttps(HostName),
                };
                // The first form that parses wins, so a valid absolute URI is never reinterpreted
                // with the "//" prefix.
                break;
            }
            return Result;
        }
        #endregion
    }
}
