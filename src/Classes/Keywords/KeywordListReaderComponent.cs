/*
 * Adds to KeywordListReader a designer-visible KeywordList and a flag telling whether the last
 * read finished with a result. Read clears the flag before starting the worker. The completion
 * handler stores the list and sets the flag before the base class logs.
 */
using System.ComponentModel;
using ElveBex.Classes.BackgroundWorkers;
using ElveBex.Classes.FileReaders;

namespace ElveBex.Classes.Keywords
{
    public class KeywordListReaderComponent : KeywordListReader
    {
        private bool _isSetKeywordList;

        [Category("KeywordList")]
        [Browsable(true)]
        [Description("The keyword list associated with the control.")]
        public KeywordList KeywordList { get; set; }

        [Browsable(false)]
        public bool IsSetKeywordList
        {
            // False between Read and completion, and after Clear, even though KeywordList still
            // holds the previous list.
            get { return _isSetKeywordList && KeywordList != null; }
        }
        
        public void Clear()
        {
            _isSetKeywordList = false;
        }

        public void Read(string chassisFolderPath, string swtIndex, KeywordListTypes keywordListType)
        {
            Clear();
            RunWorker(chassisFolderPath, swtIndex, keywordListType);
        }

        protected override void OnBackgroundWorkerPreCompleted(BackgroundWorkerCompletedEventArgs e)
        {
            var result = e.Result as KeywordListReaderResult;
            if (result != null)
            {
                KeywordList = result.KeywordList;
                _isSetKeywordList = true;
            }

            base.OnBackgroundWorkerPreCompleted(e);
        }
    }
}
