/*
 * Appends timestamped lines to Log.txt under the local application data folder, creating the
 * folder when it is missing. The lock makes writers in this process take turns, and every failure
 * is swallowed, so Write never throws.
 */
using System;
using System.IO;

namespace Core.Log
{
    public static class Log
    {
        private static readonly object locker = new object();
        private static string logFilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "ObleNo", "Log.txt");

        public static void Write(string message)
        {
            try
            {
                lock (locker)
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(logFilePath));
                    File.AppendAllText(logFilePath, $"{DateTime.Now}: {message}{Environment.NewLine}");
                }
            }
            catch (Exception) { }
        }
    }
}
