// Stand-in for the accounting system's launcher (JonasAPI), a host program that cannot run here.
// Launch() does not start the accounting import; it records the launch as one line in launch.log
// in WorkingDirectory, so that what would have been started can be seen.
using System;
using System.IO;

namespace JonasAPI
{
    public class clsLauncher
    {
        public string JonasPvxPath { get; set; }
        public string JonasINIPath { get; set; }
        public string WorkingDirectory { get; set; }
        public string JonasAppName { get; set; }
        public string JonasUser { get; set; }
        public string UserPwd { get; set; }
        public string Argument { get; set; }
        public bool WaitForExit { get; set; }

        /// <summary>
        /// One line: time, application name, user and argument. The password is never written.
        /// </summary>
        public void Launch()
        {
            File.AppendAllText(Path.Combine(WorkingDirectory, "launch.log"),
                string.Format("{0}\t{1}\t{2}\t{3}{4}", DateTime.Now, JonasAppName, JonasUser, Argument, Environment.NewLine));
        }
    }
}
