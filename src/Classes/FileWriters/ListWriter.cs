/*
 * Writes the common header of exported text lists and logs each export. WriteText emits a product
 * line, two blank lines and aligned "Output" and "Chassis" properties. It then returns false, so
 * subclasses can call it first and append their own lines. The completion hook logs the file name
 * with the list type from GetListType, lower-cased and passed through Common.Plural unless
 * UseExactListType is overridden to return true.
 */
using System.IO;

namespace ElveBex.Classes.FileWriters
{
    public abstract class ListWriter : TextFileWriter
    {
        public enum SortModes { None = 0, Keyword = 1 }
        public enum KeywordListTypes { Fsw, Psw, Asw, None }

        /// <summary>
        /// Fixed left-aligned width for property names, so the " : " separators line up.
        /// </summary>
        private const int PropertyNameWidth = 12;

        protected abstract string GetListType(FileWriterArgument argument);

        protected override bool WriteText(StreamWriter streamWriter, FileWriterArgument argument, FileWriterResult result)
        {
            streamWriter.WriteLine($"Generated with {AssemblyInfo.Product} version {AssemblyInfo.Version.ToString(3)} — {AssemblyInfo.Copyright.ToLower()} {AssemblyInfo.Company}");
            streamWriter.WriteLine();
            streamWriter.WriteLine();
            streamWriter.WriteLine(GetListProperty("Output", Common.Plural(GetListType(argument))));
            streamWriter.WriteLine(GetListProperty("Chassis", ((ListWriterArgument)argument).Chassis));
            return false;
        }

        protected override void OnBackgroundWorkerPreCompleted(BackgroundWorkers.BackgroundWorkerCompletedEventArgs e)
        {
            if (e.Result is ListWriterResult)
            {
                // Only the file name appears in the message text, while the full path is passed
                // with LogPathType.TextFile.
                LogAppendLine($"Exported {(UseExactListType ? GetListType((FileWriterArgument)e.Argument) : Common.Plural(GetListType((FileWriterArgument)e.Argument).ToLowerInvariant()))} to \"{Path.GetFileName(((ListWriterArgument)e.Argument).FilePath)}\".", Components.Log.LogSeverity.Info, ((ListWriterArgument)e.Argument).FilePath, Components.Log.LogPathType.TextFile);
            }
            base.OnBackgroundWorkerPreCompleted(e);
        }

        protected virtual bool UseExactListType { get { return false; } }
        
        protected string GetKeywordListType(KeywordListTypes keywordListType)
        {
            // None, and any other value, map to the generic "Keyword".
            switch (keywordListType)
            {
                case KeywordListTypes.Fsw: return "Function Keyword";
                case KeywordListTypes.Psw: return "Parameter Keyword";
                case KeywordListTypes.Asw: return "Option Keyword";
                default: return "Keyword";
            }
        }

        /// <summary>
        /// The interpolation builds the format "{0,-12} : {1}", so "Chassis" is padded to 12
        /// characters, as in "Chassis      : abc".
        /// </summary>
        protected string GetListProperty(string propertyName, string propertyValue) { return string.Format($"{{0,-{PropertyNameWidth}}} : {{1}}", propertyName, propertyValue); }
    }
    
	abstract public class ListWriterArgument : TextFileWriterArgument
	{
		public ListWriter.SortModes SortMode { get; }
		public string Chassis { get; }
		public bool ShowTranslations { get; }
		protected ListWriterArgument(string path, ListWriter.SortModes sortMode, string chassis, bool showTranslations) : base(path)
		{
			SortMode = sortMode;
			Chassis = chassis;
			ShowTranslations = showTranslations;
		}
	}
	
	abstract public class ListWriterResult : TextFileWriterResult
	{
		protected ListWriterResult() : base()
		{
		}
	}
}
