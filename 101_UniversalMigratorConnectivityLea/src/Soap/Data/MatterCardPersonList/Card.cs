/*
 * Holds one Card element read from or written to XML by XmlSerializer, with Guid and Ver carried
 * as attributes and every other value as a child element. Each value lives in a readonly field set
 * only through an init accessor, so a changed copy is made with a with expression, which runs the
 * protected copy constructor. ToString, PrintMembers, GetHashCode and Equals are written out by
 * hand over the same sixteen fields, and each first defers to DisplayRecord. A new field must
 * therefore be added to all four methods and to the copy constructor, or copies and comparisons
 * will silently drop it. GetDebuggerDisplayBuilder extends the base builder with Guid as the
 * identity and FullName as the data.
 */
namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.MatterCardPersonList
{
    #region Using Directives

    using Data;

    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.ComponentModel.DataAnnotations;
    using System.Text;
    using System.Xml.Serialization;

    #endregion

    /// <summary>
    /// The root name lets a document whose top element is Card deserialize straight into this
    /// record.
    /// </summary>
    [XmlRoot(ElementName = "Card")]
    public record Card : DisplayRecord, IDeleteCode
    {
        #region Record Content
        /// <summary>
        /// RecordId stays a string while TableId and CardId are parsed as long, so element text
        /// that is not a valid long makes XmlSerializer fail for the whole card.
        /// </summary>
        [XmlElement(ElementName = "RecordId")]
        public string RecordId
        {
            get => recordId;

            init => recordId = value;
        }
        private readonly string recordId;

        [XmlElement(ElementName = "TableId")]
        public long TableId
        {
            get => tableId;

            init => tableId = value;
        }
        private readonly long tableId;

        [XmlElement(ElementName = "CardId")]
        public long CardId
        {
            get => cardId;

            init => cardId = value;
        }
        private readonly long cardId;

        [XmlElement(ElementName = "DeleteCode")]
        public string DeleteCode
        {
            get => deleteCode;

            init => deleteCode = value;
        }
        private readonly string deleteCode;

        [XmlElement(ElementName = "Type")]
        public string Type
        {
            get => _Type;

            init => _Type = value;
        }
        private readonly string _Type;

        /// <summary>
        /// IsSupplier is kept as the raw element text rather than a bool, so any casing or value
        /// the XML holds is preserved unchanged.
        /// </summary>
        [XmlElement(ElementName = "IsSupplier")]
        public string IsSupplier
        {
            get => isSupplier;

            init => isSupplier = value;
        }
        private readonly string isSupplier;

        [XmlElement(ElementName = "PropertySuburb")]
        public string PropertySuburb
        {
            get => propertySuburb;

            init => propertySuburb = value;
        }
        private readonly string propertySuburb;

        [XmlElement(ElementName = "ShortName")]
        public string ShortName
        {
            get => shortName;

            init => shortName = value;
        }
        private readonly string shortName;

        [XmlElement(ElementName = "FullName")]
        public string FullName
        {
            get => fullName;
            init => fullName = value;
        }
        private readonly string fullName;


        /// <summary>
        /// Typed as object, so equality and hashing of Tables rely on the Equals and GetHashCode of
        /// whatever instance the serializer put there.
        /// </summary>
        [XmlElement(ElementName = "Tables")]
        public object Tables
        {
            get => tables;

            init => tables = value;
        }
        private readonly object tables;

        [XmlElement(ElementName = "Persons")]
        public Persons Persons
        {
            get => persons;

            init => persons = value;
        }
        private readonly Persons persons;

        [XmlElement(ElementName = "InstanceGuid")]
        public string InstanceGuid
        {
            get => instanceGuid;

            init => instanceGuid = value;
        }
        private readonly string instanceGuid;

        /// <summary>
        /// Guid and Ver come from attributes on the Card element itself, not from child elements.
        /// </summary>
        [XmlAttribute(AttributeName = "guid")]
        public string Guid
        {
            get => guid;

            init => guid = value;
        }
        private readonly string guid;

        /// <summary>
        /// Ver is parsed as long, so an attribute value that is not a valid long fails
        /// deserialization.
        /// </summary>
        [XmlAttribute(AttributeName = "ver")]
        public long Ver
        {
            get => ver;

            init => ver = value;
        }
        private readonly long ver;


        [XmlElement(ElementName = "CompanyName")]
        public string CompanyName
        {
            get => companyName;

            init => companyName = value;
        }
        private readonly string companyName;

        [XmlElement(ElementName = "TradingName")]
        public string TradingName
        {
            get => tradingName;

            init => tradingName = value;
        }
        private readonly string tradingName;

        #endregion

        #region Display Operations

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            // The base entries are built first, and the Id and Data entries are then chained onto
            // the builder it returns.
            Builder = base.GetDebuggerDisplayBuilder(Builder);

            Builder.Id
                .Add(Guid)
                .Data
                .Add(FullName);

            return Builder;
        }

        #endregion

        #region Equality Operations

        /// <summary>
        /// Produces text of the form "Card { RecordId = R1, TableId = 5, ... TradingName = T }",
        /// with the base members first when the base prints any.
        /// </summary>
        public override string ToString()
        {
            StringBuilder resultBuilder = new StringBuilder();

            resultBuilder.Append(nameof(Card));
            resultBuilder.Append(" { ");

            if (PrintMembers(resultBuilder))
            {
                resultBuilder.Append(' ');
            }

            resultBuilder.Append('}');

            return resultBuilder.ToString();
        }

        protected override bool PrintMembers(StringBuilder builder)
        {
            // The separator is added only when the base wrote something, so the list never starts
            // with a stray comma.
            if (base.PrintMembers(builder))
            {
                builder.Append(", ");
            }

            builder.Append(nameof(RecordId));
            builder.Append(" = ");
            // A null string appends nothing, so a missing RecordId prints as "RecordId = , ".
            builder.Append(RecordId);
            builder.Append(", ");
            builder.Append(nameof(TableId));
            builder.Append(" = ");
            builder.Append(TableId.ToString());
            builder.Append(", ");
            builder.Append(nameof(CardId));
            builder.Append(" = ");
            builder.Append(CardId.ToString());
            builder.Append(", ");
            builder.Append(nameof(DeleteCode));
            builder.Append(" = ");
            builder.Append(DeleteCode);
            builder.Append(", ");
            builder.Append(nameof(Type));
            builder.Append(" = ");
            builder.Append(Type);
            builder.Append(", ");
            builder.Append(nameof(IsSupplier));
            builder.Append(" = ");
            builder.Append(IsSupplier);
            builder.Append(", ");
            builder.Append(nameof(PropertySuburb));
            builder.Append(" = ");
            builder.Append(PropertySuburb);
            builder.Append(", ");
            builder.Append(nameof(ShortName));
            builder.Append(" = ");
            builder.Append(ShortName);
            builder.Append(", ");
            builder.Append(nameof(FullName));
            builder.Append(" = ");
            builder.Append(FullName);
            builder.Append(", ");
            builder.Append(nameof(Tables));
            builder.Append(" = ");
            // Appending an object writes its ToString result, so Tables and Persons print in
            // whatever form their own types give.
            builder.Append(Tables);
            builder.Append(", ");
            builder.Append(nameof(Persons));
            builder.Append(" = ");
            builder.Append(Persons);
            builder.Append(", ");
            builder.Append(nameof(InstanceGuid));
            builder.Append(" = ");
            builder.Append(InstanceGuid);
            builder.Append(", ");
            builder.Append(nameof(Guid));
            builder.Append(" = ");
            builder.Append(Guid);
            builder.Append(", ");
            builder.Append(nameof(Ver));
            builder.Append(" = ");
            builder.Append(Ver.ToString());
            builder.Append(", ");
            builder.Append(nameof(CompanyName));
            builder.Append(" = ");
            builder.Append(CompanyName);
            builder.Append(", ");
            builder.Append(nameof(TradingName));
            builder.Append(" = ");
            builder.Append(TradingName);

            // Returning true tells ToString and any derived PrintMembers that members were
            // written, so they add the trailing space or separator.
            return true;
        }

        public override int GetHashCode()
        {
            // Each field is folded in as hash = hash * multiplier + fieldHash, in the same order
            // as Equals compares them.
            const int multiplier = -1521134295;

            // Unchecked lets the multiplications wrap around on overflow instead of throwing.
            unchecked
            {
                // Starting from the base hash makes the DisplayRecord part count, matching Equals,
                // which also calls the base first.
                int hashCode = base.GetHashCode();

                // Example: with a base hash of 1 and a RecordId hash of 2, the result is 1 *
                // -1521134295 + 2 = -1521134293. A null string from EqualityComparer.Default
                // contributes 0.
                hashCode = hashCode * multiplier + EqualityComparer<string>.Default.GetHashCode(recordId);
                hashCode = hashCode * multiplier + EqualityComparer<long>.Default.GetHashCode(tableId);
                hashCode = hashCode * multiplier + EqualityComparer<long>.Default.GetHashCode(cardId);
                hashCode = hashCode * multiplier + EqualityComparer<string>.Default.GetHashCode(deleteCode);
                hashCode = hashCode * multiplier + EqualityComparer<string>.Default.GetHashCode(_Type);
                hashCode = hashCode * multiplier + EqualityComparer<string>.Default.GetHashCode(isSupplier);
                hashCode = hashCode * multiplier + EqualityComparer<string>.Default.GetHashCode(propertySuburb);
                hashCode = hashCode * multiplier + EqualityComparer<string>.Default.GetHashCode(shortName);
                hashCode = hashCode * multiplier + EqualityComparer<string>.Default.GetHashCode(fullName);
                hashCode = hashCode * multiplier + EqualityComparer<object>.Default.GetHashCode(tables);
                hashCode = hashCode * multiplier + EqualityComparer<Persons>.Default.GetHashCode(persons);
                hashCode = hashCode * multiplier + EqualityComparer<string>.Default.GetHashCode(instanceGuid);
                hashCode = hashCode * multiplier + EqualityComparer<string>.Default.GetHashCode(guid);
                hashCode = hashCode * multiplier + EqualityComparer<long>.Default.GetHashCode(ver);
                hashCode = hashCode * multiplier + EqualityComparer<string>.Default.GetHashCode(companyName);
                hashCode = hashCode * multiplier + EqualityComparer<string>.Default.GetHashCode(tradingName);

                return hashCode;
            }
        }

        /// <summary>
        /// Because &amp;&amp; binds tighter than ||, this reads as same reference, or else base
        /// equal and all sixteen fields equal. The fields of other are read only after
        /// base.Equals(other) returns true.
        /// </summary>
        public virtual bool Equals(Card other)
        {
            return ReferenceEquals(this, other) || base.Equals(other)
                && EqualityComparer<string>.Default.Equals(recordId, other.recordId)
                && EqualityComparer<long>.Default.Equals(tableId, other.tableId)
                && EqualityComparer<long>.Default.Equals(cardId, other.cardId)
                && EqualityComparer<string>.Default.Equals(deleteCode, other.deleteCode)
                && EqualityComparer<string>.Default.Equals(_Type, other._Type)
                && EqualityComparer<string>.Default.Equals(isSupplier, other.isSupplier)
                && EqualityComparer<string>.Default.Equals(propertySuburb, other.propertySuburb)
                && EqualityComparer<string>.Default.Equals(shortName, other.shortName)
                && EqualityComparer<string>.Default.Equals(fullName, other.fullName)
                && EqualityComparer<object>.Default.Equals(tables, other.tables)
                && EqualityComparer<Persons>.Default.Equals(persons, other.persons)
                && EqualityComparer<string>.Default.Equals(instanceGuid, other.instanceGuid)
                && EqualityComparer<string>.Default.Equals(guid, other.guid)
                && EqualityComparer<long>.Default.Equals(ver, other.ver)
                && EqualityComparer<string>.Default.Equals(companyName, other.companyName)
                && EqualityComparer<string>.Default.Equals(tradingName, other.tradingName);
        }

        /// <summary>
        /// The fields are copied as they are, so a with expression shares the same Tables object
        /// with the original rather than copying it.
        /// </summary>
        protected Card(Card original) : base(original)
        {
            recordId = original.recordId;
            tableId = original.tableId;
            cardId = original.cardId;
            deleteCode = original.deleteCode;
            _Type = original._Type;
            isSupplier = original.isSupplier;
            propertySuburb = original.propertySuburb;
            shortName = original.shortName;
            fullName = original.fullName;
            tables = original.tables;
            persons = original.persons;
            instanceGuid = original.instanceGuid;
            guid = original.guid;
            ver = original.ver;
            companyName = original.companyName;
            tradingName = original.tradingName;
        }

        /// <summary>
        /// Declaring the copy constructor removes the implicit parameterless one, so it is restated
        /// here because XmlSerializer needs a public parameterless constructor to create instances.
        /// </summary>
        public Card()
        {
        }

        #endregion
    }
}
