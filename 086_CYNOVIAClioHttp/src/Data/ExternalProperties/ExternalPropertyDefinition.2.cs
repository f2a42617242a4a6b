using System.Collections.Generic;
using System.Linq;
using CYNOVIA.Clio.Entities.Json;

namespace CYNOVIA.Clio.Http.Data.ExternalProperties
{
    /// <summary>
    /// Base for named external properties. Lookups compare Name with TranslateName of each stored
    /// name.
    /// </summary>
    public abstract record class ExternalPropertyDefinition(string Name)
    {
        public virtual DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => Builder.Property(Name: nameof(Name));

        /// <summary>
        /// Override to map stored names to this definition's name. By default names must match
        /// exactly.
        /// </summary>
        public virtual string TranslateName(string Name) => Name;

        public string DefaultValue { get; } = default;

        public bool RemoveBlankValues { get; } = true;

        public bool RemoveDefaultValues { get; } = true;

        public bool RemoveNullValues { get; } = true;

        /// <summary>
        /// Plain JSON entries are wrapped in a new item without an Id. An absent name still yields
        /// a non-null item with a null Value.
        /// </summary>
        protected ExternalPropertyStateItem TryGetRawValue(IEnumerable<ExternalPropertyJson> State) => State switch
        {
            null => null,

            IEnumerable<ExternalPropertyStateItem> Items =>
                Items.FirstOrDefault(Item => Name == TranslateName(Item.Name)),

            _ =>
                new ExternalPropertyStateItem()
                {
                    Name = Name,
                    Value = State.FirstOrDefault(Item => Name == TranslateName(Item.Name))?.Value,
                }
        };

        /// <summary>
        /// Returns the first match by index, or null for a null or empty state.
        /// </summary>
        protected ExternalPropertyStateItem TryGetRawValue(ExternalPropertyState State)
        {
            if (State is null)
            {
                return null;
            }

            var Count = State.Count;

            if (Count is 0)
            {
                return null;
            }

            for (var I = 0; I < Count; I++)
            {
                var Item = State[I];

                if (Name == TranslateName(Item.Name))
                {
                    return Item;
                }
            }

            return null;
        }
    }
}
