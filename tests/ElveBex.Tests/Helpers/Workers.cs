/*
 * Runs a background worker to completion for the tests. It hooks the post-completed event, calls
 * start, and pumps the UI until that event has arrived. It always unhooks the handler before
 * returning the event's arguments.
 */
using System;
using ElveBex.Classes.BackgroundWorkers;

namespace ElveBex.Tests.Helpers
{
    public static class Workers
    {
        /// <summary>
        /// Starts a worker and waits for its completion.
        /// </summary>
        public static BackgroundWorkerCompletedEventArgs Run(BackgroundWorkerBase worker, Action start)
        {
            BackgroundWorkerCompletedEventArgs completed = null;
            EventHandler<BackgroundWorkerCompletedEventArgs> handler = (sender, e) => completed = e;

            // The handler is attached before start() runs, so a worker that finishes at once still
            // has its completion seen.
            worker.BackgroundWorkerPostCompleted += handler;
            try
            {
                start();
                Ui.WaitFor(() => completed != null);
            }
            finally
            {
                worker.BackgroundWorkerPostCompleted -= handler;
            }

            return completed;
        }
    }
}
