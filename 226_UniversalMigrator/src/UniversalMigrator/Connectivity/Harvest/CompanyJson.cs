/*
 * Holds a client company's name, address, statement key and currency; its debugger display shows
 * the name and an enabled status taken from the base record's Is_Active flag.
 */
namespace UniversalMigrator.Connectivity.Harvest;

public record CompanyJson : JsonBase
{
    #region Properties

    public String? Name { get; init; }
    public String? Address { get; init; }
    public String? Statement_Key { get; init; }
    public String? Currency { get; init; }

    #endregion

    #region Methods

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder).Data.Add(this.Name).Status.IsEnabled(this.Is_Active);

    #endregion
}
