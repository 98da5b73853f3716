/*
 * Appends lines to a log file under a lock, size-capped with a single archive. Before each write,
 * a file at or over the cap is moved to the same path plus ".1", replacing any older archive. The
 * file is reopened for each line with sharing that lets other processes read, write or delete it.
 * Any failure while appending is caught and dropped.
 */
using System;
using System.IO;
using System.Text;

namespace Foundation.Core
{
    public sealed class CappedSharedLogSink
    {
        private readonly string _logFilePath;
        private readonly long _maxBytes;
        private readonly object _sync = new();

        public CappedSharedLogSink(string logFilePath, long maxBytes = 4 * 1024 * 1024)
        {
            _logFilePath = AppEnvironment.NormalizeLongPath(logFilePath);
            // The cap is never below 64 KiB; the default is 4 MiB.
            _maxBytes = Math.Max(64 * 1024, maxBytes);
        }

        public void AppendLine(string line)
        {
            lock (_sync)
            {
                try
                {
                    var dir = Path.GetDirectoryName(_logFilePath);
                    if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);

                    var fi = new FileInfo(_logFilePath);
                    // The size is checked before appending, so the file can end up one line over
                    // the cap.
                    if (fi.Exists && fi.Length >= _maxBytes)
                    {
                        var archivePath = _logFilePath + ".1";
                        File.Move(_logFilePath, archivePath, overwrite: true);
                    }

                    using var fs = new FileStream(_logFilePath, FileMode.Append, FileAccess.Write, FileShare.ReadWrite | FileShare.Delete);
                    var bytes = Encoding.UTF8.GetBytes(line + Environment.NewLine);
                    fs.Write(bytes, 0, bytes.Length);
                }
                catch { }
            }
        }
    }
}
