/*
 * Builds the body for a credit memo from a contact id, amount, date and description.
 */
using System;
using System.Text.Json;

namespace CYNOVIA.Clio.Http.Data {
    public class CreditMemoRequest : RequestBase {
        /// <summary>
        /// Contact is init-only, so it can be set only in an object initializer. It is added
        /// through AddIdProperty, while the other three use AddProperty.
        /// </summary>
        public Optional<long?> Contact { get; init; } = new();
        public Optional<decimal?> Amount { get; set; } = new();
        public Optional<DateTimeOffset?> Date { get; set; } = new();
        public Optional<string> Description { get; set; } = new();
        protected override object GetNextContent() {
            return new System.Dynamic.ExpandoObject()
                .AddIdProperty(Contact, nameof(Contact))
                .AddProperty(Amount, nameof(Amount))
                .AddProperty(Date, nameof(Date))
                .AddProperty(Description, nameof(Description));
        }
    }
}
