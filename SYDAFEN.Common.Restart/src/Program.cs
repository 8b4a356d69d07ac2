using System;
using System.Diagnostics;

namespace SYDAFEN.Common.Restart
{
    /// <summary>
    /// Waits for the process with the given id to end, then starts the given program; if reading
    /// the id or starting the program fails, asks the user to restart by hand.
    /// </summary>
    class Program
    {
        /// <summary>
        /// arg[0] = application id
        /// arg[1] = application path
        /// </summary>
        static void Main(string[] args)
        {
            Console.WriteLine(args[0] + " " + args[1]);

            try
            {
                var id = Convert.ToInt32(args[0]);
                try
                {
                    // If no process has this id, it has already exited; the error is swallowed so
                    // the restart still happens.
                    var process = Process.GetProcessById(id);
                    process.WaitForExit();
                    // Under Mono, WaitForExit returns at once for a process that is not its child: poll until it ends.
                    while (!process.HasExited)
                        System.Threading.Thread.Sleep(100);
                }
                catch
                {
                }
                finally
                {
                    // Runs in finally so the program starts whether or not the wait succeeded.
                    new Process {StartInfo = {FileName = args[1]}}.Start();
                }
            }
            catch
            {
                Console.WriteLine("Unable to Restart the application.  You must restart it.");
            }
        }
    }
}
