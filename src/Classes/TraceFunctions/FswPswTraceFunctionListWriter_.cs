/*
 * Writes the checked trace functions of a trace tree to a text file as a two-level list. Each
 * selected function or unresolved item puts its keyword on its own line, followed by its checked
 * parameter keywords, each indented by a tab. The argument class carries the tree nodes into the
 * background run, and WriteText casts the argument back and hands the nodes to WriteList.
 * WriteList walks the functions, and WriteSubList walks each function's parameters. Every Write
 * method returns true to mean the run was cancelled, and that value is passed straight up to stop
 * the whole write.
 */
using System.IO;
using System.Linq;
using ElveBex.Classes.BackgroundWorkers;
using ElveBex.Classes.FileWriters;
using ElveBex.Classes.Functions;
using ElveBex.Components.TraceEditor;

namespace ElveBex.Classes.TraceFunctions
{
    public class FswPswTraceFunctionListWriterArgument : NestedListWriterArgument
    {
        public FswPswTraceFunctionListWriterArgument(string path, TraceTreeNodeCollection treeNodes)
            : base(path, ListWriter.SortModes.None, null, null, false, false, false)
        {
            TreeNodes = treeNodes;
        }

        public TraceTreeNodeCollection TreeNodes { get; }
    }
    
    public class FswPswTraceFunctionListWriterResult : NestedListWriterResult
    {

    }
    
    public class FswPswTraceFunctionListWriter : NestedListWriter
    {
        protected override FileWriterResult Result()
        {
            return new FswPswTraceFunctionListWriterResult();
        }

        public void RunWorker(string path, TraceTreeNodeCollection treeNodes)
        {
            RunWorker(new FswPswTraceFunctionListWriterArgument(path, treeNodes));
        }
        
        protected override bool WriteText(StreamWriter streamWriter, FileWriterArgument argument, FileWriterResult result)
        {
            FswPswTraceFunctionListWriterArgument writerArgument = (FswPswTraceFunctionListWriterArgument)argument;

            if (WriteList(streamWriter, writerArgument.TreeNodes))
            {
                return true;
            }

            return false;
        }

        protected bool WriteList(StreamWriter streamWriter, TraceTreeNodeCollection treeNodes)
        {
            // Cast is deferred, so a node that is not a TraceFunctionListItem throws only when the
            // query is enumerated below. A null collection yields null, and the method then
            // returns false and writes no rows.
            var traceFunctionListItems = treeNodes?.Cast<TraceFunctionListItem>();

            if (traceFunctionListItems == null)
            {
                return false;
            }

            var traceFunctionListItemGroup =
                traceFunctionListItems.Where(item => (item is TraceFunctionListItemFunction || item is TraceFunctionListItemUnresolved)
                         && item.ContainsChecked).OrderBy(item => item.Identifier);
            
            // Cancellation is checked before the first row and after each row, so a stop request
            // ends the file between rows.
            if (CancellationPending)
            {
                return true;
            }

            foreach (var traceFunctionListItem in traceFunctionListItemGroup)
            {
                if (WriteListRow(streamWriter, traceFunctionListItem))
                {
                    return true;
                }

                if (CancellationPending)
                {
                    return true;
                }
            }

            return false;
        }

        protected bool WriteListRow(StreamWriter streamWriter, TraceFunctionListItem listItem)
        {
            bool cancel = false;

            if (listItem is TraceFunctionListItemFunction)
            {
                // A function row is skipped only when the item is both IsMultiWord and
                // IsMultiWordNext; every other function item writes its keyword and its parameter
                // rows.
                if (!((TraceFunctionListItemFunction)listItem).IsMultiWord || !((TraceFunctionListItemFunction)listItem).IsMultiWordNext)
                {
                    streamWriter.WriteLine(listItem.Keyword);

                    cancel = WriteSubList(streamWriter, listItem.Nodes);
                }
            }
            else if (listItem is TraceFunctionListItemUnresolved)
            {
                streamWriter.WriteLine(listItem.Keyword);

                cancel = WriteSubList(streamWriter, listItem.Nodes);
            }

            // Stays false for any other item type, which writes nothing and does not cancel.
            return cancel;
        }

        protected bool WriteSubList(StreamWriter streamWriter, TraceTreeNodeCollection treeNodes)
        {
            var traceParameterListItems = treeNodes?.Cast<TraceParameterListItem>();

            if (traceParameterListItems == null)
            {
                return false;
            }
            
            // Keeps checked parameter and unresolved items and takes their keywords, dropping
            // repeats after the first with Distinct. OrderBy(item => true) gives every item the
            // same key, and because LINQ's OrderBy is a stable sort, the tree order is kept.
            var traceParameterListItemGroup = traceParameterListItems.Where(item => item.Checked && (item is TraceParameterListItemParameter || item is TraceParameterListItemUnresolved)).OrderBy(item => true).Select(item => item.Keyword).Distinct();

            if (CancellationPending)
            {
                return true;
            }

            foreach (string keyword in traceParameterListItemGroup)
            {
                if (WriteSubListRow(streamWriter, keyword))
                {
                    return true;
                }

                if (CancellationPending)
                {
                    return true;
                }
            }

            return false;
        }
        
        protected bool WriteSubListRow(StreamWriter streamWriter, string listItem)
        {
            // A row is one tab followed by the keyword and the writer's newline; for example,
            // keyword ABC is written as a tab, then ABC.
            streamWriter.Write('\t');
            streamWriter.WriteLine(listItem);

            // A single parameter row never requests cancellation.
            return false;
        }

        protected override string GetListType(FileWriterArgument argument)
        {
            return "FSW/PSW trace";
        }

        protected override bool UseExactListType => true;
    }
}
