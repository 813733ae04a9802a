using System;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace FendeDor.Tests
{
    /// <summary>
    /// Runs forms on one thread with its own message loop, as the host program does, so a form's
    /// awaits never wait on a test's thread.
    /// </summary>
    internal static class Ui
    {
        private static readonly Lazy<Control> loop = new Lazy<Control>(() =>
        {
            Control control = null;
            var ready = new ManualResetEvent(false);
            var thread = new Thread(() =>
            {
                control = new Control();
                control.CreateControl();
                ready.Set();
                Application.Run();
            }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            ready.WaitOne();
            return control;
        });

        public static void Run(Action action) => loop.Value.Invoke(action);

        /// <summary>Runs work on the form thread, pumping its messages until the task ends.</summary>
        public static T Run<T>(Func<Task<T>> work)
        {
            T result = default(T);
            Run(() =>
            {
                var task = work();
                PumpUntil(() => task.IsCompleted, 30000);
                result = task.GetAwaiter().GetResult();
            });
            return result;
        }

        public static bool PumpUntil(Func<bool> done, int milliseconds = 10000)
        {
            var watch = Stopwatch.StartNew();
            while (!done() && watch.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return done();
        }
    }
}
