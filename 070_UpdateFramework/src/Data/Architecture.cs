/*
 * Names CPU architectures as strings equal to their property names, so each value reads the same
 * as its member, and keeps a set of values that mean no architecture was given.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;

namespace UpdateFramework.Data
{
    public static class Architecture
    {
        public static string Unknown  => nameof(Unknown);

        public static string Any  => nameof(Any);

        public static string X86 => nameof(X86);

        public static string X64 => nameof(X64);

        public static string Arm => nameof(Arm);

        public static string Arm64 => nameof(Arm64);

        public static string Wasm => nameof(Wasm);

        public static string S390x => nameof(S390x);

        /// <summary>
        /// Compared with InvariantCultureIgnoreCase, so "unknown" also counts; Unknown is the only
        /// member.
        /// </summary>
        public static ImmutableHashSet<string> NotSpecified { get; } = new List<string>
        {
            Unknown
        }.ToImmutableHashSet(StringComparer.InvariantCultureIgnoreCase);
    }
}
