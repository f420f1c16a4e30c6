using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using ElveBex.Classes.BackgroundWorkers;
using ElveBex.Classes.TraceFunctions;
using ElveBex.Classes.TraceFunctions.Helpers;
using ElveBex.Components.Log;

namespace ElveBex.Classes.Differences
{
    /// <summary>
    /// Carries the two trace function lists to compare to the background reader.
    /// </summary>
    public class DifferenceFunctionListReaderArgument : BackgroundWorkerArgument
    {
        #region Properties
        public TraceFunctionList TraceFunctionList1 { get; private set; }
        public TraceFunctionList TraceFunctionList2 { get; private set; }
        #endregion

        #region Constructors
        public DifferenceFunctionListReaderArgument(TraceFunctionList traceFunctionList1, TraceFunctionList traceFunctionList2)
        {
            TraceFunctionList1 = traceFunctionList1;
            TraceFunctionList2 = traceFunctionList2;
        }
        #endregion
    }

    /// <summary>
    /// DifferenceFunctionList is set after the comparison and stays null until then.
    /// </summary>
    public class DifferenceFunctionListReaderResult : BackgroundWorkerResult
    {
        public DifferenceFunctionList DifferenceFunctionList { get; set; }
    }

    /// <summary>
    /// Builds the difference list of two trace function lists of one module: each item whose
    /// parameters are not held alike by both traces, after the groups that hold it.
    /// </summary>
    public class DifferenceFunctionListReader : BackgroundWorkerBase
    {
        #region Methods - Public - Run Worker
        public void RunWorker(TraceFunctionList traceFunctionList1, TraceFunctionList traceFunctionList2)
        {
            RunWorker(new DifferenceFunctionListReaderArgument(traceFunctionList1, traceFunctionList2));
        }
        #endregion

        #region Methods - Protected - Do Work
        protected override void OnDoWork(DoWorkEventArgs e)
        {
            var result = new DifferenceFunctionListReaderResult();
            e.Cancel = CreateDifferenceFunctionList((DifferenceFunctionListReaderArgument)e.Argument, result);
            e.Result = result;
            base.OnDoWork(e);
        }

        /// <summary>
        /// Both lists come from the same module, so their common items stand in the same order. An
        /// item of the first list is merged with its match in the second; the items of the second
        /// list passed over on the way, and the items without a match, belong to one trace only.
        /// Returns true if cancelled.
        /// </summary>
        protected bool CreateDifferenceFunctionList(DifferenceFunctionListReaderArgument argument, DifferenceFunctionListReaderResult result)
        {
            var list1 = argument.TraceFunctionList1;
            var list2 = argument.TraceFunctionList2;
            var differenceFunctionList = new DifferenceFunctionList(list1.ChassisName, list1.ModuleName, list1.ModuleCodingIndex, list1.IsNettodata, list2.IsNettodata, list1.FilePath, list2.FilePath);
            var groups = new List<TraceFunctionListItem>();
            var index2 = 0;

            foreach (var item1 in list1)
            {
                if (CancellationPending) return true;
                var match = list2.FindIndex(index2, item2 => IsMatch(item1, item2));
                if (match < 0)
                {
                    Add(differenceFunctionList, groups, item1, false);
                    continue;
                }
                for (; index2 < match; index2++) Add(differenceFunctionList, groups, list2[index2], true);
                Add(differenceFunctionList, groups, item1, list2[index2++]);
            }
            for (; index2 < list2.Count; index2++) Add(differenceFunctionList, groups, list2[index2], true);

            result.DifferenceFunctionList = differenceFunctionList;
            return false;
        }

        /// <summary>
        /// Items match when kind, keyword, block, address and mask agree.
        /// </summary>
        private static bool IsMatch(TraceFunctionListItem item1, TraceFunctionListItem item2)
        {
            return item1.GetType() == item2.GetType() && item1.Keyword == item2.Keyword && item1.Block == item2.Block && item1.Address == item2.Address &&
                   (!(item1 is TraceFunctionListItemMask) || Data.Equals(((TraceFunctionListItemMask)item1).Mask, ((TraceFunctionListItemMask)item2).Mask));
        }

        /// <summary>
        /// An item of one trace only is a difference when that trace holds any of its parameters.
        /// </summary>
        private static void Add(DifferenceFunctionList differenceFunctionList, List<TraceFunctionListItem> groups, TraceFunctionListItem item, bool second)
        {
            if (item is TraceFunctionListItemGroup)
                AddGroup(groups, item);
            else if (item.ContainsChecked)
            {
                AddGroups(differenceFunctionList, groups);
                differenceFunctionList.Add(item, second);
            }
        }

        /// <summary>
        /// Merges the parameters of two matching items: a parameter of the second trace with the
        /// keyword and data of one of the first is the same parameter. The item is added only when
        /// some parameter is held by one trace alone.
        /// </summary>
        private static void Add(DifferenceFunctionList differenceFunctionList, List<TraceFunctionListItem> groups, TraceFunctionListItem item1, TraceFunctionListItem item2)
        {
            if (item1 is TraceFunctionListItemGroup)
            {
                AddGroup(groups, item1);
                return;
            }

            var parameters = new DifferenceParameterList();
            foreach (TraceParameterListItem node in item1.Nodes) parameters.Add(node, false);
            foreach (TraceParameterListItem node in item2.Nodes)
            {
                var parameter = parameters.FirstOrDefault(item => item.Keyword == node.Keyword && Data.Equals(item.Data, node.Data));
                if (parameter != null) parameter.Checked2 = node.Checked;
                else parameters.Add(node, true);
            }
            if (!parameters.ContainsDifferences) return;

            AddGroups(differenceFunctionList, groups);
            if (item1 is TraceFunctionListItemFunction) differenceFunctionList.Add(new DifferenceFunctionListItemFunction((TraceFunctionListItemFunction)item1, parameters));
            else if (item1 is TraceFunctionListItemProperty) differenceFunctionList.Add(new DifferenceFunctionListItemProperty((TraceFunctionListItemProperty)item1, parameters));
            else if (item1 is TraceFunctionListItemUnoccupied) differenceFunctionList.Add(new DifferenceFunctionListItemUnoccupied((TraceFunctionListItemUnoccupied)item1, parameters));
            else if (item1 is TraceFunctionListItemUnknown) differenceFunctionList.Add(new DifferenceFunctionListItemUnknown((TraceFunctionListItemUnknown)item1, parameters));
            else if (item1 is TraceFunctionListItemUnresolved) differenceFunctionList.Add(new DifferenceFunctionListItemUnresolved((TraceFunctionListItemUnresolved)item1, parameters));
        }

        /// <summary>
        /// Holds a group until a difference inside it is added. A group at another place replaces
        /// the groups held so far, which had no difference.
        /// </summary>
        private static void AddGroup(List<TraceFunctionListItem> groups, TraceFunctionListItem group)
        {
            if (groups.Count > 0 && (groups[0].Block != group.Block || groups[0].Address != group.Address)) groups.Clear();
            groups.Add(group);
        }

        private static void AddGroups(DifferenceFunctionList differenceFunctionList, List<TraceFunctionListItem> groups)
        {
            foreach (var group in groups) differenceFunctionList.AddGroup(group);
            groups.Clear();
        }
        #endregion

        #region Methods - Protected - On Background Worker PreCompleted
        protected override void OnBackgroundWorkerPreCompleted(BackgroundWorkerCompletedEventArgs e)
        {
            if (e.Exception != null)
                LogAppendLine("An error occurred while comparing the trace files: " + e.ExceptionMessage, LogSeverity.Error);
            base.OnBackgroundWorkerPreCompleted(e);
        }
        #endregion
    }
}
