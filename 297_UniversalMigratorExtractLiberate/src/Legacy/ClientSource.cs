/*
 * Reads rows of the legacy dbo.ClientSource table into ClientSource records keyed by a long Id.
 * ListAsync passes the column text and Parser to LegacyParser.ListAsync. Parser maps Refno to Id,
 * RefNoExt to ReferenceCode, Descrip to Subject, and the negated CloseCase flag to IsActive.
 * Printing, hashing, equality and copying all go over those three fields in the same order.
 */
using DisplayDebugger = System.Diagnostics.DebuggerDisplayAttribute;
using System;
using System.Threading;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Text;

namespace UniversalMigrator.Extract.Liberate.Legacy
{
    internal record ClientSource : UniversalMigrator.Storage.Legacy.LegacyRecord<System.Int64>, IEquatable<ClientSource>
    {
        readonly System.String referenceCode;
        public required System.String ReferenceCode
        {
            get => referenceCode;
            init => referenceCode = value;
        }

        readonly System.String subject;
        public required System.String Subject
        {
            get => subject;
            init => subject = value;
        }

        readonly System.Boolean isActive;
        /// <summary>
        /// True when CloseCase is not set. Parser negates TryParseBoolYN, so a closed case yields
        /// false.
        /// </summary>
        public required System.Boolean IsActive
        {
            get => isActive;
            init => isActive = value;
        }

        protected override System.Type EqualityContract => typeof(ClientSource);

        /// <summary>
        /// Appends Subject to the base debugger display data, so the description shows in the
        /// debugger next to whatever the base adds.
        /// </summary>
        public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder) => base
          .GetDebuggerDisplayBuilder(Builder).Data.Add(Subject)
          ;

        /// <summary>
        /// Id comes from TryParseLong, which is called without the throwExceptions flag that the
        /// two string columns pass. IsActive is the negation of TryParseBoolYN on CloseCase, so a
        /// value read as true marks the source inactive.
        /// </summary>
        static ClientSource Parser(System.Data.DataReaderParserContext Context) => new ClientSource()
        {
          Id = Context.TryParseLong("Refno"),
          ReferenceCode = Context.TryParseString("RefNoExt", throwExceptions: true),
          Subject = Context.TryParseString("Descrip", throwExceptions: true),
          IsActive = !Context.TryParseBoolYN("CloseCase")
        };

        /// <summary>
        /// Streams ClientSource records. The SQL text names the same four columns Parser reads from
        /// dbo.ClientSource, and the token is passed straight through to LegacyParser.ListAsync.
        /// </summary>
        public static System.Collections.Generic.IAsyncEnumerable<ClientSource> ListAsync(
            string ConnectionString,
            UniversalMigrator.Storage.DatabaseConnectionType ConnectionType,
            System.Threading.CancellationToken Token = default) => 
            UniversalMigrator.Storage.Legacy.LegacyParser.ListAsync<ClientSource>(ConnectionString, ConnectionType, Parser, /*lang=sql*/ "" +
                    @"[Refno], [RefNoExt], [Descrip], [CloseCase]" +
                    @"
FROM
    [dbo].[ClientSource]
",
              Token);

        public override System.String ToString()
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            builder.Append(/*lang=c#-format*/ "ClientSource");
            builder.Append(" { ");
            if (PrintMembers(builder)) builder.Append(' ');
            builder.Append('}');
            return builder.ToString();
        }

        /// <summary>
        /// Prints ReferenceCode, Subject and IsActive after the base members. IsActive shows as
        /// True or False from bool.ToString, and a null string prints as nothing.
        /// </summary>
        protected override System.Boolean PrintMembers(System.Text.StringBuilder builder)
        {
            if (base.PrintMembers(builder))
              builder.Append(", ");
            builder.Append(/*lang=c#-format*/ "" +
                    "ReferenceCode" +
                    " = ");
            builder.Append((System.Object?)ReferenceCode);
            builder.Append(/*lang=c#-format*/ "" +
                    ", " +
                    "Subject" +
                    " = ");
            builder.Append((System.Object?)Subject);
            builder.Append(/*lang=c#-format*/ "" +
                    ", " +
                    "IsActive" +
                    " = ");
            builder.Append(IsActive.ToString());
            return true;
        }

        /// <summary>
        /// Uses the same multiply-by-minus-1521134295-and-add scheme as Client, over the base hash
        /// and the three fields, and it must stay in step with Equals.
        /// </summary>
        public override System.Int32 GetHashCode() => ((
          base.GetHashCode() * -1521134295 +
          System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(referenceCode)) * -1521134295 +
          System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(subject)) *
            -1521134295 + System.Collections.Generic.EqualityComparer<System.Boolean>.Default.GetHashCode(isActive);

        /// <summary>
        /// A record equals itself at once. Otherwise base.Equals must hold before the three fields
        /// are compared in order.
        /// </summary>
        public virtual System.Boolean Equals(ClientSource? other) => (object)this == other || base.Equals((UniversalMigrator.Storage.Legacy.LegacyRecord<System.Int64>
          ?)other) && System.Collections.Generic.EqualityComparer<System.String>.Default.Equals(referenceCode,
              other.referenceCode) && System.Collections.Generic.EqualityComparer<System.String>.Default.Equals(subject,
          other.subject) && System.Collections.Generic.EqualityComparer<System.Boolean>.Default.Equals(isActive,
          other.isActive);

        /// <summary>
        /// Copy constructor for with expressions. It copies the three fields after the base copy.
        /// </summary>
        [SetsRequiredMembers]
        protected ClientSource(ClientSource original) : base(original)
        {
          referenceCode = original.referenceCode;
          subject = original.subject;
          isActive = original.isActive;
        }

        public ClientSource()
        {
        }
    }
}
