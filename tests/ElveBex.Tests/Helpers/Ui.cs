using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace ElveBex.Tests.Helpers
{
    /// <summary>
    /// Runs test code on one long-lived STA thread, the way the program runs on its UI thread, and
    /// pumps its messages while a test waits.
    /// </summary>
    public static class Ui
    {
        private static readonly BlockingCollection<Action> Queue = new BlockingCollection<Action>();

        static Ui()
        {
            var thread = new Thread(() =>
            {
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                foreach (var action in Queue.GetConsumingEnumerable())
                    action();
            }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        /// <summary>
        /// The dialog answerers of the running test; they end with it.
        /// </summary>
        private static readonly List<System.Windows.Forms.Timer> DialogAnswerers = new List<System.Windows.Forms.Timer>();

        public static void Run(Action action)
        {
            Exception exception = null;
            using (var done = new ManualResetEventSlim())
            {
                Queue.Add(() =>
                {
                    try { action(); }
                    catch (Exception e) { exception = e; }
                    finally
                    {
                        DialogAnswerers.ForEach(timer => timer.Dispose());
                        DialogAnswerers.Clear();
                        done.Set();
                    }
                });
                done.Wait();
            }

            if (exception != null)
                ExceptionDispatchInfo.Capture(exception).Throw();
        }

        /// <summary>
        /// Pumps messages until the condition holds; fails after the timeout.
        /// </summary>
        public static void WaitFor(Func<bool> condition, int timeoutMilliseconds = 20000)
        {
            var stopwatch = Stopwatch.StartNew();
            while (!condition())
            {
                if (stopwatch.ElapsedMilliseconds > timeoutMilliseconds)
                    throw new TimeoutException("The condition was not met in time.");

                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Answers the next modal dialogs (file dialogs included) in turn with their accept (true)
        /// or cancel button, as a user would.
        /// </summary>
        public static void AnswerDialogs(params bool[] answers)
        {
            var next = 0;
            Form answered = null;
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            DialogAnswerers.Add(timer);
            timer.Tick += (sender, e) =>
            {
                var dialog = Application.OpenForms.Cast<Form>().LastOrDefault(form => form.Modal && form.Visible && form != answered);
                if (dialog == null)
                    return;

                answered = dialog;
                (answers[next++] ? dialog.AcceptButton : dialog.CancelButton).PerformClick();
                if (next == answers.Length)
                    timer.Dispose();
            };
            timer.Start();
        }

        /// <summary>
        /// Pumps messages for a while, so that what was posted has run.
        /// </summary>
        public static void Pump(int milliseconds = 200)
        {
            var stopwatch = Stopwatch.StartNew();
            while (stopwatch.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }
    }
}
