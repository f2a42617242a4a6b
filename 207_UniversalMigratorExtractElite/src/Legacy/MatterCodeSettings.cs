/*
 * Defines a matter's code settings record, gathering up to five numbered setting slots into a
 * dictionary of MatterCodeSetting keyed by slot number. ListAsync hands the query text from
 * CT.apr() and the private Parser to LegacyParser.ListAsync. Parser reads the identifiers, builds
 * the slot settings, then reads Type and the validity dates. The printing, hashing and equality
 * members cover the base record and then MatterId, Settings, Type, Valid_From and Valid_Till, in
 * that order.
 */
using System.Collections.Immutable;
using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using Mold.GeneratedResources;
using CT = Mold.GeneratedResources.Resources;

namespace UniversalMigrator.Extract.Elite.Legacy
{
    internal record MatterCodeSettings : LegacyRecord<long>
    {
        public required string MatterId { get; init; }

        /// <summary>
        /// Keys are slot numbers 1 to 5 and match each value's Id. Slots with a blank PicklistId
        /// are absent, so the dictionary can hold anywhere from zero to five entries.
        /// </summary>
        public required ImmutableDictionary<long, MatterCodeSetting> Settings { get; init; }

        public required string Type { get; init; }

        /// <summary>
        /// Both validity dates are plain DateTime values: Parser assigns TryParseDateTime's result
        /// directly, without OldIsNull.
        /// </summary>
        public required DateTime Valid_From { get; init; }

        public required DateTime Valid_Till { get; init; }

        protected override System.Type EqualityContract
        {
            get { return typeof(MatterCodeSettings); }
        }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return base.GetDebuggerDisplayBuilder(Builder);
        }

        /// <summary>
        /// Builds one MatterCodeSettings from a parser context. Id and MatterId are read before the
        /// slot loop; Type and both dates are read inside the initializer afterwards.
        /// </summary>
        private static MatterCodeSettings Parser(DataReaderParserContext Context)
        {
            var Id = Context.TryParseLong(CT.apj());
            var MatterId = Context.TryParseString(CT.aamfShowOriginal());
            var settings = new List<MatterCodeSetting>();

            // Each slot's keys are the number appended to a resource prefix. For slot 3,
            // PicklistId comes from CT.aci() followed by 3, and Required from CT.acj() followed by
            // 3 via TryParseBoolYN.
            for (var line = 1; line <= 5; line++)
            {
                var setting = new MatterCodeSetting
                              {
                                  Id = line,
                                  PicklistId = Context.TryParseString($"{CT.aci()}{line}"),
                                  Required   = Context.TryParseBoolYN($"{CT.acj()}{line}"),
                              };

                // Blank slots are dropped here. For example, if only slots 2 and 4 carry a
                // picklist, Settings ends up with keys 2 and 4.
                if (setting.PicklistId.IsNotBlank()) settings.Add(setting);
            }

            // Each kept setting's Id is its own slot number, so ToImmutableDictionary never
            // receives a duplicate key.
            return new()
                   {
                       Id = Id,
                       MatterId = MatterId,
                       Settings = settings.ToImmutableDictionary(x => x.Id),
                       Type = Context.TryParseString(CT.ack()),
                       Valid_From = Context.TryParseDateTime(CT.acl()),
                       Valid_Till = Context.TryParseDateTime(CT.acm())
                   };
        }

        /// <summary>
        /// Returns the sequence LegacyParser.ListAsync builds from the connection details, Parser
        /// and CT.apr(). The token is forwarded unchanged.
        /// </summary>
        public static IAsyncEnumerable<MatterCodeSettings> ListAsync(string ConnectionString,
                                                                     DatabaseConnectionType ConnectionType,
                                                                     CancellationToken Token = default)
        {
            var SQLCommand = CT.apr();

            var Result = LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQLCommand, Token);

            return Result;
        }

        public override string ToString()

        {
            var sb = new StringBuilder();
            sb.Append(CT.aps());
            sb.Append(CT.w());
            if (PrintMembers(sb))
            {
                sb.Append(CT.v());
            }

            sb.Append(CT.x());
            return sb.ToString();
        }

        protected override bool PrintMembers(StringBuilder builder)

        {
            if (base.PrintMembers(builder))
            {
                builder.Append(CT.y());
            }

            builder.Append(CT.zv());
            builder.Append(MatterId);
            builder.Append(CT.q());
            // Settings goes through StringBuilder.Append(object), so its text is the dictionary's
            // own ToString, not a per-entry listing.
            builder.Append(Settings);
            builder.Append(CT.r());
            builder.Append(Type);
            builder.Append(CT.s());
            builder.Append(Valid_From.ToString());
            builder.Append(CT.t());
            builder.Append(Valid_Till.ToString());
            return true;
        }

        /// <summary>
        /// Multiply-and-add hash over the base hash and the five properties; Settings contributes
        /// its default-comparer hash.
        /// </summary>
        public override int GetHashCode()

        {
            unchecked
            {
                var hashCode = base.GetHashCode();
                hashCode = (hashCode * -1521134295) + EqualityComparer<string>.Default.GetHashCode(MatterId);
                hashCode = (hashCode * -1521134295) + EqualityComparer<ImmutableDictionary<long, MatterCodeSetting>>
                           .Default
                           .GetHashCode(Settings);
                hashCode = (hashCode * -1521134295) + EqualityComparer<string>.Default.GetHashCode(Type);
                hashCode = (hashCode * -1521134295) + EqualityComparer<DateTime>.Default.GetHashCode(Valid_From);
                hashCode = (hashCode * -1521134295) + EqualityComparer<DateTime>.Default.GetHashCode(Valid_Till);
                return hashCode;
            }
        }

        /// <summary>
        /// Short-circuits on the same reference. Otherwise it needs base.Equals and then each of
        /// the five properties to match, in order, with &amp;&amp; stopping at the first mismatch.
        /// </summary>
        public virtual bool Equals(MatterCodeSettings? other)
        {
            return (object)this == other || (base.Equals((LegacyRecord<long>?)other) &&
                                     EqualityComparer<string>.Default.Equals(MatterId, other.MatterId) &&
                                     EqualityComparer<ImmutableDictionary<long, MatterCodeSetting>>.Default.Equals(
                                         Settings,
                                         other.Settings) && EqualityComparer<string>.Default.Equals(Type, other.Type) &&
                                     EqualityComparer<DateTime>.Default.Equals(Valid_From, other.Valid_From) &&
                                     EqualityComparer<DateTime>.Default.Equals(Valid_Till, other.Valid_Till));
        }
    }
}
