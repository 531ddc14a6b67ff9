using System;
using System.IO;

namespace Business.Concrete.Tools.Logs
{
    /// <summary>
    /// TSM bağlantısı ve sipariş işlemleri günlüğü. Zamanlayıcı ve SignalR iş parçacıklarından
    /// çağrıldığı için yazma kilitlidir; hata fırlatmaz.
    /// </summary>
    public static class TsmLog
    {
        private static readonly object locker = new object();
        private static string logFilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "ObleNo", "TsmLog.txt");

        public static void Log(string message)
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
