/*
 * Extends the list header with a "Module" property for lists tied to one module. WriteText calls
 * the ListWriter header first, so Module follows Chassis. It returns false because neither step
 * cancels. The argument must be a NestedListWriterArgument or the cast throws.
 */
using System.IO;

namespace ElveBex.Classes.FileWriters
{
    public abstract class NestedListWriter : ListWriter
    {
        protected override bool WriteText(StreamWriter streamWriter, FileWriterArgument argument, FileWriterResult result)
        {
            base.WriteText(streamWriter, argument, result);
            streamWriter.WriteLine(GetListProperty("Module", ((NestedListWriterArgument)argument).Module));
            return false;
        }
    }
    
	abstract public class NestedListWriterArgument : ListWriterArgument
	{
		public string Module { get; }
		public bool ShowEcuData { get; }
		public bool ShowOptions { get; }
		protected NestedListWriterArgument(string path, ListWriter.SortModes sortMode, string chassis, string module, bool showEcuData, bool showOptions, bool showTranslations) : base(path, sortMode, chassis, showTranslations)
		{
			Module = module;
			ShowEcuData = showEcuData;
			ShowOptions = showOptions;
		}
	}
	
	abstract public class NestedListWriterResult : ListWriterResult
	{
		protected NestedListWriterResult() : base()
		{
		}
	}
}
