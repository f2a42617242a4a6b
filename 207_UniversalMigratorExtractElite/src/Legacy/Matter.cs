/*
 * Defines an immutable matter record and the code that loads, prints, hashes and compares it.
 * ListAsync takes the query text from CT.non(), pairs it with the private Parser, and hands both
 * to LegacyParser.ListAsync, which produces the records. Parser reads every field through
 * DataReaderParserContext. It folds three description parts and six address parts into
 * ImmutableArray values. ToString, PrintMembers, GetHashCode and Equals each handle the base
 * record first. They then handle all nineteen properties declared here, in declaration order.
 */
using System.Collections.Immutable;
using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using Mold.GeneratedResources;
using CT = Mold.GeneratedResources.Resources;

namespace UniversalMigrator.Extract.Elite.Legacy
{
    /// <summary>
    /// Keyed by a string Id inherited from LegacyRecord&lt;string&gt;. Every property is required
    /// and init-only, so an instance must be fully populated in one object initializer, as Parser
    /// does.
    /// </summary>
    internal record Matter : LegacyRecord<string>
    {
        public required string ClientContactId { get; init; }

        public required long RateClassId { get; init; }

        public required string DepartmentId { get; init; }

        public required string PracticeAreaId { get; init; }

        public required string OfficeId { get; init; }

        /// <summary>
        /// Not read directly: Parser passes one parsed string through MatterStatuses.Parse before
        /// the initializer runs.
        /// </summary>
        public required MatterStatus Status { get; init; }

        public required string DisplayNumber { get; init; }

        /// <summary>
        /// The matter dates are nullable. In PrintMembers a null date prints as an empty string,
        /// because Nullable&lt;DateTime&gt;.ToString returns empty text when there is no value.
        /// </summary>
        public required DateTime? DateOpened { get; init; }

        public required DateTime? DatePended { get; init; }

        public required DateTime? DateClosed { get; init; }

        public required string BillingUserId { get; init; }

        public required string SupervisingUserId { get; init; }

        public required string OriginatingUserId { get; init; }

        /// <summary>
        /// Description holds at most three parts and Address at most six. Parser keeps only what
        /// WhereIsNotBlank lets through, so either array can be shorter or empty.
        /// </summary>
        public required ImmutableArray<string> Description { get; init; }

        public required ImmutableArray<string> Address { get; init; }

        /// <summary>
        /// Parser reads each audit timestamp by passing two resource keys to a single
        /// TryParseDateTime call, then runs the result through OldIsNull.
        /// </summary>
        public required DateTime? Created_At { get; init; }

        public required DateTime? Updated_At { get; init; }

        public required string Created_By { get; init; }

        public required string Updated_By { get; init; }

        /// <summary>
        /// Reports Matter as the exact runtime type that record equality checks compare against.
        /// </summary>
        protected override Type EqualityContract
        {
            get { return typeof(Matter); }
        }

        /// <summary>
        /// Adds nothing of its own, so the debugger display is exactly what the base builder
        /// produces.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return base.GetDebuggerDisplayBuilder(Builder);
        }

        /// <summary>
        /// Maps one parser context to a Matter. String fields come from TryParseString, RateClassId
        /// from TryParseLong, and each date from TryParseDateTime followed by OldIsNull.
        /// </summary>
        private static Matter Parser(DataReaderParserContext Context)
        {
            // Status is computed into a local first and then assigned inside the initializer.
            var status = MatterStatuses.Parse(Context.TryParseString(CT.nnm()));

            // Array example: if the three description reads return "A", a blank, and "C", and
            // WhereIsNotBlank drops the blank, Description becomes a two-element array holding "A"
            // then "C". Address follows the same pattern over six reads.
            return new()
            {
                Id = Context.TryParseString(CT.aamfShowOriginal()),
                ClientContactId = Context.TryParseString(CT.nno()),
                BillingUserId = Context.TryParseString(CT.nnp()),
                OriginatingUserId = Context.TryParseString(CT.nnq()),
                SupervisingUserId = Context.TryParseString(CT.nnr()),
                RateClassId = Context.TryParseLong(CT.nns()),
                DepartmentId = Context.TryParseString(CT.nnt()),
                PracticeAreaId = Context.TryParseString(CT.nnu()),
                OfficeId = Context.TryParseString(CT.nnv()),
                Status = status,
                DisplayNumber = Context.TryParseString(CT.aamfShowOriginal()),
                Description = new[]
                {
                    Context.TryParseString(CT.nnw()),
                    Context.TryParseString(CT.nnx()),
                    Context.TryParseString(CT.nny()),
                }.WhereIsNotBlank().ToImmutableArray(),
                Address =
                            new[]
                            {
                                Context.TryParseString(CT.nnz()),
                                Context.TryParseString(CT.noa()),
                                Context.TryParseString(CT.nob()),
                                Context.TryParseString(CT.noc()),
                                Context.TryParseString(CT.nod()),
                                Context.TryParseString(CT.noe())
                            }.WhereIsNotBlank().ToImmutableArray(),
                DateOpened = Context.TryParseDateTime(CT.nof()).OldIsNull(),
                DateClosed = Context.TryParseDateTime(CT.nog()).OldIsNull(),
                DatePended = Context.TryParseDateTime(CT.nof()).OldIsNull(),
                Created_At = Context.TryParseDateTime(CT.noh(), CT.noi()).OldIsNull(),
                Updated_At = Context.TryParseDateTime(CT.noj(), CT.nok()).OldIsNull(),
                Created_By = Context.TryParseString(CT.nol(), true),
                Updated_By = Context.TryParseString(CT.nom(), true),
            };
        }

        /// <summary>
        /// Does not run anything itself. It returns whatever sequence LegacyParser.ListAsync builds
        /// from the connection details, Parser and CT.non(). An omitted token is
        /// CancellationToken.None and is forwarded unchanged.
        /// </summary>
        public static IAsyncEnumerable<Matter> ListAsync(string ConnectionString,
                                                         DatabaseConnectionType ConnectionType,
                                                         CancellationToken Token = default)
        {
            var SQLCommand = CT.non();

            var Result = LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQLCommand, Token);

            return Result;
        }

        /// <summary>
        /// Output is CT.noo(), CT.w(), the member text, CT.v() and CT.x(), in that order.
        /// </summary>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append(CT.noo());
            sb.Append(CT.w());
            // PrintMembers below always returns true, so the CT.v() piece is always appended.
            if (PrintMembers(sb))
            {
                sb.Append(CT.v());
            }

            sb.Append(CT.x());
            return sb.ToString();
        }

        /// <summary>
        /// Writes the base members first. CT.y() is inserted only when the base reports it wrote
        /// something. Each property of this record then follows its own resource label.
        /// </summary>
        protected override bool PrintMembers(StringBuilder builder)
        {
            if (base.PrintMembers(builder))
            {
                builder.Append(CT.y());
            }

            builder.Append(CT.nop());
            builder.Append(ClientContactId);
            builder.Append(CT.noq());
            builder.Append(RateClassId.ToString());
            builder.Append(CT.nor());
            builder.Append(DepartmentId);
            builder.Append(CT.nos());
            builder.Append(PracticeAreaId);
            builder.Append(CT.nou());
            builder.Append(OfficeId);
            builder.Append(CT.nov());
            builder.Append(Status.ToString());
            builder.Append(CT.xd());
            builder.Append(DisplayNumber);
            builder.Append(CT.now());
            builder.Append(DateOpened.ToString());
            builder.Append(CT.nox());
            builder.Append(DatePended.ToString());
            builder.Append(CT.noy());
            builder.Append(DateClosed.ToString());
            builder.Append(CT.noz());
            builder.Append(BillingUserId);
            builder.Append(CT.npa());
            builder.Append(SupervisingUserId);
            builder.Append(CT.npb());
            builder.Append(OriginatingUserId);
            builder.Append(CT.npc());
            // Both arrays are appended through ImmutableArray's ToString rather than element by
            // element.
            builder.Append(Description.ToString());
            builder.Append(CT.npd());
            builder.Append(Address.ToString());
            builder.Append(CT.npe());
            builder.Append(Created_At.ToString());
            builder.Append(CT.npf());
            builder.Append(Updated_At.ToString());
            builder.Append(CT.npg());
            builder.Append(Created_By);
            builder.Append(CT.npi());
            builder.Append(Updated_By);
            return true;
        }

        /// <summary>
        /// Folds all nineteen properties into the base hash in declaration order, the same
        /// properties Equals compares, so equal records hash alike. Unchecked lets the
        /// multiplication wrap on overflow instead of throwing in a checked build.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                // Worked step: from base hash h, the next value is h * -1521134295 +
                // hash(ClientContactId). That result is multiplied by the same constant again
                // before hash(RateClassId) is added.
                var hashCode = base.GetHashCode();
                hashCode = (hashCode * -1521134295) + EqualityComparer<string>.Default.GetHashCode(ClientContactId);
                hashCode = (hashCode * -1521134295) + EqualityComparer<long>.Default.GetHashCode(RateClassId);
                hashCode = (hashCode * -1521134295) + EqualityComparer<string>.Default.GetHashCode(DepartmentId);
                hashCode = (hashCode * -1521134295) + EqualityComparer<string>.Default.GetHashCode(PracticeAreaId);
                hashCode = (hashCode * -1521134295) + EqualityComparer<string>.Default.GetHashCode(OfficeId);
                hashCode = (hashCode * -1521134295) + EqualityComparer<MatterStatus>.Default.GetHashCode(Status);
                hashCode = (hashCode * -1521134295) + EqualityComparer<string>.Default.GetHashCode(DisplayNumber);
                hashCode = (hashCode * -1521134295) + EqualityComparer<DateTime?>.Default.GetHashCode(DateOpened);
                hashCode = (hashCode * -1521134295) + EqualityComparer<DateTime?>.Default.GetHashCode(DatePended);
                hashCode = (hashCode * -1521134295) + EqualityComparer<DateTime?>.Default.GetHashCode(DateClosed);
                hashCode = (hashCode * -1521134295) + EqualityComparer<string>.Default.GetHashCode(BillingUserId);
                hashCode = (hashCode * -1521134295) + EqualityComparer<string>.Default.GetHashCode(SupervisingUserId);
                hashCode = (hashCode * -1521134295) + EqualityComparer<string>.Default.GetHashCode(OriginatingUserId);
                hashCode = (hashCode * -1521134295) + EqualityComparer<ImmutableArray<string>>.Default.GetHashCode(Description);
                hashCode = (hashCode * -1521134295) + EqualityComparer<ImmutableArray<string>>.Default.GetHashCode(Address);
                hashCode = (hashCode * -1521134295) + EqualityComparer<DateTime?>.Default.GetHashCode(Created_At);
                hashCode = (hashCode * -1521134295) + EqualityComparer<DateTime?>.Default.GetHashCode(Updated_At);
                hashCode = (hashCode * -1521134295) + EqualityComparer<string>.Default.GetHashCode(Created_By);
                hashCode = (hashCode * -1521134295) + EqualityComparer<string>.Default.GetHashCode(Updated_By);
                return hashCode;
            }
        }

        /// <summary>
        /// Returns true at once for the same reference. Otherwise base.Equals must pass first;
        /// because &amp;&amp; short-circuits, the property comparisons run only after it succeeds
        /// and stop at the first mismatch. Two null strings count as equal under
        /// EqualityComparer&lt;string&gt;.Default.
        /// </summary>
        public virtual bool Equals(Matter? other)
        {
            return (object)this == other || (base.Equals((LegacyRecord<string>?)other) &&
                                     EqualityComparer<string>.Default.Equals(ClientContactId,
                                                                             other.ClientContactId) &&
                                     EqualityComparer<long>.Default.Equals(RateClassId, other.RateClassId) &&
                                     EqualityComparer<string>.Default.Equals(DepartmentId, other.DepartmentId) &&
                                     EqualityComparer<string>.Default.Equals(PracticeAreaId, other.PracticeAreaId) &&
                                     EqualityComparer<string>.Default.Equals(OfficeId, other.OfficeId) &&
                                     EqualityComparer<MatterStatus>.Default.Equals(Status, other.Status) &&
                                     EqualityComparer<string>.Default.Equals(DisplayNumber, other.DisplayNumber) &&
                                     EqualityComparer<DateTime?>.Default.Equals(DateOpened, other.DateOpened) &&
                                     EqualityComparer<DateTime?>.Default.Equals(DatePended, other.DatePended) &&
                                     EqualityComparer<DateTime?>.Default.Equals(DateClosed, other.DateClosed) &&
                                     EqualityComparer<string>.Default.Equals(BillingUserId, other.BillingUserId) &&
                                     EqualityComparer<string>.Default.Equals(SupervisingUserId,
                                                                             other.SupervisingUserId) &&
                                     EqualityComparer<string>.Default.Equals(OriginatingUserId,
                                                                             other.OriginatingUserId) &&
                                     EqualityComparer<ImmutableArray<string>>.Default.Equals(Description,
                                     other.Description) &&
                                     EqualityComparer<ImmutableArray<string>>.Default.Equals(Address, other.Address) &&
                                     EqualityComparer<DateTime?>.Default.Equals(Created_At, other.Created_At) &&
                                     EqualityComparer<DateTime?>.Default.Equals(Updated_At, other.Updated_At) &&
                                     EqualityComparer<string>.Default.Equals(Created_By, other.Created_By) &&
                                     EqualityComparer<string>.Default.Equals(Updated_By, other.Updated_By));
        }
    }
}
