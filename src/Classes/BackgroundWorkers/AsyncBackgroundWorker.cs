/*
 * Exposes RunWorkerAsync under the name RunWorker.
 */
using System.ComponentModel;

namespace ElveBex.Classes.BackgroundWorkers
{
    public class AsyncBackgroundWorker : BackgroundWorker
    {
        public void RunWorker()
        {
            RunWorkerAsync();
        }
    }
}
