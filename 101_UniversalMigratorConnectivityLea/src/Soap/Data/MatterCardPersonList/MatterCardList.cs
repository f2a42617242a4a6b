/*
 * Wraps the MatterCard entries of a list document, which XmlSerializer reads as repeated Card
 * elements into one list. Equality, hashing and copying treat that list as a single reference, not
 * by its contents.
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

    public record MatterCardList : DisplayRecord
    {
        #region Record Content

        /// <summary>
        /// An XmlElement on a list writes each item as its own Card element with no wrapping
        /// element, and reading collects every such element into Cards.
        /// </summary>
        [XmlElement(ElementName = "Card")]
        public List<MatterCard> Cards
        {
            get => cards;

            init => cards = value;
        }
        private readonly List<MatterCard> cards;

        #endregion

        #region Display Operations

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            Builder = base.GetDebuggerDisplayBuilder(Builder);

            // The postfix shows the number of cards rather than the cards themselves.
            Builder.Postfix.AddCount(Cards, nameof(Cards));

            return Builder;
        }
        #endregion

        #region Equality Operations

        public override string ToString()
        {
            StringBuilder resultBuilder = new StringBuilder();

            resultBuilder.Append(nameof(MatterCardList));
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
            if (base.PrintMembers(builder))
            {
                builder.Append(", ");
            }

            builder.Append(nameof(Cards));
            builder.Append(" = ");
            // Appending a List writes the list type's name, not its items, so ToString does not
            // show individual cards.
            builder.Append(Cards);

            return true;
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // List does not override GetHashCode, so this hash depends on which list instance
                // is held, not on the cards in it.
                return base.GetHashCode() * -1521134295 + EqualityComparer<List<MatterCard>>.Default.GetHashCode(cards);
            }
        }

        /// <summary>
        /// Two lists holding equal cards still compare unequal unless both records hold the same
        /// list instance.
        /// </summary>
        public virtual bool Equals(MatterCardList? other)
        {
            return ReferenceEquals(this, other) || base.Equals(other)
                && EqualityComparer<List<MatterCard>>.Default.Equals(cards, other.cards);
        }

        protected MatterCardList(MatterCardList original) : base(original)
        {
            // The copy shares the same list instance, so adding or removing cards through one
            // record changes what the other sees.
            cards = original.cards;
        }

        public MatterCardList()
        {
        }

        #endregion
    }
}
