/*
 * Represents one lexicon entry for time zones and adds no fields to LexiconBase. Parser fills the
 * inherited Id, LexiconId, ForItemId and Subject. ListAsync pairs Parser with this type's command
 * text through __CustomParser.ListAsync. Display, printing, hashing, equality and copying all
 * defer to the base, while EqualityContract keeps the type distinct.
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
    
    
    internal record TimeZoneEntryLexicon : LexiconBase
    {
        /// <summary>
        /// Keeps this type apart, in equality, from other LexiconBase records that hold the same
        /// inherited values.
        /// </summary>
        protected override System.Type EqualityContract
        {
            get
            {
                return typeof(TimeZoneEntryLexicon);
            }
        }
        
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return base.GetDebuggerDisplayBuilder(Builder);
        }
        
        /// <summary>
        /// Uses the same Id, LexiconId and Subject keys as the other two lexicon parsers. Only the
        /// ForItemId key and the command text are specific to time zones.
        /// </summary>
        private static TimeZoneEntryLexicon Parser(DataReaderParserContext Context)
        {
            return new TimeZoneEntryLexicon {
                    Id = Context.Id(__ListModelBatchRequestContext.PostalAddress2),
                    LexiconId = Context.LexiconId(__DbDataReaderExtensions.PostalAddressLabelLexicon),
                    ForItemId = Context.TryParseLong(__ListModelBatchRequestContext.TimeZoneEntryLexicon3),
                    Subject = Context.Label(__DbDataReaderExtensions.PostalAddressLabelLexicon1),
                };
        }
        
        /// <summary>
        /// Returns the sequence __CustomParser.ListAsync builds from Parser and this type's command
        /// text, passing the token along.
        /// </summary>
        public static IAsyncEnumerable<TimeZoneEntryLexicon> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, global::System.Threading.CancellationToken Token = default)
        {
            string CommandText = __ListModelBatchRequestContext.TimeZoneEntryLexicon4;
            return __CustomParser.ListAsync<TimeZoneEntryLexicon>(ConnectionString, ConnectionType, Parser, CommandText, Token);
        }
        
        /// <summary>
        /// The space before the closing brace depends only on whether the base PrintMembers wrote
        /// anything.
        /// </summary>
        public override string ToString()
        {
            StringBuilder stringBuilder = default(StringBuilder);
            stringBuilder = new StringBuilder();
            stringBuilder.Append(Application.TimeZoneEntryLexiconName);
            stringBuilder.Append(ApplicationData.StringBuilderPrintMembers);
            if (this.PrintMembers(stringBuilder))
            {
                stringBuilder.Append(' ');
            }
            stringBuilder.Append('}');
            return stringBuilder.ToString();
        }
        
        protected override bool PrintMembers(StringBuilder builder)
        {
            return base.PrintMembers(builder);
        }
        
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        
        /// <summary>
        /// After the reference check, the result is base.Equals alone, because this type has no
        /// fields of its own.
        /// </summary>
        public virtual bool Equals(TimeZoneEntryLexicon other)
        {
            bool flag = default(bool);
            if (((object)this == (object)other))
            {
                return true;
            }
            else
            {
                flag = base.Equals(other);
                if ((flag == true))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        
        /// <summary>
        /// All state lives in the base, so this constructor only forwards the original to the base
        /// copy.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SetsRequiredMembersAttribute()]
        protected TimeZoneEntryLexicon(TimeZoneEntryLexicon original) : 
                base(original)
        {
        }
        
        public TimeZoneEntryLexicon()
        {
        }
    }
}
