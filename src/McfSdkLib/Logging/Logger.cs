/*
 * Keeps a single static writer behind one lock, so opening, closing and every log line are
 * serialized across threads. Initialize closes any open file before opening the next one, so
 * calling it again switches files rather than leaving a writer open. Each level method passes the
 * caller's member name, which the compiler fills in, and its level tag to the shared Write.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using McfSdkLib.Models.Enums;

namespace McfSdkLib.Logging
{
    /// <summary>
    /// Writes timestamped lines with their level to one log file per app, from Initialize to FinalizeLogger.
    /// Lines written while no file is open are dropped.
    /// </summary>
    public static class Logger
    {
        private static readonly object Sync = new object();
        private static StreamWriter writer;

        public static void Initialize(AppId appId, string packageFamilyName)
        {
            lock (Sync)
            {
                writer?.Dispose();
                // The folder is McfSdk\Logs under local application data, and the file is named
                // after the app id, e.g. ContinuityExample.log. CreateDirectory does nothing if
                // the folder exists.
                var folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "McfSdk", "Logs");
                Directory.CreateDirectory(folder);
                // Opened in append mode, so earlier runs are kept. AutoFlush pushes each line to
                // the file as it is written.
                writer = new StreamWriter(Path.Combine(folder, $"{appId}.log"), true) { AutoFlush = true };
            }
            // Written after the new writer is set, so this line lands in the new file.
            LogInfo($"Logger initialized for {appId} ({packageFamilyName})");
        }

        public static void FinalizeLogger()
        {
            lock (Sync)
            {
                writer?.Dispose();
                // Clearing the field makes later log calls no-ops through writer?.
                writer = null;
            }
        }

        public static void LogDebug(string message, [CallerMemberName] string member = "") => Write("DEBUG", member, message);

        public static void LogInfo(string message, [CallerMemberName] string member = "") => Write("INFO", member, message);

        public static void LogWarn(string message, [CallerMemberName] string member = "") => Write("WARN", member, message);

        public static void LogError(string message, [CallerMemberName] string member = "") => Write("ERROR", member, message);

        /// <summary>
        /// A null exception writes an empty message.
        /// </summary>
        public static void LogException(Exception e, [CallerMemberName] string member = "") => Write("ERROR", member, e?.ToString());

        private static void Write(string level, string member, string message)
        {
            lock (Sync)
            {
                // Each line holds the local date, the time to milliseconds, the level in brackets,
                // the member and the message.
                writer?.WriteLine($"{DateTime.Now:yyyy-MM-dd HH:mm:ss.fff} [{level}] {member}: {message}");
            }
        }
    }
}
