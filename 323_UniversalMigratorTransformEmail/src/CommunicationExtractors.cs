/*
 * Holds one shared instance per extractor kind, created once in the static constructor, and picks
 * one by file extension. All tries Msg before Eml. FromExtension strips every leading dot, so
 * '..eml' maps to Eml, and extensions matching neither format map to None.
 */
using System.Collections.Immutable;
using System.Collections.Concurrent;


namespace UniversalMigrator.Transform.Email
{
    public static class CommunicationExtractors
    {
        public static CommunicationExtractor All { get; }
        public static CommunicationExtractor Eml { get; }
        public static CommunicationExtractor Msg { get; }
        public static CommunicationExtractor None { get; }
        
        static CommunicationExtractors()
        {
            Eml = new CommunicationExtractor_Eml();
            Msg = new CommunicationExtractor_Msg();
            All = new CommunicationExtractor_Aggregate(Msg, Eml);
            None = new CommunicationExtractor_None();
        }
        public static CommunicationExtractor FromExtension(string Ext)
        {
            // A null extension throws here on StartsWith.
            for (; Ext.StartsWith(@".", StringComparison.InvariantCultureIgnoreCase); Ext = Ext.Substring(1))
            {
            }
            var ret = None;
            if (Ext.AsText().Equals("eml"))
                ret = Eml;
            else if (Ext.AsText().Equals("msg"))
                ret = Msg;
            return ret;
        }

    }
}
