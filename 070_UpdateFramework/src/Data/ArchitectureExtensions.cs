/*
 * Maps the runtime's architecture enum onto the string names in Architecture, so platform checks
 * can compare plain strings.
 */
using SystemArchitecture = System.Runtime.InteropServices.Architecture;

namespace UpdateFramework.Data
{
    public static class ArchitectureExtensions
    {
        public static string Convert(this SystemArchitecture This)
        {
            // A value not listed here becomes its enum text through interpolation, which need not
            // match any Architecture constant.
            return This switch
            {
                SystemArchitecture.Arm => Architecture.Arm,
                SystemArchitecture.Arm64 => Architecture.Arm64,
                SystemArchitecture.X86 => Architecture.X86,
                SystemArchitecture.X64 => Architecture.X64,
                SystemArchitecture.S390x => Architecture.S390x,
                SystemArchitecture.Wasm => Architecture.Wasm,

                _ => $"{This}"
            };
        }
    }
}
