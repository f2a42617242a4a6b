/*
 * Option set for the agent that converts stored document files into communications. It selects
 * which formats are converted (eml, msg, other, none), holds an optional template delegate for the
 * none case, and says whether attachments are included. The MigrationEngineOptions constructor
 * copies each matching engine setting. ToString, PrintMembers, GetHashCode, Equals and the copy
 * constructor are written out in the form records use. A new property must therefore be added to
 * each of them, or printing, equality, hashing and with-copies will ignore it.
 */
using System.Text;
namespace UniversalMigrator.Transform.Email
{
    internal record DocumentFiles_ConvertTo_Communications_AgentOptions : AgentOptions
    {
        public bool Include_Format_Eml { get; init; }
        public bool Include_Format_Msg { get; init; }
        public bool Include_Format_Other { get; init; }
        public bool Include_Format_None { get; init; }
        public Func<Storage.Frame<Storage.DocumentFilePacket>, List<Storage.Frame>>? Include_Format_None_Template { get; init; }
        public bool Include_Attachments { get; init; }
        public DocumentFiles_ConvertTo_Communications_AgentOptions() : base() { }
        /// <summary>
        /// Chains to the parameterless constructor, then copies each engine setting, including the
        /// base Enabled flag.
        /// </summary>
        public DocumentFiles_ConvertTo_Communications_AgentOptions(MigrationEngineOptions Options) : this()
        {
            Enabled = Options.DocumentFiles_ConvertTo_Communications;
            Include_Format_Eml = Options.DocumentFiles_ConvertTo_Communications_Format_Eml;
            Include_Format_Msg = Options.DocumentFiles_ConvertTo_Communications_Format_Msg;
            Include_Format_Other = Options.DocumentFiles_ConvertTo_Communications_Format_Other;
            Include_Format_None = Options.DocumentFiles_ConvertTo_Communications_Format_None;
            Include_Format_None_Template = Options.DocumentFiles_ConvertTo_Communications_Format_None_Template;
            Include_Attachments = Options.DocumentFiles_ConvertTo_Communications_Include_Attachments;
        }
        public override string ToString()
        {
            var sb = new StringBuilder();
            // EqualityContract is the runtime type, so the output reads like
            // 'DocumentFiles_ConvertTo_Communications_AgentOptions { <base members>,
            // Include_Format_Eml = True, ... }'.
            sb.Append($@"{EqualityContract.Name} {{");
            // PrintMembers here always returns true, so a space is always written before the
            // closing brace.
            if (PrintMembers(sb))
                sb.Append(' ');
            sb.Append('}');
            return sb.ToString();
        }

        protected override bool PrintMembers(StringBuilder builder)
        {
            // A comma separates base members from these only when the base reports that it wrote
            // any.
            if (base.PrintMembers(builder))
                builder.Append(", ");
            builder.Append(@"Include_Format_Eml = ");
            builder.Append(Include_Format_Eml.ToString());
            builder.Append(@", Include_Format_Msg = ");
            builder.Append(Include_Format_Msg.ToString());
            builder.Append(@", Include_Format_Other = ");
            builder.Append(Include_Format_Other.ToString());
            builder.Append(@", Include_Format_None = ");
            builder.Append(Include_Format_None.ToString());
            builder.Append(@", Include_Format_None_Template = ");
            // Appended as object: null writes nothing, and a delegate writes its type name rather
            // than its target.
            builder.Append((object?)Include_Format_None_Template);
            builder.Append(@", Include_Attachments = ");
            builder.Append(Include_Attachments.ToString());
            return true;
        }

        public override int GetHashCode()
        {
            // Folds each member in declaration order as hash * -1521134295 + memberHash. In the
            // default unchecked context the multiplications wrap on overflow.
            return ((((((base.GetHashCode() * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(Include_Format_Eml)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(Include_Format_Msg)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(Include_Format_Other)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(Include_Format_None)) * -1521134295 + EqualityComparer<Func<Storage.Frame<Storage.DocumentFilePacket>, List<Storage.Frame>>?>.Default.GetHashCode(Include_Format_None_Template)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(Include_Attachments));
        }

        public virtual bool Equals(DocumentFiles_ConvertTo_Communications_AgentOptions? other)
        {
            // Reference equality short-circuits, and other is dereferenced only after base.Equals
            // returns true. The template compares by delegate equality, so two separately written
            // lambdas with the same body compare unequal.
            return ReferenceEquals(this, other) || base.Equals((AgentOptions?)other) && EqualityComparer<bool>.Default.Equals(Include_Format_Eml, other.Include_Format_Eml) && EqualityComparer<bool>.Default.Equals(Include_Format_Msg, other.Include_Format_Msg) && EqualityComparer<bool>.Default.Equals(Include_Format_Other, other.Include_Format_Other) && EqualityComparer<bool>.Default.Equals(Include_Format_None, other.Include_Format_None) && EqualityComparer<Func<Storage.Frame<Storage.DocumentFilePacket>, List<Storage.Frame>>?>.Default.Equals(Include_Format_None_Template, other.Include_Format_None_Template) && EqualityComparer<bool>.Default.Equals(Include_Attachments, other.Include_Attachments);
        }

        /// <summary>
        /// Copy constructor used by with-expressions. It copies the template delegate reference
        /// rather than creating a new delegate.
        /// </summary>
        protected DocumentFiles_ConvertTo_Communications_AgentOptions(DocumentFiles_ConvertTo_Communications_AgentOptions original) : base(original)
        {
            Include_Format_Eml = original.Include_Format_Eml;
            Include_Format_Msg = original.Include_Format_Msg;
            Include_Format_Other = original.Include_Format_Other;
            Include_Format_None = original.Include_Format_None;
            Include_Format_None_Template = original.Include_Format_None_Template;
            Include_Attachments = original.Include_Attachments;
        }

    }
}
