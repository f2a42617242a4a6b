/*
 * Immutable bank account record, pairing a BankAccountType with a name and showing both in
 * debugger output.
 */
using System;

namespace UniversalMigrator.Connectivity.PracticePanther
{
    #region type > BankAccountJson

    public record BankAccountJson : IdJsonBase
    {
        #region properties

        public BankAccountType Type { get; init; }
        public string Name { get; init; }

        #endregion
        #region debugger

        /// <summary>
        /// Adds Type to the type section and Name to the data section, after whatever the base
        /// builder already added.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
            .Type.Add(Type)
            .Data.Add(Name)
        ;

        #endregion
    }
    #endregion
}
