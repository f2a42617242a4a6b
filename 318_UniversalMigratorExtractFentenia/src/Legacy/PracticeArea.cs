/*
 * Holds one practice area entry from the legacy database: a position, a separator flag and two
 * nullable timestamps. ListAsync passes the static Parser and a stored command text to
 * __CustomParser.ListAsync. Parser reads each value except Id through a dedicated
 * DataReaderParserContext method. The remaining members extend the base record's equality,
 * hashing, printing and copying with these four fields, each calling the base version first.
 */
namespace UniversalMigrator.Extract.Fentenia.Legacy
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Threading;
    using System.Data.Common;
    using UniversalMigrator.Extract.Fentenia.Properties;
    using UniversalMigrator.Storage;
    using global::System.ComponentModel;
    
    
    internal record PracticeArea : UniversalMigrator.Storage.Legacy.LegacyRecord<long>
    {
        /// <summary>
        /// The backing fields are set once through the init accessors and read directly by Equals,
        /// GetHashCode and the copy constructor.
        /// </summary>
        private readonly long position;
        
        private readonly bool isSeparator;
        
        /// <summary>
        /// Nullable, so a record can hold no value at all for either timestamp.
        /// </summary>
        private readonly System.Nullable<System.DateTime> createdAtUtc;
        
        private readonly System.Nullable<System.DateTime> updatedAtUtc;
        
        protected override System.Type EqualityContract
        {
            get
            {
                return typeof(PracticeArea);
            }
        }
        
        /// <summary>
        /// Required and init-only: Parser sets it in the initializer and it cannot change
        /// afterwards.
        /// </summary>
        public required long Position
        {
            get
            {
                return this.position;
            }
            init
            {
                this.position = value;
            }
        }
        
        public required bool IsSeparator
        {
            get
            {
                return this.isSeparator;
            }
            init
            {
                this.isSeparator = value;
            }
        }
        
        public required System.Nullable<System.DateTime> Created_At_Utc
        {
            get
            {
                return this.createdAtUtc;
            }
            init
            {
                this.createdAtUtc = value;
            }
        }
        
        public required System.Nullable<System.DateTime> Updated_At_Utc
        {
            get
            {
                return this.updatedAtUtc;
            }
            init
            {
                this.updatedAtUtc = value;
            }
        }
        
        /// <summary>
        /// Adds nothing to the base debugger display, so none of the four fields declared here
        /// appear there.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return base.GetDebuggerDisplayBuilder(Builder);
        }
        
        /// <summary>
        /// Every field except Id goes through a method named for that field instead of a generic
        /// TryParse call. Id uses the key shared with most other parsers in these files.
        /// </summary>
        private static PracticeArea Parser(DataReaderParserContext Context)
        {
            return new PracticeArea {
                    Id = Context.Id(__ListModelBatchRequestContext.PostalAddress2),
                    Position = Context.Position(__QueryDataContext.PracticeArea),
                    IsSeparator = Context.IsSeparator(Application.IsSeparator33),
                    Created_At_Utc = Context.Created_At_Utc(__ListModelBatchRequestContext.PracticeArea3),
                    Updated_At_Utc = Context.Updated_At_Utc(__ListModelBatchRequestContext.PracticeArea4),
                };
        }
        
        /// <summary>
        /// Pairs Parser with this type's command text and returns the sequence from
        /// __CustomParser.ListAsync, passing the token through.
        /// </summary>
        public static IAsyncEnumerable<PracticeArea> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, global::System.Threading.CancellationToken Token = default)
        {
            string CommandText = __ListModelBatchRequestContext.PracticeArea5;
            return __CustomParser.ListAsync<PracticeArea>(ConnectionString, ConnectionType, Parser, CommandText, Token);
        }
        
        /// <summary>
        /// PrintMembers here always returns true, so the output always has a space before the
        /// closing brace.
        /// </summary>
        public override string ToString()
        {
            StringBuilder stringBuilder = default(StringBuilder);
            stringBuilder = new StringBuilder();
            stringBuilder.Append(Application.PracticeAreaName);
            stringBuilder.Append(ApplicationData.StringBuilderPrintMembers);
            if (this.PrintMembers(stringBuilder))
            {
                stringBuilder.Append(' ');
            }
            stringBuilder.Append('}');
            return stringBuilder.ToString();
        }
        
        /// <summary>
        /// Writes a separator only when the base wrote members, then a label and a value for each
        /// field. Nullable.ToString returns an empty string when there is no value, so a missing
        /// timestamp prints as a label with nothing after it.
        /// </summary>
        protected override bool PrintMembers(StringBuilder builder)
        {
            bool flag = default(bool);
            flag = base.PrintMembers(builder);
            if (flag)
            {
                builder.Append(__PrintMembersData.Span3);
            }
            builder.Append(__PrintMembersSpan0.StringBuilder634);
            builder.Append(this.Position.ToString());
            builder.Append(Application.IsSeparator24);
            builder.Append(this.IsSeparator.ToString());
            builder.Append(Properties.Environment.String_14);
            builder.Append(this.Created_At_Utc.ToString());
            builder.Append(Properties.Environment.String_15);
            builder.Append(this.Updated_At_Utc.ToString());
            return true;
        }
        
        /// <summary>
        /// Multiplies the running hash by -1521134295 before adding each of the four field hashes.
        /// With a base hash of 1 and a position of 3, the first step gives 1 * -1521134295 + 3 =
        /// -1521134292. The default comparer hashes a null timestamp as 0.
        /// </summary>
        public override int GetHashCode()
        {
            return ((((base.GetHashCode() * -1521134295 + global::System.Collections.Generic.EqualityComparer<long>.Default.GetHashCode(this.position)) * -1521134295 + global::System.Collections.Generic.EqualityComparer<bool>.Default.GetHashCode(this.isSeparator)) * -1521134295 + global::System.Collections.Generic.EqualityComparer<System.Nullable<System.DateTime>>.Default.GetHashCode(this.createdAtUtc)) * -1521134295 + global::System.Collections.Generic.EqualityComparer<System.Nullable<System.DateTime>>.Default.GetHashCode(this.updatedAtUtc));
        }
        
        /// <summary>
        /// Returns true at once for the same reference. Otherwise base equality and position must
        /// match before the separator flag and both timestamps are checked. Two null timestamps
        /// count as equal, while a null against a value does not.
        /// </summary>
        public virtual bool Equals(PracticeArea other)
        {
            bool flag = default(bool);
            if (((object)this == (object)other))
            {
                return true;
            }
            else
            {
                flag = base.Equals(other);
                if ((flag && global::System.Collections.Generic.EqualityComparer<long>.Default.Equals(this.position, other.position)))
                {
                    if ((global::System.Collections.Generic.EqualityComparer<bool>.Default.Equals(this.isSeparator, other.isSeparator) && (global::System.Collections.Generic.EqualityComparer<System.Nullable<System.DateTime>>.Default.Equals(this.createdAtUtc, other.createdAtUtc) && global::System.Collections.Generic.EqualityComparer<System.Nullable<System.DateTime>>.Default.Equals(this.updatedAtUtc, other.updatedAtUtc))) == true)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
        }
        
        /// <summary>
        /// Copy constructor for with expressions. After the base copy, the four fields are copied
        /// as is, and the attribute tells the compiler that all required members are set.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SetsRequiredMembersAttribute()]
        protected PracticeArea(PracticeArea original) : 
                base(original)
        {
            this.position = original.position;
            this.isSeparator = original.isSeparator;
            this.createdAtUtc = original.createdAtUtc;
            this.updatedAtUtc = original.updatedAtUtc;
        }
        
        /// <summary>
        /// Callers build instances through object initializers, which must set all four required
        /// properties declared here.
        /// </summary>
        public PracticeArea()
        {
        }
    }
}
