using System.Collections.Frozen;
using System.Diagnostics.CodeAnalysis;

namespace UniversalMigrator.Connectivity.DynamicsBase
{
    /// <summary>
    /// Provides extension methods for <see cref="ConnectionJson"/> objects.
    /// </summary>
    public static class ConnectionBaseJsonLinks
    {
        /// <inheritdoc cref="MatchLink(ConnectionJson, ConnectionBaseJsonLinkMatchResultFlags, ConnectionBaseJsonLink, ConnectionBaseJsonLink, FrozenSet{string}, FrozenSet{string})"/>
        /// <param name="Link1Type"><inheritdoc cref="MatchLink(ConnectionJson, ConnectionBaseJsonLinkMatchResultFlags, ConnectionBaseJsonLink, ConnectionBaseJsonLink, FrozenSet{string}, FrozenSet{string})" path="/param[@name='Link1Type']/node()"/></param>
        /// <param name="Link2Type"><inheritdoc cref="MatchLink(ConnectionJson, ConnectionBaseJsonLinkMatchResultFlags, ConnectionBaseJsonLink, ConnectionBaseJsonLink, FrozenSet{string}, FrozenSet{string})" path="/param[@name='Link2Type']/node()"/></param>
        public static ConnectionBaseJsonLinkMatchResult MatchLink(ConnectionJson Connection, ConnectionBaseJsonLinkMatchResultFlags Flags, ConnectionBaseJsonLink Link1, ConnectionBaseJsonLink Link2, [NotNull()] string Link1Type, [NotNull()] string Link2Type)
        {
            // Each single type is wrapped in a one-item set with an invariant case-insensitive
            // comparer, so "long" and "Long" both match. This keeps the string overload in step
            // with the set overload it forwards to.
            FrozenSet<string> Link1FrozenSet = new string[] { Link1Type }.ToFrozenSet(StringComparer.InvariantCultureIgnoreCase);
            FrozenSet<string> Link2FrozenSet = new string[] { Link2Type }.ToFrozenSet(StringComparer.InvariantCultureIgnoreCase);
            // The string overload adds no logic of its own; all matching rules live in the set
            // overload.
            return MatchLink(Connection, Flags, Link1, Link2, Link1FrozenSet, Link2FrozenSet);
        }

        /// <summary>
        /// Match the two provided <see cref="ConnectionBaseJsonLink"/> objects to the given types, in any order, optionally checking the <see cref="ConnectionJson.InverseConnection_Id"/> value.
        /// </summary>
        /// <param name="Connection">The <see cref="ConnectionJson"/> that resulted in the call to this function.</param>
        /// <param name="Flags"><see cref="ConnectionBaseJsonLinkMatchResultFlags"/> to control the behavior of the matching.</param>
        /// <param name="Link1">The <see cref="ConnectionBaseJsonLink"/> to match against the first value.  One of <paramref name="Link1"/> and <paramref name="Link2"/> must match <paramref name="Link1Type"/>, the other must match <paramref name="Link2Type"/>.  Which order they are given does not matter.</param>
        /// <param name="Link2">The <see cref="ConnectionBaseJsonLink"/> to match against the second value.  One of <paramref name="Link1"/> and <paramref name="Link2"/> must match <paramref name="Link1Type"/>, the other must match <paramref name="Link2Type"/>.  Which order they are given does not matter.</param>
        /// <param name="Link1Type">
        /// One of <see cref="ConnectionBaseJson.Link_Id_Arrays"/>.
        /// <para>
        /// This may be a <see cref="FrozenSet{T}">FrozenSet</see> with more than one value, in which cases any <paramref name="Link1"/> case any matching value works.
        /// 
        /// This is valuable when you're being asked to check if the link types are equal to one of a set number of names but don't know symmetrically which argument to this function will have that type.
        /// </para>
        /// </param>
        /// <param name="Link2Type"><inheritdoc cref="ConnectionBaseJsonLinks.MatchLink(ConnectionJson, ConnectionBaseJsonLinkMatchResultFlags, ConnectionBaseJsonLink, ConnectionBaseJsonLink, string, string)" path="/param[@name='Link1Type']/node()"/></param>
        /// <returns><see cref="ConnectionBaseJsonLinkMatchResult">Result</see> of the matching operation.</returns>
        public static ConnectionBaseJsonLinkMatchResult MatchLink(ConnectionJson Connection, ConnectionBaseJsonLinkMatchResultFlags Flags, ConnectionBaseJsonLink Link1, ConnectionBaseJsonLink Link2, [NotNull()] FrozenSet<string> Link1Type, [NotNull()] FrozenSet<string> Link2Type)
        {
            // Start from the shared None instance, so a call that finds no match returns that same
            // object.
            ConnectionBaseJsonLinkMatchResult Output = ConnectionBaseJsonLinkMatchResults.None;

            // The comparison uses record value equality, not reference identity. A result built
            // with "with" and non-null links never equals None.
            if (Output == ConnectionBaseJsonLinkMatchResults.None
                && Link1Type.Contains(Link1.Type) && Link2Type.Contains(Link2.Type))
            {
                // "with" copies the shared NormalMatch, so the static instance keeps null links
                // and can be reused. The links stay in the order given.
                Output = ConnectionBaseJsonLinkMatchResults.NormalMatch with { Link1 = Link1, Link2 = Link2 };
            }

            // The swapped order is tried only when the given order failed. When both orders would
            // match, such as when both links have the same type, the normal match wins and
            // IsReverseMatch stays false.
            if (Output == ConnectionBaseJsonLinkMatchResults.None
                && Link1Type.Contains(Link2.Type) && Link2Type.Contains(Link1.Type))
            {
                // Here && binds tighter than ||, so each flag is paired with its own blank test on
                // InverseConnection_Id. With neither flag set, a swapped match is never accepted
                // and the result stays None. With both flags set, a swapped match is accepted
                // whether the inverse is blank or not.
                if (Flags.HasFlag(ConnectionBaseJsonLinkMatchResultFlags.AllowReverseCheckIfInverseIsBlank)
                    && Connection.InverseConnection_Id.IsBlank()
                    ||
                    Flags.HasFlag(ConnectionBaseJsonLinkMatchResultFlags.AllowReverseCheckIfInverseIsValid)
                    && Connection.InverseConnection_Id.IsNotBlank())
                {
                    // The links are swapped back so that the result's Link1 is always the one
                    // whose Type is in Link1Type. Callers can then read both kinds of success the
                    // same way and check IsReverseMatch only if the order matters.
                    Output = ConnectionBaseJsonLinkMatchResults.ReverseMatch with { Link1 = Link2, Link2 = Link1 };
                }
            }

            // On failure this is the shared None instance, so callers must copy it rather than
            // change it.
            return Output;
        }
    }
}
