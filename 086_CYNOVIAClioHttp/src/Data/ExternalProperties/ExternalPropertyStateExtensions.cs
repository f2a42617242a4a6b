/*
 * Extension methods that let callers write state.SetValue(property, value) and similar calls. Each
 * one only forwards to the matching method on the property definition, with State as the argument.
 */
namespace CYNOVIA.Clio.Http.Data.ExternalProperties
{
    public static class ExternalPropertyStateExtensions
    {
        public static void SetValue<T>(this ExternalPropertyState This, ExternalPropertyDefinition<T> Property, T Value) => Property.SetValue(This, Value);

        public static void DeleteValue<T>(this ExternalPropertyState This, ExternalPropertyDefinition<T> Property) => Property.DeleteValue(This);

        public static T GetValue<T>(this ExternalPropertyState This, ExternalPropertyDefinition<T> Property) => Property.GetValue(This);

        public static T TryGetValue<T>(this ExternalPropertyState This, ExternalPropertyDefinition<T> Property) => Property.TryGetValue(This);
    }
}
