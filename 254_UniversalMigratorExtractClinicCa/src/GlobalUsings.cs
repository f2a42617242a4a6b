// The agents name the stream that their conversions yield by a short name of its own.
global using EmittableAsync = System.Collections.Generic.IAsyncEnumerable<object>;
