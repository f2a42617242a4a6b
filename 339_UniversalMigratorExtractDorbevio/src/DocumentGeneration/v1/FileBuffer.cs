/*
 * Abstract base class for something that maps a source path to a file through GetFile and takes
 * part in disposal. Dispose(bool) only sets a flag, so subclasses add their own cleanup.
 */
using System;
using UniversalMigrator.Extract.Dorbevio.Legacy;
using UniversalMigrator.Extract.Dorbevio.DocumentGeneration.v1;


#nullable enable
namespace UniversalMigrator.Extract.Dorbevio.DocumentGeneration.v1
{
    internal abstract class FileBuffer : DisplayClass, IDisposable
    {
        private bool disposedValue;

        public abstract string GetFile(string SourcePath);

        /// <summary>
        /// The flag stops cleanup from running twice when Dispose is called more than once.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
    }
}
