using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;

using System.Diagnostics.CodeAnalysis;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using UniversalMigrator.Extract.EnterpriseAddressBook;


namespace UniversalMigrator.Extract.EnterpriseAddressBook.Legacy
{
//    CREATE TABLE a16_Entity
//    (   EID             BIGINT      NOT NULL
//    ,   ETID            BIGINT      NOT NULL
//    ,   EPID            BIGINT      NULL
//    ,   Value1          NVARCHAR(255)   NULL
//    ,   Value2          NVARCHAR(255)   NULL
//    ,   Value3          INT     NULL
//    ,   Value4          INT     NULL
//    ,   OwnerID         BIGINT      NULL
//    ,   MemberID        BIGINT      NULL
//    ,   Ref1            VARCHAR(50)     NULL
//    ,   Ref2            VARCHAR(50)     NULL
//    ,   Ref3            VARCHAR(50)     NULL
//    ,   Ref4            VARCHAR(50)     NULL
//    ,   Ref5            VARCHAR(50)     NULL
//    ,   Ref6            VARCHAR(50)     NULL
//    ,   CastKey         VARCHAR(10000)  NOT NULL
//    ,   CastValue       VARCHAR(10000)      NULL
//    ,   ChangeBy        BIGINT      NULL
//    ,   ChangeDt        SMALLDATETIME       NULL
    internal record Entity : AuditRecord
    {
//    )
//    GO


        public required long EntityTypeId { get; init; }


        /// <see cref="Value1"/>   
        public required string Value1 { get; init; }


        /// <see cref="Value2"/>   
        public required string Value2 { get; init; }


        /// <see cref="Value3"/>
        public required long? Value3 { get; init; }

        /// <see cref="Value4"/>
        public required long? Value4 { get; init; }

        /// <remarks>Aka Company</remarks>
        public required long? OwnerId { get; init; }

        public required long? MemberId { get; init; }

//    CREATE TABLE a16_Entity
//    (   EID             BIGINT      NOT NULL
//    ,   ETID            BIGINT      NOT NULL
//    ,   EPID            BIGINT      NULL
//    ,   Value1          NVARCHAR(255)   NULL
//    ,   Value2          NVARCHAR(255)   NULL
//    ,   Value3          INT     NULL
//    ,   Value4          INT     NULL
//    ,   OwnerID         BIGINT      NULL
//    ,   MemberID        BIGINT      NULL
//    ,   Ref1            VARCHAR(50)     NULL
//    ,   Ref2            VARCHAR(50)     NULL
//    ,   Ref3            VARCHAR(50)     NULL
//    ,   Ref4            VARCHAR(50)     NULL
//    ,   Ref5            VARCHAR(50)     NULL
//    ,   Ref6            VARCHAR(50)     NULL
//    ,   CastKey         VARCHAR(10000)  NOT NULL
//    ,   CastValue       VARCHAR(10000)      NULL
//    ,   ChangeBy        BIGINT      NULL
//    ,   ChangeDt        SMALLDATETIME       NULL
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Value1, Value2);

        /// <summary>
        /// Builds one Entity from the current row; the column names come from the property names
        /// through nameof, so renaming Value1 to Value4, MemberId or OwnerId breaks the mapping
        /// unless the column is passed by name.
        /// </summary>
        private static Entity Parser(DataReaderParserContext Context)
        =>
            new Entity
            {
                Id = Context.EntityId(),
                EntityTypeId = Context.EntityTypeId(),
                Value1 = Context.TryParseString(nameof(Value1), AllowNullValue: true),
                Value2 = Context.TryParseString(nameof(Value2), AllowNullValue: true),
                Value3 = Context.TryParseLong(nameof(Value3)),
                Value4 = Context.TryParseLong(nameof(Value4)),
                MemberId = Context.TryParseLong(nameof(MemberId)).DefaultIsNull<long>(0),
                OwnerId = Context.TryParseLong(nameof(OwnerId)).DefaultIsNull<long>(0),
                Updated_At = Context.Updated_At(),
                Updated_By = Context.Updated_By(),
                Created_At = null,
                Created_By = null,
            };


        /// <summary>
        /// Streams every entity row as an Entity; the rows are fetched lazily through the returned
        /// sequence, so the connection is used only while it is enumerated.
        /// </summary>
        public static IAsyncEnumerable<Entity> ListAsync
        (
            string ConnectionString, DatabaseConnectionType ConnectionType,
            CancellationToken Token = default
        )
        {
            // Rows come sorted by type and then by id, so all entities of one type arrive
            // together; the second EID key adds nothing to the order.
            var Query = @"SELECT * FROM a16_Entity ORDER BY ETID, EID, EID";
            return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query, Token);
        }

        /// <inheritdoc/>
        public override string ToString()
        {
            // Builds the same shape as the compiler's record text, "Entity { ... }", but with this
            // type's name and members.
            StringBuilder builder = new StringBuilder();
            builder.Append(nameof(Entity));
            builder.Append(" { ");
            if (PrintMembers(builder))
                builder.Append(' ');
            builder.Append('}');
            return builder.ToString();
        }

        /// <inheritdoc/>
        protected override bool PrintMembers(StringBuilder builder)
        {
            // The base members come first; a comma is added only when the base wrote something.
            if (base.PrintMembers(builder))
                builder.Append(", ");
            // Every member is written, null ones as empty text, so the method always reports that
            // it wrote something.
            builder.Append(nameof(EntityTypeId)); builder.Append(" = "); builder.Append(this.EntityTypeId.ToString());
            builder.Append(", "); builder.Append(nameof(Value1)); builder.Append(" = "); builder.Append((object?)this.Value1);
            builder.Append(", "); builder.Append(nameof(Value2)); builder.Append(" = "); builder.Append((object?)this.Value2);
            builder.Append(", "); builder.Append(nameof(Value3)); builder.Append(" = "); builder.Append(this.Value3.ToString());
            builder.Append(", "); builder.Append(nameof(Value4)); builder.Append(" = "); builder.Append(this.Value4.ToString());
            builder.Append(", "); builder.Append(nameof(OwnerId)); builder.Append(" = "); builder.Append(this.OwnerId.ToString());
            builder.Append(", "); builder.Append(nameof(MemberId)); builder.Append(" = "); builder.Append(this.MemberId.ToString());
            return true;
        }

        /// <inheritdoc/>
        public override int GetHashCode() => System
            .HashCode.Combine<int, long, string?, string?, long?, long?, long?, long?>
            (base.GetHashCode(), this.EntityTypeId, this.Value1, this.Value2, this.Value3, this.Value4, this.OwnerId, this.MemberId);


        /// <inheritdoc/>
        public virtual bool Equals(Entity? other) => ReferenceEquals(this, other) || (base
            .Equals(other) && global::System.Collections.Generic.EqualityComparer<long>
            .Default
            .Equals(EntityTypeId, other.EntityTypeId) && global::System.Collections.Generic.EqualityComparer<string?>
            .Default
            .Equals(Value1, other.Value1) && global::System.Collections.Generic.EqualityComparer<string?>
            .Default
            .Equals(Value2, other.Value2) && global::System.Collections.Generic.EqualityComparer<long?>
            .Default
            .Equals(Value3, other.Value3) && global::System.Collections.Generic.EqualityComparer<long?>
            .Default
            .Equals(Value4, other.Value4) && global::System.Collections.Generic.EqualityComparer<long?>
            .Default
            .Equals(OwnerId, other.OwnerId) && global::System.Collections.Generic.EqualityComparer<long?>
            .Default
            .Equals(MemberId, other.MemberId));

        //CREATE TABLE a16_Entity
        //(   EID             BIGINT      NOT NULL
        //,   ETID            BIGINT      NOT NULL
        //,   EPID            BIGINT      NULL
        //,   Value1          NVARCHAR(255)   NULL
        //,   Value2          NVARCHAR(255)   NULL
        //,   Value3          INT     NULL
        //,   Value4          INT     NULL
        //,   OwnerID         BIGINT      NULL
        //,   MemberID        BIGINT      NULL
        //,   Ref1            VARCHAR(50)     NULL
        //,   Ref2            VARCHAR(50)     NULL
        //,   Ref3            VARCHAR(50)     NULL
        //,   Ref4            VARCHAR(50)     NULL
        //,   Ref5            VARCHAR(50)     NULL
        //,   Ref6            VARCHAR(50)     NULL
        //,   CastKey         VARCHAR(10000)  NOT NULL
        //,   CastValue       VARCHAR(10000)      NULL
        //,   ChangeBy        BIGINT      NULL
        //,   ChangeDt        SMALLDATETIME       NULL
        //)
        //GO

        [SetsRequiredMembers]
        protected Entity(Entity original)
        : base(original)
        {
            // The copy constructor backs with-expressions; each new property has to be copied here
            // too, or copies lose its value.
            this.EntityTypeId = original.EntityTypeId;
            this.Value1 = original.Value1;
            this.Value2 = original.Value2;
            this.Value3 = original.Value3;
            this.Value4 = original.Value4;
            this.OwnerId = original.OwnerId;
            this.MemberId = original.MemberId;
        }
    }
}
