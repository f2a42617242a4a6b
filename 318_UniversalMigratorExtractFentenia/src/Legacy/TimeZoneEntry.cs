/*
 * Holds one time zone entry from the legacy database: an id and a TimeSpan offset. Parser reads
 * the offset with TryParseTimeSpan in the TimeSpanFormat.ForceCultureAsPercentage mode. ListAsync
 * pairs Parser with this type's command text through __CustomParser.ListAsync. Equality, hashing,
 * debugger display, printing and copying extend the base record with the single offset field.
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
    
    
    internal record TimeZoneEntry : UniversalMigrator.Storage.Legacy.LegacyRecord<long>
    {
        /// <summary>
        /// TimeSpan is a value type, so Equals and the copy constructor work on the offset value
        /// itself.
        /// </summary>
        private readonly System.TimeSpan offset;
        
        protected override System.Type EqualityContract
        {
            get
            {
                return typeof(TimeZoneEntry);
            }
        }
        
        public required System.TimeSpan Offset
        {
            get
            {
                return offset;
            }
            init
            {
                offset = value;
            }
        }
        
        /// <summary>
        /// Adds Offset as the only extra data item in the debugger display.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return base.GetDebuggerDisplayBuilder(Builder).Data.Add(this.Offset);
        }
        
        /// <summary>
        /// Id uses the key shared with the other parsers in these files. The offset's parse mode is
        /// passed explicitly instead of being left to a default.
        /// </summary>
        private static TimeZoneEntry Parser(DataReaderParserContext Context)
        {
            return new TimeZoneEntry {
                    Id = Context.Id(__ListModelBatchRequestContext.PostalAddress2),
                    Offset = Context.TryParseTimeSpan(Application.TimeZoneEntry_Case_End_Duration3, TimeSpanFormat.ForceCultureAsPercentage),
                };
        }
        
        /// <summary>
        /// Hands Parser and this type's command text to __CustomParser.ListAsync and returns its
        /// sequence, passing the token through.
        /// </summary>
        public static IAsyncEnumerable<TimeZoneEntry> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, global::System.Threading.CancellationToken Token = default)
        {
            string CommandText = __ListModelBatchRequestContext.TimeZoneEntry_Case;
            return __CustomParser.ListAsync<TimeZoneEntry>(ConnectionString, ConnectionType, Parser, CommandText, Token);
        }
        
        public override string ToString()
        {
            StringBuilder stringBuilder = default(StringBuilder);
            stringBuilder = new StringBuilder();
            stringBuilder.Append(Application.TimeZoneEntryName);
            stringBuilder.Append(ApplicationData.StringBuilderPrintMembers);
            if (this.PrintMembers(stringBuilder))
            {
                stringBuilder.Append(' ');
            }
            stringBuilder.Append('}');
            return stringBuilder.ToString();
        }
        
        /// <summary>
        /// TimeSpan.ToString writes the constant format, for example 05:30:00 for five and a half
        /// hours or -03:00:00 for minus three hours.
        /// </summary>
        protected override bool PrintMembers(StringBuilder builder)
        {
            bool flag = default(bool);
            flag = base.PrintMembers(builder);
            if (flag)
            {
                builder.Append(__PrintMembersData.Span3);
            }
            builder.Append(__PrintMembersSpan1.StringBuilder164);
            builder.Append(this.Offset.ToString());
            return true;
        }
        
        /// <summary>
        /// With a base hash of 1 and TimeSpan.Zero, whose hash is 0, the result is 1 * -1521134295
        /// + 0 = -1521134295.
        /// </summary>
        public override int GetHashCode()
        {
            return ((base.GetHashCode() * -1521134295) + global::System.Collections.Generic.EqualityComparer<System.TimeSpan>.Default.GetHashCode(this.offset));
        }
        
        /// <summary>
        /// Returns true at once for the same reference. Otherwise base equality must hold, and then
        /// the offsets must be equal down to the tick.
        /// </summary>
        public virtual bool Equals(TimeZoneEntry other)
        {
            bool flag = default(bool);
            if (((object)this == (object)other))
            {
                return true;
            }
            else
            {
                flag = base.Equals(other);
                if ((flag && global::System.Collections.Generic.EqualityComparer<System.TimeSpan>.Default.Equals(this.offset, other.offset)))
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
        /// Copy constructor for with expressions. It copies the offset after the base copy, and the
        /// attribute marks every required member as set.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SetsRequiredMembersAttribute()]
        protected TimeZoneEntry(TimeZoneEntry original) : 
                base(original)
        {
            this.offset = original.offset;
        }
        
        public TimeZoneEntry()
        {
        }
    }
}
