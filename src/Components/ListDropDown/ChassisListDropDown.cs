namespace ElveBex.Components.ListDropDown
{
    using Classes.Chassis;
    using System.ComponentModel;

    /// <summary>
    /// Drop-down of the chassis read from a ZENDAVO Expert DATEN folder.
    /// </summary>
    public class ChassisListDropDown : ListDropDownBase
    {
        /// <summary>Gets the chassis list item of the selected item.</summary>
        /// <value>The chassis list item of the selected item.</value>
        [Browsable(false)]
        public new ChassisListItem ListItem
        {
            // Cast holds only because the list is filled with nothing but ChassisListItem entries.
            get { return (ChassisListItem)base.ListItem; }
            set { base.ListItem = value; }
        }

        /// <summary>
        /// Creates the worker thread to process the list.
        /// </summary>
        /// <returns>The worker thread.</returns>
        protected override Classes.BackgroundWorkers.BackgroundWorkerBase GetListReader()
        {
            return new ChassisListReader();
        }

        /// <summary>
        /// Initialize the chassis list for the given DATEN folder.
        /// </summary>
        /// <param name="datenFolderPath">The path to the DATEN folder.</param>
        public void Read(string datenFolderPath)
        {
            BeginRead();
            ((ChassisListReader)ListReader).RunWorker(datenFolderPath);
        }

        /// <summary>
        /// Fills the list from the reader's chassis list.
        /// </summary>
        /// <param name="e">The returning result of the reader.</param>
        protected override void BackgroundWorkerPreCompleted(Classes.BackgroundWorkers.BackgroundWorkerCompletedEventArgs e)
        {
            if (!e.Success)
                return;

            BeginUpdate();
            List.Clear();
            foreach (var chassis in ((ChassisListReaderResult)e.Result).ChassisList)
            {
                List.Add(chassis);
            }
            EndUpdate();
        }
    }
}
