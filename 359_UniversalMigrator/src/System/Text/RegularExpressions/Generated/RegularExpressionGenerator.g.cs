namespace System.Text.RegularExpressions.Generated
{
    using System;
    using System.Buffers;
    using System.CodeDom.Compiler;
    using System.Collections;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Text.RegularExpressions;

    /// <summary>Custom Regex implementation for &lt;input\s+[^&gt;]*?type\s*=\s*"(?&lt;tokenName&gt;[^"]*)"\s*/&gt;.</summary>
    [GeneratedCode("System.Text.RegularExpressions.Generator", "11.0.15.3018")]
    internal sealed class HiddenInputRegex : System.Text.RegularExpressions.Regex
    {
        private HiddenInputRegex()
        {
            pattern = "<input\\s+[^>]*?type\\s*=\\s*\"(?<tokenName>[^\"]*)\"\\s*/>";
            roptions = RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture | RegexOptions.Compiled | RegexOptions.IgnorePatternWhitespace;
            Regex.ValidateMatchTimeout(RegexConfiguration.s_defaultTimeout);
            internalMatchTimeout = RegexConfiguration.s_defaultTimeout;
            factory = new RunnerFactory();
            CapNames = new Hashtable { ["0"] = 0, ["tokenName"] = 1 };
            capslist = new string[] { "0", "tokenName" };
            capsize = 2;
        }

        /// <summary>Cached, thread-safe singleton instance.</summary>
        internal static readonly HiddenInputRegex Instance = new HiddenInputRegex();

        /// <summary>Provides a factory for creating <see cref="RegexRunner"/> instances to be used by methods on <see cref="Regex"/>.</summary>
        private sealed class RunnerFactory : RegexRunnerFactory
        {
            /// <summary>Creates an instance of a <see cref="RegexRunner"/> used by methods on <see cref="Regex"/>.</summary>
            protected override RegexRunner CreateInstance() => new Runner();

            /// <summary>Provides the runner that contains the custom logic implementing the specified regular expression.</summary>
            private sealed class Runner : RegexRunner
            {
                /// <summary>Scan the <paramref name="inputSpan"/> starting from base.runtextstart for the next match.</summary>
                /// <param name="inputSpan">The text being scanned by the regular expression.</param>
                protected override void Scan(ReadOnlySpan<char> inputSpan)
                {
                    while (TryFindNextPossibleStartingPosition(inputSpan) &&
                           !TryMatchAtCurrentPosition(inputSpan) &&
                           runtextpos != inputSpan.Length) // runtextpos is incremented by TryFindNextPossibleStartingPosition and TryMatchAtCurrentPosition
                    {
                        runtextpos++;
                        if (RegexConfiguration.s_hasTimeout)
                        {
                            CheckTimeout();
                        }
                    }
                }

                /// <summary>Search <paramref name="inputSpan"/> starting from base.runtextpos for the next location a match could possibly start.</summary>
                /// <param name="inputSpan">The text being scanned by the regular expression.</param>
                /// <returns>true if a possible match was found; false if no more matches are possible.</returns>
                private bool TryFindNextPossibleStartingPosition(ReadOnlySpan<char> inputSpan)
                {
                    int pos = base.runtextpos;

                    // Any possible match is at least 16 characters.
                    if (pos <= inputSpan.Length - 16)
                    {
                        int i = inputSpan.Slice(pos).IndexOfAny(RegexConfiguration.s_indexOfString_8C4CA4223955735B9E82F41C7A872911E6B39AADD5842D235089C1176A3D93DB);
                        if (i >= 0)
                        {
                            base.runtextpos = pos + i;
                            return true;
                        }
                    }

                    base.runtextpos = inputSpan.Length;
                    return false;
                }

                /// <summary>Determine whether <paramref name="inputSpan"/> at base.runtextpos is a match for the regular expression.</summary>
                /// <param name="inputSpan">The text being scanned by the regular expression.</param>
                /// <returns>true if the regular expression matches at the current position; otherwise, false.</returns>
                private bool TryMatchAtCurrentPosition(ReadOnlySpan<char> inputSpan)
                {
                    int pos = base.runtextpos;
                    int start = pos;
                    int currentPos = pos;
                    int matchStart = 0;
                    ReadOnlySpan<char> slice = inputSpan.Slice(pos);

                    // Match '<input', ignoring case
                    if ((uint)slice.Length < 15 || !MemoryExtensions.StartsWith(slice, "<input".AsSpan(), StringComparison.OrdinalIgnoreCase))
                    {
                        return Uncapture(0);
                    }
                    pos = 6;

                    // Match any Unicode whitespace (\s) at least once, then greedily.
                    if ((uint)pos >= (uint)slice.Length || !char.IsWhiteSpace(slice[pos]))
                    {
                        return Uncapture(0);
                    }
                    while ((uint)pos < (uint)slice.Length && char.IsWhiteSpace(slice[pos]))
                    {
                        pos++;
                    }
                    currentPos += pos;
                    int lazyPos = currentPos;
                    goto LazyLoopEnd;

                    // Lazy loop matching any character other than '>' one more time.
                    LazyLoopBacktrack:
                    Uncapture(0);
                    if ((uint)lazyPos >= (uint)inputSpan.Length || inputSpan[lazyPos] == '>')
                    {
                        return false;
                    }
                    lazyPos++;

                    LazyLoopEnd:
                    currentPos = lazyPos;
                    slice = inputSpan.Slice(currentPos);

                    // Match 'type', ignoring case
                    if (!MemoryExtensions.StartsWith(slice, "type".AsSpan(), StringComparison.OrdinalIgnoreCase))
                    {
                        goto LazyLoopBacktrack;
                    }
                    pos = 4;

                    // Greedy loop matching any Unicode whitespace (\s), zero or more times.
                    while ((uint)pos < (uint)slice.Length && char.IsWhiteSpace(slice[pos]))
                    {
                        pos++;
                    }
                    slice = slice.Slice(pos);
                    currentPos += pos;

                    // Match '='
                    if (slice.IsEmpty || slice[0] != '=')
                    {
                        goto LazyLoopBacktrack;
                    }
                    pos = 1;

                    // Greedy loop matching any Unicode whitespace (\s), zero or more times.
                    while ((uint)pos < (uint)slice.Length && char.IsWhiteSpace(slice[pos]))
                    {
                        pos++;
                    }
                    slice = slice.Slice(pos);
                    currentPos += pos;

                    // Match '"'
                    if (slice.IsEmpty || slice[0] != '\"')
                    {
                        goto LazyLoopBacktrack;
                    }
                    currentPos++;
                    slice = inputSpan.Slice(currentPos);
                    matchStart = currentPos;
                    pos = slice.IndexOf('\"');
                    if (pos < 0)
                    {
                        pos = slice.Length;
                    }
                    slice = slice.Slice(pos);
                    currentPos += pos;

                    Capture(1, matchStart, currentPos);

                    // Match '"'
                    if (!MemoryExtensions.StartsWith(slice, "\"".AsSpan()))
                    {
                        goto LazyLoopBacktrack;
                    }
                    pos = 1;

                    // Greedy loop matching any Unicode whitespace (\s), zero or more times.
                    while ((uint)pos < (uint)slice.Length && char.IsWhiteSpace(slice[pos]))
                    {
                        pos++;
                    }
                    slice = slice.Slice(pos);
                    currentPos += pos;

                    // Match "/>"
                    if (!MemoryExtensions.StartsWith(slice, "/>".AsSpan()))
                    {
                        goto LazyLoopBacktrack;
                    }
                    currentPos += 2;

                    base.runtextpos = currentPos;
                    Capture(0, start, currentPos);
                    return true;
                }

                [MethodImpl(MethodImplOptions.AggressiveInlining)]
                private bool Uncapture(int capturePosition)
                {

                    // Unwind any captures.
                    while (Crawlpos() > capturePosition)
                        Uncapture();
                    return false;
                }
            }
        }
    }

    /// <summary>Helper methods used by generated <see cref="Regex"/>-derived implementations.</summary>
    [GeneratedCode("System.Text.RegularExpressions.Generator", "11.0.15.3018")]
    internal static class RegexConfiguration
    {
        /// <summary>Default timeout value set in <see cref="AppContext"/>, or <see cref="Regex.InfiniteMatchTimeout"/> if not explicitly set.</summary>
        internal static readonly TimeSpan s_defaultTimeout = AppContext.GetData("REGEX_DEFAULT_MATCH_TIMEOUT") is TimeSpan timeout ? timeout : Regex.InfiniteMatchTimeout;

        /// <summary>Whether <see cref="AppContext"/> switches have been set in a manner that enables timeout support in <see cref="Regex"/>.</summary>
        internal static readonly bool s_hasTimeout = s_defaultTimeout != Regex.InfiniteMatchTimeout;

#region Cached SearchValues
        internal static readonly SearchValues<char> s_asciiLettersAndDigitsAndKelvinSign = SearchValues.Create("0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ\\^_`abcdefghijklmnopqrstuvwxyz\u212A");


#endregion
        internal static readonly SearchValues<string> s_indexOfString_8C4CA4223955735B9E82F41C7A872911E6B39AADD5842D235089C1176A3D93DB = SearchValues.Create(["<input"], StringComparison.OrdinalIgnoreCase);
    }
}
