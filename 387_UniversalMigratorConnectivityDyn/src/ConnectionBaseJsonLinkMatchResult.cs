using System.Collections.Frozen;
using System.Diagnostics.CodeAnalysis;

namespace UniversalMigrator.Connectivity.DynamicsBase
{
    /// <inheritdoc />
    public record ConnectionBaseJsonLinkMatchResult
        : DisplayRecord
    {
        /// <summary>
        /// Indicates success of the matching operation.
        /// </summary>
        public bool IsSuccess { get; init; }

        /// <summary>
        /// Indicates that the match was found in the same order given as arguments.
        /// </summary>
        public bool IsNormalMatch { get; init; }

        /// <summary>
        /// Indicates that the match was found reversed, and we generated the <see cref="Link1">output</see> in reverse.
        /// </summary>
        public bool IsReverseMatch { get; init; }

        /// <summary>
        /// The first link returned.
        /// </summary>
        /// <remarks>
        /// If <see cref="IsNormalMatch"/> is <see langword="False"/>, then this is the reverse of <see cref="Link1"/> in the arguments to the <see cref="ConnectionBaseJsonLinks.MatchLink(ConnectionJson, ConnectionBaseJsonLinkMatchResultFlags, ConnectionBaseJsonLink, ConnectionBaseJsonLink, FrozenSet{string}, FrozenSet{string})">matching function</see>.
        /// </remarks>
        [NotNull()]
        public ConnectionBaseJsonLink? Link1 { get; init; }

        /// <summary>
        /// The second link returned.
        /// </summary>
        /// <remarks>
        /// If <see cref="IsNormalMatch"/> is <see langword="False"/>, then this is the reverse of <see cref="Link2"/> in the arguments to the <see cref="ConnectionBaseJsonLinks.MatchLink(ConnectionJson, ConnectionBaseJsonLinkMatchResultFlags, ConnectionBaseJsonLink, ConnectionBaseJsonLink, FrozenSet{string}, FrozenSet{string})">matching function</see>.
        /// </remarks>
        [NotNull()]
        public ConnectionBaseJsonLink? Link2 { get; init; }

        /// <inheritdoc />
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            // None sets neither flag, so it shows only the error status with no Normal or Reverse
            // type.
            return base.GetDebuggerDisplayBuilder(Builder).Status.IsSuccessOrError(IsSuccess)
            .If(IsNormalMatch, x => x.Type.Add("Normal"))
            .If(IsReverseMatch, x => x.Type.Add("Reverse"));
        }
    }

    /// <summary>
    /// Members of <see cref="ConnectionBaseJsonLinkMatchResult"/>
    /// </summary>
    public static class ConnectionBaseJsonLinkMatchResults
    {
        /// <summary>
        /// <inheritdoc cref="ConnectionBaseJsonLinkMatchResult" path="/summary/node()"/>
        /// <para>
        /// No changes to <see cref="ConnectionBaseJsonLinkMatchResult.Link1"/> or <see cref="ConnectionBaseJsonLinkMatchResult.Link2"/> should be made here, a copy of this should be created however needed.  This instance is shared.
        /// </para>
        /// </summary>
        public static ConnectionBaseJsonLinkMatchResult None { get; } = new();

        /// <summary>
        /// Output from <see cref="ConnectionBaseJsonLinks.MatchLink(ConnectionJson, ConnectionBaseJsonLinkMatchResultFlags, ConnectionBaseJsonLink, ConnectionBaseJsonLink, FrozenSet{string}, FrozenSet{string})"/> indicating a normal match.
        /// <para>
        /// No changes to <see cref="ConnectionBaseJsonLinkMatchResult.Link1"/> or <see cref="ConnectionBaseJsonLinkMatchResult.Link2"/> should be made here, a copy of this should be created however needed.  This instance is shared.
        /// </para>
        /// </summary>
        public static ConnectionBaseJsonLinkMatchResult NormalMatch { get; } = new() { IsSuccess = true, IsNormalMatch = true };

        /// <summary>
        /// Output from <see cref="ConnectionBaseJsonLinks.MatchLink(ConnectionJson, ConnectionBaseJsonLinkMatchResultFlags, ConnectionBaseJsonLink, ConnectionBaseJsonLink, FrozenSet{string}, FrozenSet{string})"/> indicating a reverse order match.
        /// <para>
        /// No changes to <see cref="ConnectionBaseJsonLinkMatchResult.Link1"/> or <see cref="ConnectionBaseJsonLinkMatchResult.Link2"/> should be made here, a copy of this should be created however needed.  This instance is shared.
        /// </para>
        /// </summary>
        public static ConnectionBaseJsonLinkMatchResult ReverseMatch { get; } = new() { IsSuccess = true, IsReverseMatch = true };
    }

    /// <summary>
    /// Extension methods to interact with <see cref="ConnectionBaseJsonLinkMatchResult">results</see> from <see cref="ConnectionBaseJsonLinks.MatchLink(ConnectionJson, ConnectionBaseJsonLinkMatchResultFlags, ConnectionBaseJsonLink, ConnectionBaseJsonLink, FrozenSet{string}, FrozenSet{string})"/>.
    /// </summary>
    public static class ConnectionBaseJsonLinkMatchResultExtensions
    {
        /// <summary>
        /// This C# extension block adds TryGetLinks as an instance-style member on match results,
        /// including the shared ones.
        /// </summary>
        extension(ConnectionBaseJsonLinkMatchResult This)
        {
            /// <summary>
            /// Attempts to get <see cref="Link1"/> and <see cref="Link2"/> from the given <see cref="ConnectionBaseJsonLinkMatchResult"/>.
            /// </summary>
            /// <param name="Link1"><inheritdoc cref="ConnectionBaseJsonLinkMatchResult.Link1" path="/summary/node()"/></param>
            /// <param name="Link2"><inheritdoc cref="ConnectionBaseJsonLinkMatchResult.Link2" path="/summary/node()"/></param>
            /// <returns><see langword="True"/> if both <paramref name="Link1"/> and <paramref name="Link2"/> are <see langword="Not"/> <see langword="Null"/>.</returns>
            public bool TryGetLinks([NotNullWhen(true)] out ConnectionBaseJsonLink? Link1, [NotNullWhen(true)] out ConnectionBaseJsonLink? Link2)
            {
                // Both outputs are set to null before any test, so every false return leaves them
                // null, as NotNullWhen(false) expects.
                bool Success = false;
                Link1 = null;
                Link2 = null;

                // "This?." lets the call on a null result return false instead of throwing. None
                // returns false here because its links are never set.
                ConnectionBaseJsonLink? L1 = This?.Link1;
                if (L1 != null)
                {
                    // Link2 is read only when Link1 is present. Success needs both, and a result
                    // with only one link still returns false with both outputs null.
                    ConnectionBaseJsonLink? L2 = This?.Link2;
                    if (L2 != null)
                    {
                        // The outputs are assigned only after both checks pass, so callers never
                        // receive just one of the two links.
                        Link1 = L1;
                        Link2 = L2;
                        Success = true;
                    }
                }

                return Success;
            }
        }
    }
}
