/*
 * Reads and writes one named external property as a typed value, converting through the abstract
 * ToString and FromString. Reads accept either JSON property lists or an ExternalPropertyState.
 * GetValue falls back to DefaultValue when nothing is stored, while TryGetValue returns
 * default(T). Writes change only the local ExternalPropertyState, by adding and removing items and
 * queueing add, update or delete requests.
 */
using System;
using System.Collections.Generic;
using CYNOVIA.Clio.Entities.Json;

namespace CYNOVIA.Clio.Http.Data.ExternalProperties
{
    public abstract record ExternalPropertyDefinition<T>(string Name) : ExternalPropertyDefinition(Name)
    {
        /// <summary>
        /// Adds T after the base display, so each typed definition shows its value type when
        /// debugged.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Type.Add<T>();

        public T GetValue(IHasExternalPropertyValues State) => GetValue(State.External_Properties);

        /// <summary>
        /// A missing item and an item whose Value is null both fall back to DefaultValue, which
        /// FromString then converts.
        /// </summary>
        public T GetValue(IEnumerable<ExternalPropertyJson> State) => FromString(TryGetRawValue(State)?.Value ?? DefaultValue);

        public T GetValue(ExternalPropertyState State) => FromString(TryGetRawValue(State)?.Value ?? DefaultValue);

        public T TryGetValue(IHasExternalPropertyValues State) => TryGetValue(State.External_Properties);

        /// <summary>
        /// FromString runs only when an item is found, so a missing property gives default(T), e.g.
        /// null for string, rather than the converted DefaultValue.
        /// </summary>
        public T TryGetValue(IEnumerable<ExternalPropertyJson> State)
        {
            T Value = default;

            switch (TryGetRawValue(State))
            {
                case ExternalPropertyStateItem Item:
                    Value = FromString(Item.Value);
                    break;
            }

            return Value;
        }

        public T TryGetValue(ExternalPropertyState State)
        {
            T Value = default;

            switch (TryGetRawValue(State))
            {
                case ExternalPropertyStateItem Item:
                    Value = FromString(Item.Value);
                    break;
            }

            return Value;
        }

        /// <summary>
        /// Repeats the lookup until State[Name] returns null, so every item under this name is
        /// removed. This edits local state only and queues no DeleteExternalPropertyRequest.
        /// </summary>
        public void DeleteValue(ExternalPropertyState State)
        {
            while (true)
            {
                switch (State[Name])
                {
                    case ExternalPropertyStateItem Item:
                        State.Remove(Item);
                        continue;

                    case null:
                        break;
                }

                break;
            }
        }

        public void SetValue(ExternalPropertyState State, T Value)
        {
            string StringValue = ToString(Value);

            // && binds tighter than ||, so each flag pairs with its own test. For example, with
            // RemoveBlankValues set, a whitespace-only value counts as a removal.
            bool Remove
                = RemoveDefaultValues && StringValue == DefaultValue
                    || RemoveNullValues && StringValue == null
                    || RemoveBlankValues && StringValue.IsBlank();

            switch (State[Name])
            {
                // The item has a server Id, so a delete or update is queued against that Id under
                // the item's own Name. The item itself stays in State.
                case ExternalPropertyStateItem Item when Item.Id is long Id:
                    if (Remove)
                    {
                        State.Add(new DeleteExternalPropertyRequest()
                        {
                            Id = Id,
                        });
                    }
                    else
                    {
                        State.Add(new UpdateExternalPropertyRequest()
                        {
                            Id = Id,
                            Name = Item.Name,
                            Value = StringValue,
                        });
                    }

                    break;

                // An item with no Id exists only locally. It is replaced by a fresh add, or just
                // removed when Remove is true.
                case ExternalPropertyStateItem Item:
                    State.Remove(Item);

                    if (!Remove)
                    {
                        State.Add(new AddExternalPropertyRequest()
                        {
                            Name = Name,
                            Value = StringValue,
                        });
                    }

                    break;

                // With no existing item and Remove true, no case matches and nothing is queued.
                case null when !Remove:
                    State.Add(new AddExternalPropertyRequest()
                    {
                        Name = Name,
                        Value = StringValue,
                    });

                    break;
            }
        }

        /// <summary>
        /// The result is compared with DefaultValue and sent as the request value.
        /// </summary>
        protected abstract string ToString(T Value);

        /// <summary>
        /// Receives the stored string, or DefaultValue when GetValue finds none.
        /// </summary>
        protected abstract T FromString(string Value);
    }
}
