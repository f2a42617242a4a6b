/*
 * Holds one entry of the legacy table list: an id, a subject label and a flag derived from the id.
 * Parser reads the id with TryParseLong under its own key rather than with Context.Id, then sets
 * IsCustom from the id's sign, so the flag is never read from a column. ListAsync pairs Parser
 * with this type's command text via __CustomParser.ListAsync. The remaining members extend base
 * equality, hashing, printing and copying with the two fields.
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
    
    
    internal record Table : UniversalMigrator.Storage.Legacy.LegacyRecord<long>
    {
        private readonly string subject;
        
        /// <summary>
        /// Set in Parser from the sign of Id rather than from a column.
        /// </summary>
        private readonly bool isCustom;
        
        protected override System.Type EqualityContract
        {
            get
            {
                return typeof(Table);
            }
        }
        
        public required string Subject
        {
            get
            {
                return this.subject;
            }
            init
            {
                this.subject = value;
            }
        }
        
        public required bool IsCustom
        {
            get
            {
                return this.isCustom;
            }
            init
            {
                this.isCustom = value;
            }
        }
        
        /// <summary>
        /// Shows Subject as data and IsCustom as status in the debugger display, after the base
        /// entries.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return base.GetDebuggerDisplayBuilder(Builder).Data.Add(this.Subject).Status.Add(this.IsCustom);
        }
        
        /// <summary>
        /// Reads the id once into a local so that the same value feeds both Id and IsCustom. A
        /// negative id marks a custom table: -7 gives IsCustom true, while 0 or 58 give false.
        /// Subject uses the same label key as the lexicon parsers.
        /// </summary>
        private static Table Parser(DataReaderParserContext Context)
        {
            long _Id = default(long);
            _Id = Context.TryParseLong(__ListModelBatchRequestContext.InlineableSelectClone0);
            return new Table {
                    Id = _Id,
                    IsCustom = (_Id < 0),
                    Subject = Context.Label(__DbDataReaderExtensions.PostalAddressLabelLexicon1),
                };
        }
        
        /// <summary>
        /// Returns the __CustomParser.ListAsync sequence built from Parser and this type's command
        /// text, passing the token through.
        /// </summary>
        public static IAsyncEnumerable<Table> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, global::System.Threading.CancellationToken Token = default)
        {
            string CommandText = __ListModelBatchRequestContext.Subject41;
            return __CustomParser.ListAsync<Table>(ConnectionString, ConnectionType, Parser, CommandText, Token);
        }
        
        /// <summary>
        /// PrintMembers here always returns true, so a space always comes before the closing brace.
        /// </summary>
        public override string ToString()
        {
            StringBuilder stringBuilder = default(StringBuilder);
            stringBuilder = new StringBuilder();
            stringBuilder.Append(Application.TableName);
            stringBuilder.Append(ApplicationData.StringBuilderPrintMembers);
            if (this.PrintMembers(stringBuilder))
            {
                stringBuilder.Append(' ');
            }
            stringBuilder.Append('}');
            return stringBuilder.ToString();
        }
        
        /// <summary>
        /// Prints Subject and then IsCustom after an optional base separator. A null Subject
        /// appends nothing after its label.
        /// </summary>
        protected override bool PrintMembers(StringBuilder builder)
        {
            bool flag = default(bool);
            flag = base.PrintMembers(builder);
            if (flag)
            {
                builder.Append(__PrintMembersData.Span3);
            }
            builder.Append(__PrintMembersSpan0.StringBuilder3);
            builder.Append((object)this.Subject);
            builder.Append(Application.SubjectIsCustomFormatting);
            builder.Append(this.IsCustom.ToString());
            return true;
        }
        
        /// <summary>
        /// Multiplies the base hash by -1521134295 and adds the subject hash, then multiplies by
        /// -1521134295 again and adds the flag hash. With a base hash of 1 and a null subject
        /// hashing as 0, the first step gives -1521134295.
        /// </summary>
        public override int GetHashCode()
        {
            return (((base.GetHashCode() * -1521134295 + global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(this.subject)) * -1521134295) + global::System.Collections.Generic.EqualityComparer<bool>.Default.GetHashCode(this.isCustom));
        }
        
        /// <summary>
        /// Returns true at once for the same reference. Otherwise base equality and the subject
        /// must match before the IsCustom flag is compared. Two null subjects count as equal.
        /// </summary>
        public virtual bool Equals(Table other)
        {
            bool flag = default(bool);
            if (((object)this == (object)other))
            {
                return true;
            }
            else
            {
                flag = base.Equals(other);
                if ((flag && global::System.Collections.Generic.EqualityComparer<string>.Default.Equals(this.subject, other.subject)))
                {
                    if ((global::System.Collections.Generic.EqualityComparer<bool>.Default.Equals(this.isCustom, other.isCustom) == true))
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
        /// Copy constructor for with expressions: it copies subject and isCustom as is after the
        /// base copy, so the copied flag keeps matching the copied Id.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SetsRequiredMembersAttribute()]
        protected Table(Table original) : 
                base(original)
        {
            this.subject = original.subject;
            this.isCustom = original.isCustom;
        }
        
        public Table()
        {
        }
    }
}
