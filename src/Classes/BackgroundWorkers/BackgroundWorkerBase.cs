/*
 * Wraps BackgroundWorker with a queue of run requests and a tree of parent and child workers.
 * RunWorker adds a request and starts the oldest one only when this worker is idle and no
 * descendant is running. Any newer request cancels the current run and all descendants, so earlier
 * requests finish as cancelled and only the latest runs to its result. Parents reach children
 * through the cancel and running-query events, while children report started and stopped upward,
 * where the parent retries its queue. Each completion removes the head request, starts the next
 * one, then raises PreCompleted, Stopped and PostCompleted in that order.
 */
namespace ElveBex.Classes.BackgroundWorkers {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using ElveBex.Components.Log;
    
    public class BackgroundWorkerBase : BackgroundWorker {
        /// <summary>
        /// Pending requests, oldest first; the head is the run that is active or about to start,
        /// and it stays in the list until OnRunWorkerCompleted removes it.
        /// </summary>
        private List<BackgroundWorkerArgument> Queue { get; } = new List<BackgroundWorkerArgument>();
        
        /// <summary>
        /// Threshold used by LogAppendLine; each level also passes every more severe entry.
        /// </summary>
        [Category("Behavior")]
        [DefaultValue(typeof(LogLevels), "Messages")]
        [Browsable(true)]
        [Description("Gets or sets the backgroundworker logging threshold.")]
        public LogLevels LogLevel { get; set; } = LogLevels.Messages;
        
        /// <summary>
        /// Hides the base property, so setting it through this type changes only this shadow value;
        /// the constructor fixes the real setting to false.
        /// </summary>
        [Browsable(false)]
        public new bool WorkerReportsProgress { get; set; }
        
        /// <summary>
        /// Hides the base property like WorkerReportsProgress; the real setting stays true so
        /// CancelAsync can be called.
        /// </summary>
        [Browsable(false)]
        public new bool WorkerSupportsCancellation { get; set; }
        
        /// <summary>
        /// Keys into the component's Events list, one per custom event; being static, the same key
        /// objects serve every instance, while each instance keeps its own handlers.
        /// </summary>
        private static readonly object BackgroundWorkerCancelEvent = new object();
        
        private static readonly object BackgroundWorkerIsChildRunningEvent = new object();
        
        private static readonly object BackgroundWorkerCompletedPreEvent = new object();
        
        private static readonly object BackgroundWorkerCompletedPostEvent = new object();
        
        private static readonly object BackgroundWorkerStartedEvent = new object();
        
        private static readonly object BackgroundWorkerStoppedEvent = new object();
        
        /// <summary>
        /// Cancellation must stay enabled because RunWorker and Cancel call CancelAsync, which the
        /// base class rejects otherwise.
        /// </summary>
        public BackgroundWorkerBase() {
            base.WorkerReportsProgress = false;
            base.WorkerSupportsCancellation = true;
        }
        
        /// <summary>
        /// Wires both directions: the parent's cancel and running-query events reach the child, and
        /// the child's start and stop notifications reach the parent. Adding the same child twice
        /// subscribes twice, so each notification is then handled twice. RemoveChild with the same
        /// instance undoes it.
        /// </summary>
        public void AddChild(BackgroundWorkerBase childBackgroundWorkerBase) {
            this.BackgroundWorkerCancel += childBackgroundWorkerBase.ParentBackgroundWorkerCancel;
            this.BackgroundWorkerIsChildRunning += childBackgroundWorkerBase.ParentBackgroundWorkerIsChildRunning;
            childBackgroundWorkerBase.BackgroundWorkerStarted += this.ChildBackgroundWorkerStarted;
            childBackgroundWorkerBase.BackgroundWorkerStopped += this.ChildBackgroundWorkerStopped;
        }
        
        public void RemoveChild(BackgroundWorkerBase childBackgroundWorkerBase) {
            this.BackgroundWorkerCancel -= childBackgroundWorkerBase.ParentBackgroundWorkerCancel;
            this.BackgroundWorkerIsChildRunning -= childBackgroundWorkerBase.ParentBackgroundWorkerIsChildRunning;
            childBackgroundWorkerBase.BackgroundWorkerStarted -= this.ChildBackgroundWorkerStarted;
            childBackgroundWorkerBase.BackgroundWorkerStopped -= this.ChildBackgroundWorkerStopped;
        }
        
        [Browsable(false)]
        public event EventHandler<BackgroundWorkerCancelEventArgs> BackgroundWorkerCancel {
            add {
                this.Events.AddHandler(BackgroundWorkerCancelEvent, value);
            }
            remove {
                this.Events.RemoveHandler(BackgroundWorkerCancelEvent, value);
            }
        }
        
        protected virtual void OnBackgroundWorkerCancel(BackgroundWorkerCancelEventArgs e) {
            var handler = ((EventHandler<BackgroundWorkerCancelEventArgs>)(this.Events[BackgroundWorkerCancelEvent]));
            if ((handler != null)) {
                handler(this, e);
            }
        }
        
        /// <summary>
        /// Lets a parent's cancellation cascade: Cancel raises this worker's own cancel event in
        /// turn, so the request travels down the whole subtree.
        /// </summary>
        public void ParentBackgroundWorkerCancel(object sender, EventArgs e) {
            this.Cancel();
        }
        
        /// <summary>
        /// CancelAsync is skipped when a cancel is already pending, but the event is raised every
        /// time, so children are cancelled even when this worker is idle.
        /// </summary>
        public void Cancel() {
            if ((!this.CancellationPending)) {
                this.CancelAsync();
            }
            this.OnBackgroundWorkerCancel(new BackgroundWorkerCancelEventArgs());
        }
        
        [Browsable(false)]
        public event EventHandler<BackgroundWorkerIsChildRunningEventArgs> BackgroundWorkerIsChildRunning {
            add {
                this.Events.AddHandler(BackgroundWorkerIsChildRunningEvent, value);
            }
            remove {
                this.Events.RemoveHandler(BackgroundWorkerIsChildRunningEvent, value);
            }
        }
        
        protected virtual void OnBackgroundWorkerIsChildRunning(BackgroundWorkerIsChildRunningEventArgs e) {
            var handler = ((EventHandler<BackgroundWorkerIsChildRunningEventArgs>)(this.Events[BackgroundWorkerIsChildRunningEvent]));
            if ((handler != null)) {
                handler(this, e);
            }
        }
        
        /// <summary>
        /// ORs in rather than assigning, so one running child among several keeps the answer true;
        /// the recursive IsChildRunning makes the query cover all descendants.
        /// </summary>
        public void ParentBackgroundWorkerIsChildRunning(object sender, BackgroundWorkerIsChildRunningEventArgs e) {
            e.IsRunning |= (this.IsRunning || this.IsChildRunning);
        }
        
        /// <summary>
        /// True while a run is active or requests are still waiting in the queue.
        /// </summary>
        [Browsable(false)]
        public bool IsRunning {
            get {
                return (this.IsBusy || (this.Queue.Count > 0));
            }
        }
        
        /// <summary>
        /// Asks the children through the event; when no child is subscribed, no handler runs and
        /// the value stays as the new args were created.
        /// </summary>
        [Browsable(false)]
        public bool IsChildRunning {
            get {
                BackgroundWorkerIsChildRunningEventArgs eventArgs = new BackgroundWorkerIsChildRunningEventArgs();
                this.OnBackgroundWorkerIsChildRunning(eventArgs);
                return eventArgs.IsRunning;
            }
        }
        
        [Category("BackgroundWorker")]
        [Browsable(true)]
        [Description("Raised when the backgroundworker has completed before stopping (either through success, failure or cancellation).")]
        public event EventHandler<BackgroundWorkerCompletedEventArgs> BackgroundWorkerPreCompleted {
            add {
                this.Events.AddHandler(BackgroundWorkerCompletedPreEvent, value);
            }
            remove {
                this.Events.RemoveHandler(BackgroundWorkerCompletedPreEvent, value);
            }
        }
        
        protected virtual void OnBackgroundWorkerPreCompleted(BackgroundWorkerCompletedEventArgs e) {
            var handler = ((EventHandler<BackgroundWorkerCompletedEventArgs>)(this.Events[BackgroundWorkerCompletedPreEvent]));
            if ((handler != null)) {
                handler(this, e);
            }
        }
        
        [Category("BackgroundWorker")]
        [Browsable(true)]
        [Description("Raised when the backgroundworker has completed after stopping (either through success, failure or cancellation).")]
        public event EventHandler<BackgroundWorkerCompletedEventArgs> BackgroundWorkerPostCompleted {
            add {
                this.Events.AddHandler(BackgroundWorkerCompletedPostEvent, value);
            }
            remove {
                this.Events.RemoveHandler(BackgroundWorkerCompletedPostEvent, value);
            }
        }
        
        protected virtual void OnBackgroundWorkerPostCompleted(BackgroundWorkerCompletedEventArgs e) {
            var handler = ((EventHandler<BackgroundWorkerCompletedEventArgs>)(this.Events[BackgroundWorkerCompletedPostEvent]));
            if ((handler != null)) {
                handler(this, e);
            }
        }
        
        [Category("BackgroundWorker")]
        [Browsable(true)]
        [Description("Raised when the backgroundworker or one of its child backgroundworkers has started.")]
        public event EventHandler<BackgroundWorkerStartedEventArgs> BackgroundWorkerStarted {
            add {
                this.Events.AddHandler(BackgroundWorkerStartedEvent, value);
            }
            remove {
                this.Events.RemoveHandler(BackgroundWorkerStartedEvent, value);
            }
        }
        
        protected virtual void OnBackgroundWorkerStarted(BackgroundWorkerStartedEventArgs e) {
            EventHandler<BackgroundWorkerStartedEventArgs> eventHandler = ((EventHandler<BackgroundWorkerStartedEventArgs>)(this.Events[BackgroundWorkerStartedEvent]));
            if ((eventHandler != null)) {
                eventHandler(this, e);
            }
        }
        
        [Category("BackgroundWorker")]
        [Browsable(true)]
        [Description("Raised when the backgroundworker or one of its child backgroundworkers has completed (either through success, failure or cancellation).")]
        public event EventHandler<BackgroundWorkerStoppedEventArgs> BackgroundWorkerStopped {
            add {
                this.Events.AddHandler(BackgroundWorkerStoppedEvent, value);
            }
            remove {
                this.Events.RemoveHandler(BackgroundWorkerStoppedEvent, value);
            }
        }
        
        protected virtual void OnBackgroundWorkerStopped(BackgroundWorkerStoppedEventArgs e) {
            var handler = ((EventHandler<BackgroundWorkerStoppedEventArgs>)(this.Events[BackgroundWorkerStoppedEvent]));
            if ((handler != null)) {
                handler(this, e);
            }
        }
        
        /// <summary>
        /// Started is raised with true here, while child starts are relayed with default args,
        /// letting handlers tell the two apart.
        /// </summary>
        public void RunWorker(BackgroundWorkerArgument argument) {
            this.OnBackgroundWorkerStarted(new BackgroundWorkerStartedEventArgs(true));
            this.Queue.Add(argument);
            this.RunWorker();
        }
        
        /// <summary>
        /// Starts the head request when nothing in this subtree is active. If more requests are
        /// waiting, the new run is cancelled at once so the queue moves on toward the newest.
        /// Cancel comes after RunWorkerAsync so the request applies to that run. When busy or a
        /// child is active, it cancels if a child is holding things up or newer requests exist;
        /// with one request and this worker busy, it waits. Example: queuing A while idle starts A;
        /// queuing B then cancels A, and A's completion starts B.
        /// </summary>
        private void RunWorker() {
            if ((this.Queue.Count == 0)) {
                return;
            }
            if ((!this.IsBusy && !this.IsChildRunning)) {
                this.RunWorkerAsync(this.Queue[0]);
                if ((this.Queue.Count > 1)) {
                    this.Cancel();
                }
            }
            else if ((!this.IsBusy || (this.Queue.Count > 1))) {
                this.Cancel();
            }
        }
        
        /// <summary>
        /// Marks the run cancelled whenever cancellation was requested, even if the DoWork handler
        /// ignored the flag, so the completed args report Cancelled.
        /// </summary>
        protected override void OnDoWork(DoWorkEventArgs e) {
            base.OnDoWork(e);
            e.Cancel |= this.CancellationPending;
        }
        
        /// <summary>
        /// Reports the head request as cancelled when its run was cancelled or a newer request is
        /// waiting; otherwise it reports the error or the result. e.Result is read only in the last
        /// branch because reading it after a cancellation or an error throws. A result that is not
        /// a BackgroundWorkerResult becomes null.
        /// </summary>
        protected override void OnRunWorkerCompleted(RunWorkerCompletedEventArgs e) {
            BackgroundWorkerArgument argument = this.Queue[0];
            BackgroundWorkerCompletedEventArgs eventArgs;
            if ((e.Cancelled || (this.Queue.Count > 1))) {
                eventArgs = new BackgroundWorkerCompletedEventArgs(argument, true);
            }
            else {
                if ((e.Error != null)) {
                    eventArgs = new BackgroundWorkerCompletedEventArgs(argument, e.Error);
                }
                else {
                    eventArgs = new BackgroundWorkerCompletedEventArgs(argument, (e.Result as BackgroundWorkerResult));
                }
            }
            // The head must be removed before RunWorker so the next request becomes Queue[0]; that
            // next run can already be busy while the three events below are raised.
            this.Queue.RemoveAt(0);
            base.OnRunWorkerCompleted(e);
            this.RunWorker();
            // Pre-completed handlers run before the stop notice reaches the parents, and
            // post-completed handlers run after it.
            this.OnBackgroundWorkerPreCompleted(eventArgs);
            this.OnBackgroundWorkerStopped(new BackgroundWorkerStoppedEventArgs(true));
            this.OnBackgroundWorkerPostCompleted(eventArgs);
        }
        
        private void ChildBackgroundWorkerStarted(object sender, BackgroundWorkerStartedEventArgs e) {
            this.OnBackgroundWorkerStarted(new BackgroundWorkerStartedEventArgs());
        }
        
        /// <summary>
        /// A parent may have been waiting for this child to finish, so its queue is retried before
        /// the stop is passed further up.
        /// </summary>
        private void ChildBackgroundWorkerStopped(object sender, BackgroundWorkerStoppedEventArgs e) {
            this.RunWorker();
            this.OnBackgroundWorkerStopped(new BackgroundWorkerStoppedEventArgs());
        }
        
        /// <summary>
        /// Writes to the shared Log only when LogLevel allows it; this overload passes a null path
        /// and LogPathType.None.
        /// </summary>
        public void LogAppendLine(string description, LogSeverity severity) {
            this.LogAppendLine(description, severity, null, LogPathType.None);
        }
        
        public void LogAppendLine(string description, LogSeverity severity, string path, LogPathType pathType) {
            // Messages passes Error, Warning and Info; Warnings drops Info; Errors keeps only
            // Error; None writes nothing, and any other severity is never written at any level.
            switch (this.LogLevel) {
                case LogLevels.None:
                    break;
                case LogLevels.Errors:
                    if ((severity == LogSeverity.Error)) {
                        Log.AppendLine(description, severity, path, pathType);
                    }
                    break;
                case LogLevels.Warnings:
                    if (((severity == LogSeverity.Error) || (severity == LogSeverity.Warning))) {
                        Log.AppendLine(description, severity, path, pathType);
                    }
                    break;
                case LogLevels.Messages:
                    if (((severity == LogSeverity.Error) 
                                || ((severity == LogSeverity.Info) || (severity == LogSeverity.Warning)))) {
                        Log.AppendLine(description, severity, path, pathType);
                    }
                    break;
                default:
                    break;
            }
        }
        
        /// <summary>
        /// Ordered from silent to most verbose; each level passes what the level below passes plus
        /// one more severity.
        /// </summary>
        public enum LogLevels {
            None = 0,
            Errors = 1,
            Warnings = 2,
            Messages = 3,
        }
    }
}
