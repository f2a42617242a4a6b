/*
 * Reads the [dbo].[Client] table into immutable Client records through LegacyParser.ListAsync,
 * with Parser turning each row into one record by column ordinal. The SELECT list and Parser must
 * stay in step: each ordinal used in Parser matches the numbered comment of a column in the query.
 * The NotActive column is inverted into IsActive, which also drives the debugger status. The query
 * has no filter, so the Deleted flag is kept in IsDeleted and is not used to drop rows. The
 * hand-written ToString, PrintMembers, GetHashCode and Equals each cover the same eleven members.
 */
using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Jalravel.Legacy
{
    internal record Client : LegacyRecord<long>, IEquatable<Client>
    {
        public required string      Reference               { get;init; }
        public required string      ClientName              { get;init; }
        public required string      DisplayName             { get;init; }
        public required long?       EntityGroupId           { get;init; }
        public required long?       IntroducerUserId        { get;init; }
        public required long?       BillingEntityGroupId    { get;init; }
        public required string      Referral                { get;init; }
        public required bool        IsActive                { get;init; }
        public required bool        IsDeleted               { get;init; }
        public required DateTimeOffset?     Created_At      { get;init; }
        public required DateTimeOffset?     Updated_At       { get;init; }

        /// <summary>
        /// The enabled status shown in the debugger comes from IsActive, so it reflects the
        /// inverted NotActive column and not the raw column value.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return base.GetDebuggerDisplayBuilder(Builder)
                .Data.Add(ClientName)
                .Status.IsEnabled(IsActive);
        }

        protected override Type EqualityContract => typeof(Client);

        /// <summary>
        /// Builds one record from the current row. Ordinals 1 to 11 follow the column order of the
        /// query in ListAsync, so inserting a column into the SELECT shifts every later ordinal
        /// here. The three group and user ids pass through ZeroOrLessIsNull. The DateTime1 and
        /// DateTime2 columns are read through Created_DateTime and Modified_DateTime.
        /// </summary>
        static Client Parser(DataReaderParserContext Context)
        {
            // IsActive is the negation of the NotActive column at ordinal 8: a row whose NotActive
            // parses as true becomes IsActive false. IsDeleted copies the Deleted column at
            // ordinal 9 unchanged.
            return new Client
            {
                Id = Context.Id(),
                Reference = Context.TryParseString(1, true),
                ClientName = Context.TryParseString(2, true),
                DisplayName = Context.TryParseString(3, true),
                EntityGroupId = Context.TryParseLong(4).ZeroOrLessIsNull(),
                IntroducerUserId = Context.TryParseLong(5).ZeroOrLessIsNull(),
                BillingEntityGroupId = Context.TryParseLong(6).ZeroOrLessIsNull(),
                Referral = Context.TryParseString(7, true),
                IsActive = !Context.TryParseBool(8),
                IsDeleted = Context.TryParseBool(9),
                Created_At = Context.Created_DateTime(10),
                Updated_At = Context.Modified_DateTime(11),
            };
        }

        /// <summary>
        /// Hands the query and Parser to LegacyParser.ListAsync together with the caller's
        /// connection string, connection type and token. Unlike the ContactContext query, this one
        /// reads the whole table with no WHERE clause, so deleted rows are returned and callers can
        /// only tell them apart by IsDeleted.
        /// </summary>
        public static IAsyncEnumerable<Client> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        {
            const string _query = """
                SELECT
                     [Id]         --0
                    ,[Reference]  --1
                    ,[Client]     --2
                    ,[DtClient]   --3
                    ,[GroupId]    --4
                    ,[UserId]     --5
                    ,[BusGroupId] --6
                    ,[Referral]   --7
                    ,[NotActive]  --8
                    ,[Deleted]    --9
                    ,[DateTime1]  --10
                    ,[DateTime2]  --11
                FROM [dbo].[Client]
                """;
            return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, _query, Token);
        }

        public override string ToString()
        {
            StringBuilder _builder = new StringBuilder();

            _builder.Append("Client");
            _builder.Append(" { ");
            if (PrintMembers(_builder))
                _builder.Append(' ');
            _builder.Append('}');

            return _builder.ToString();
        }

        /// <summary>
        /// Writes the members in declaration order after whatever the base writes, separated by ",
        /// ", and always returns true. Null ids and dates print as an empty value, for example
        /// "Created_At = , ".
        /// </summary>
        protected override bool PrintMembers(StringBuilder builder)
        {
            if (base.PrintMembers(builder))
                builder.Append(", ");

            builder.Append("Reference");
            builder.Append(" = ");
            builder.Append(this.Reference);
            builder.Append(", ");

            builder.Append("ClientName");
            builder.Append(" = ");
            builder.Append(this.ClientName);
            builder.Append(", ");

            builder.Append("DisplayName");
            builder.Append(" = ");
            builder.Append(this.DisplayName);
            builder.Append(", ");

            builder.Append("EntityGroupId");
            builder.Append(" = ");
            builder.Append(this.EntityGroupId.ToString());
            builder.Append(", ");

            builder.Append("IntroducerUserId");
            builder.Append(" = ");
            builder.Append(this.IntroducerUserId.ToString());
            builder.Append(", ");

            builder.Append("BillingEntityGroupId");
            builder.Append(" = ");
            builder.Append(this.BillingEntityGroupId.ToString());
            builder.Append(", ");

            builder.Append("Referral");
            builder.Append(" = ");
            builder.Append(this.Referral);
            builder.Append(", ");

            builder.Append("IsActive");
            builder.Append(" = ");
            builder.Append(this.IsActive.ToString());
            builder.Append(", ");

            builder.Append("IsDeleted");
            builder.Append(" = ");
            builder.Append(this.IsDeleted.ToString());
            builder.Append(", ");

            builder.Append("Created_At");
            builder.Append(" = ");
            builder.Append(this.Created_At.ToString());
            builder.Append(", ");

            builder.Append("Updated_At");
            builder.Append(" = ");
            builder.Append(this.Updated_At.ToString());

            return true;
        }

        /// <summary>
        /// Starts from the base hash and folds in each member, in the same order Equals compares
        /// them, multiplying by the constant factor at each step. This keeps equal records
        /// producing equal hashes, so a member added to Equals must be added here too.
        /// </summary>
        public override int GetHashCode()
        {
            const int _factor = -1521134295;
            int _hash = base.GetHashCode();
            _hash = _hash * _factor + EqualityComparer<string>.Default.GetHashCode(this.Reference);
            _hash = _hash * _factor + EqualityComparer<string>.Default.GetHashCode(this.ClientName);
            _hash = _hash * _factor + EqualityComparer<string>.Default.GetHashCode(this.DisplayName);
            _hash = _hash * _factor + EqualityComparer<long?>.Default.GetHashCode(this.EntityGroupId);
            _hash = _hash * _factor + EqualityComparer<long?>.Default.GetHashCode(this.IntroducerUserId);
            _hash = _hash * _factor + EqualityComparer<long?>.Default.GetHashCode(this.BillingEntityGroupId);
            _hash = _hash * _factor + EqualityComparer<string>.Default.GetHashCode(this.Referral);
            _hash = _hash * _factor + EqualityComparer<bool>.Default.GetHashCode(this.IsActive);
            _hash = _hash * _factor + EqualityComparer<bool>.Default.GetHashCode(this.IsDeleted);
            _hash = _hash * _factor + EqualityComparer<DateTimeOffset?>.Default.GetHashCode(this.Created_At);
            _hash = _hash * _factor + EqualityComparer<DateTimeOffset?>.Default.GetHashCode(this.Updated_At);

            return _hash;
        }

        /// <summary>
        /// Compares the base part first and then each member with its default comparer. Strings go
        /// through EqualityComparer&lt;string&gt;.Default, which compares them ordinally, so
        /// Reference or ClientName values that differ only in case make two records unequal.
        /// </summary>
        public virtual bool Equals(Client? other)
        {
            return ReferenceEquals(this, other)
                || (base.Equals(other)
                 && EqualityComparer<string>.Default.Equals(this.Reference, other.Reference)
                 && EqualityComparer<string>.Default.Equals(this.ClientName, other.ClientName)
                 && EqualityComparer<string>.Default.Equals(this.DisplayName, other.DisplayName)
                 && EqualityComparer<long?>.Default.Equals(this.EntityGroupId, other.EntityGroupId)
                 && EqualityComparer<long?>.Default.Equals(this.IntroducerUserId, other.IntroducerUserId)
                 && EqualityComparer<long?>.Default.Equals(this.BillingEntityGroupId, other.BillingEntityGroupId)
                 && EqualityComparer<string>.Default.Equals(this.Referral, other.Referral)
                 && EqualityComparer<bool>.Default.Equals(this.IsActive, other.IsActive)
                 && EqualityComparer<bool>.Default.Equals(this.IsDeleted, other.IsDeleted)
                 && EqualityComparer<DateTimeOffset?>.Default.Equals(this.Created_At, other.Created_At)
                 && EqualityComparer<DateTimeOffset?>.Default.Equals(this.Updated_At, other.Updated_At));
        }
    }
}
