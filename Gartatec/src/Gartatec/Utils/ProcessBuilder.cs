/*
 * Each setter writes one setting onto the same held Process and returns the builder, so calls
 * chain in any order before Build hands that process out.
 */
using System.Diagnostics;

namespace GARTATEC.Utils
{
    /// <summary>
    /// Sets up an external program to run; Build gives the process, not yet started.
    /// </summary>
    public class ProcessBuilder
    {
        /// <summary>
        /// Made once per builder; Build returns this same object each time it is called, so it
        /// holds every setting made so far.
        /// </summary>
        private readonly Process _process = new Process();

        public ProcessBuilder SetProcessPath(string path)
        {
            _process.StartInfo.FileName = path;
            return this;
        }

        public ProcessBuilder SetProcessArguments(string arguments)
        {
            _process.StartInfo.Arguments = arguments;
            return this;
        }

        public ProcessBuilder UseShellExecute(bool useShellExecute)
        {
            _process.StartInfo.UseShellExecute = useShellExecute;
            return this;
        }

        public ProcessBuilder ShowWindow(bool showWindow)
        {
            // Inverted: ShowWindow(true) sets CreateNoWindow to false.
            _process.StartInfo.CreateNoWindow = !showWindow;
            return this;
        }

        /// <summary>
        /// ProcessExecutor calls BeginOutputReadLine, which needs this true, and redirecting needs
        /// UseShellExecute(false).
        /// </summary>
        public ProcessBuilder RedirectStandardOutput(bool redirect)
        {
            _process.StartInfo.RedirectStandardOutput = redirect;
            return this;
        }

        /// <summary>
        /// Whether the process raises Exited when it ends.
        /// </summary>
        public ProcessBuilder RaiseExitEvent(bool raise)
        {
            _process.EnableRaisingEvents = raise;
            return this;
        }

        public Process Build()
        {
            return _process;
        }
    }
}
