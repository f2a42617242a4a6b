/*
 * Extends the activity body with one expense code key; since base.GetNextContent runs first, this
 * key comes after the keys the activity record adds.
 */
using System.Dynamic;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.SimpleLaw
{
    public record ExpenseActivityRequestJson : UniversalMigrator.Connectivity.SimpleLaw.ActivityRequestJson
    {
        public Optional<string> ExpenseUtbmsCodeId { get; init; }

        protected override ExpandoObject GetNextContent() => (base.GetNextContent() ?? new ExpandoObject())
            .AddProperty(ExpenseUtbmsCodeId, "expenseUtbmsCodeId");
    }
}
