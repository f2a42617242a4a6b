/*
 * Base exception that carries a readable Message and a separate Code string, both set once at
 * construction.
 */
using System;

namespace UniversalMigrator.Storage;

public class FrameException : Exception
{
    public FrameException(string Message, string Code) : base(Message)
    {
        this.Code = Code;
    }

    public string Code { get; }
}
