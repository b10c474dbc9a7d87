using System;
using System.IO;

namespace Common
{
    /// <summary>
    /// 错误日志
    /// </summary>
    public static class LogFile
    {
        public static string ErrFile => ConfigSerializer.BesideProgram("Error.log");

        private static readonly object _lock = new object();

        public static void LogErr(string msg)
        {
            lock (_lock)
            {
                try
                {
                    File.AppendAllText(ErrFile, $"{DateTime.Now:yyyy-MM-dd HH:mm:ss.fff} {msg}{Environment.NewLine}");
                }
                catch (IOException)
                {
                    // A log that cannot be written must not stop the caller.
                }
            }
        }
    }
}
