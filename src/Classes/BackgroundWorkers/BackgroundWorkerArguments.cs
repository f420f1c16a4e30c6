/*
 * Event-argument types for a background worker's lifecycle. The completed arguments record one of
 * three outcomes (cancelled, failed with an exception, or succeeded with a result) alongside the
 * original argument.
 */
using System;

namespace ElveBex.Classes.BackgroundWorkers
{
    public class BackgroundWorkerCompletedEventArgs : EventArgs
    {
        public bool Success { get; }
        public bool Cancelled { get; }

        public Exception Exception { get; }

        public BackgroundWorkerArgument Argument { get; }

        public BackgroundWorkerResult Result { get; }

        public BackgroundWorkerCompletedEventArgs(BackgroundWorkerArgument argument, bool cancelled)
        {
            Argument = argument;
            Cancelled = cancelled;
        }

        public BackgroundWorkerCompletedEventArgs(BackgroundWorkerArgument argument, Exception exception)
        {
            Argument = argument;
            Exception = exception;
        }

        /// <summary>
        /// Only this constructor sets Success, so a cancelled or failed run reports false.
        /// </summary>
        public BackgroundWorkerCompletedEventArgs(BackgroundWorkerArgument argument, BackgroundWorkerResult result)
        {
            Argument = argument;
            Result = result;
            Success = true;
        }

        /// <summary>
        /// Uses the innermost exception's message with newlines turned into spaces. Example: an
        /// outer exception wrapping "Denied.\r\nRetry" gives "Denied. Retry".
        /// </summary>
        public string ExceptionMessage => (Exception == null) ? null : GetExceptionMessage(Exception).Replace(Environment.NewLine, " ");

        private string GetExceptionMessage(Exception exception)
        {
            return (exception.InnerException == null) ? exception.Message : GetExceptionMessage(exception.InnerException);
        }
    }

    /// <summary>
    /// BackgroundWorkerArgument and BackgroundWorkerResult have no members of their own.
    /// </summary>
    public class BackgroundWorkerArgument
    {
    }

    public class BackgroundWorkerResult
    {
    }

    public class BackgroundWorkerIsChildRunningEventArgs : EventArgs
    {
        /// <summary>
        /// Settable, so an event handler can report back whether a child is running.
        /// </summary>
        public bool IsRunning { get; set; }
    }

    public class BackgroundWorkerStartedEventArgs : EventArgs
    {
        public bool IsSenderInitiated { get; }

        public BackgroundWorkerStartedEventArgs()
        {
        }

        public BackgroundWorkerStartedEventArgs(bool isSenderInitiated)
        {
            IsSenderInitiated = isSenderInitiated;
        }
    }

    public class BackgroundWorkerCancelEventArgs : EventArgs
    {
    }

    public class BackgroundWorkerStoppedEventArgs : EventArgs
    {
        public bool IsSenderInitiated { get; }

        public BackgroundWorkerStoppedEventArgs()
        {
        }

        public BackgroundWorkerStoppedEventArgs(bool isSenderInitiated)
        {
            IsSenderInitiated = isSenderInitiated;
        }
    }
}
