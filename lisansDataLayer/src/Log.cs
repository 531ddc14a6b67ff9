/*
 * Appends each message as one line to a text file in the working directory.
 */
using System.IO;

namespace lisansDataLayer
{
    public static class Log
    {
        public static void LogSet(string msg)
        {
            StreamWriter streamWriter = new StreamWriter("HYM GBS.txt", true);
            streamWriter.WriteLine(msg);
            streamWriter.Close();
        }
    }
}
