/*
 * Tree nodes that can be hidden without losing their place. Each node's TraceTreeNodeCollection
 * keeps every child, in order, in its own list, while the wrapped WinForms TreeNodeCollection
 * holds only the children now shown. SetHidden and Insert keep the two in step: a node leaves the
 * shown collection when hidden, and when shown it goes back just after its nearest earlier shown
 * sibling in the full list. A node learns its owning collection through SetNodes, which Add and
 * Insert call before anything reads Index. Each node also keeps a base back color and derives its
 * fore color from the color on display.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ElveBex.Classes;
using ElveBex.Forms;

namespace ElveBex.Components.TraceEditor
{
    public class TraceTreeNode : TreeNode
    {
        /// <summary>
        /// The base back color set through SetBackColor, which ResetBackColor puts back on display.
        /// </summary>
        private Color _backColor;
        /// <summary>
        /// The collection this node was added to, set by Add or Insert and cleared by Remove; Index
        /// throws while it is null.
        /// </summary>
        private TraceTreeNodeCollection _traceTreeNodeCollection;
        public new TraceTreeNodeCollection Nodes { get; }

        public TraceTreeNode()
        {
            // Children added through this wrapper enter base.Nodes only when not hidden, so
            // base.Nodes lists the shown children while Nodes keeps all of them.
            Nodes = new TraceTreeNodeCollection(base.Nodes);
            // GetNodeFont calls the virtual GetNodeFontStyle from this constructor, so an override
            // runs before the subclass constructor body and must not rely on fields set there.
            NodeFont = GetNodeFont();
        }

        public new TraceTreeView TreeView
        {
            get { return (TraceTreeView) base.TreeView; }
        }

        public new TraceTreeNode Parent
        {
            get { return base.Parent as TraceTreeNode; }
        }

        public new TraceTreeNode LastNode
        {
            get { return base.LastNode as TraceTreeNode; }
        }

        public new TraceTreeNode NextNode
        {
            get { return base.NextNode as TraceTreeNode; }
        }

        public new TraceTreeNode PrevNode
        {
            get { return base.PrevNode as TraceTreeNode; }
        }

        public new TraceTreeNode FirstNode
        {
            get { return base.FirstNode as TraceTreeNode; }
        }

        public void SetNodes(TraceTreeNodeCollection nodes)
        {
            _traceTreeNodeCollection = nodes;
        }

        private Font GetNodeFont()
        {
            var style = GetNodeFontStyle();
            // The font keeps the system message box family; with NoFontScaling its size is fixed
            // at 8.25 points, otherwise it follows the system size.
            return new Font(SystemFonts.MessageBoxFont.FontFamily,
                FormBase.NoFontScaling ? 8.25f : SystemFonts.MessageBoxFont.Size, style);
        }

        protected virtual FontStyle GetNodeFontStyle()
        {
            return FontStyle.Regular;
        }

        public bool ShowCheckBox { get; protected set; }

        public bool Hidden { get; private set; }

        public void SetHidden(bool value, bool cascadeUp = false, bool cascadeDown = false)
        {
            // Ancestors change first and descendants next, even when this node's own flag already
            // equals value; cascadeUp applies value to every ancestor, so hiding with it hides the
            // whole path to the root.
            if (cascadeUp)
            {
                for (var node = Parent; node != null; node = node.Parent)
                {
                    node.SetHidden(value);
                }
            }

            if (cascadeDown)
            {
                CascadeCollection(Nodes, value);
            }

            if (Hidden == value)
            {
                return;
            }

            Hidden = value;

            // A node in no collection only records the flag, and Add or Insert later reads it to
            // decide whether the node is shown.
            if (!InCollection)
            {
                return;
            }

            if (Hidden)
            {
                _traceTreeNodeCollection.VisibleNodes.Remove(this);
            }
            else
            {
                // For full children [A hidden, B, C hidden, D], showing D finds B, whose
                // VisibleIndex is 0 because A is not shown, so D is inserted at 1.
                var previousVisibleNode = GetPreviousVisibleNode();
                _traceTreeNodeCollection.VisibleNodes.Insert(previousVisibleNode == null ? 0 : previousVisibleNode.VisibleIndex + 1, this);
            }

            if (Hidden)
            {
                return;
            }

            // Only on becoming shown, the base back color is restored and the tree view, which is
            // null until the node is in one, drops the check boxes of this node and its direct
            // children.
            ResetBackColor();
            TreeView?.RemoveNodeCheckBox(this);
            foreach (TraceTreeNode node in Nodes)
            {
                TreeView?.RemoveNodeCheckBox(node);
            }
        }

        private static void CascadeCollection(TraceTreeNodeCollection treeNodeCollection, bool hidden)
        {
            foreach (TraceTreeNode item in treeNodeCollection)
            {
                // No cascadeDown is passed here; the recursion below reaches the grandchildren
                // instead.
                item.SetHidden(hidden, false);
                if (item.Nodes.Count > 0)
                {
                    CascadeCollection(item.Nodes, hidden);
                }
            }
        }

        public TraceTreeNode GetPreviousVisibleNode()
        {
            // A first child has no earlier sibling, so callers put it first among the shown nodes.
            if (Index == 0)
            {
                return null;
            }
            if (InCollection == false) { throw new NullReferenceException(); }

            // Scans backwards through the full list, hidden siblings included, for the nearest
            // shown one.
            for (var i = Index - 1; i >= 0; i--)
            {
                if (_traceTreeNodeCollection[i].Hidden == false)
                {
                    return _traceTreeNodeCollection[i];
                }
            }
            return null;
        }

        public int VisibleIndex
        {
            // Position among shown siblings only, the indexing that Insert and SetHidden use for
            // the WinForms collection.
            get { return base.Index; }
        }

        public new int Index
        {
            get
            {
                if (InCollection == false) { throw new NullReferenceException(); }

                // Position in the full list, counting hidden siblings.
                return _traceTreeNodeCollection.Nodes.IndexOf(this);
            }
        }

        private bool InCollection
        {
            get { return _traceTreeNodeCollection != null; }
        }

        public virtual void UpdateForeColor()
        {
            SetForeColor(Constants.FunctionParameterOriginal);
        }

        protected void SetForeColor(Color color)
        {
            // When the back color is the non-focused selection color, its paired fore color wins
            // over the requested one.
            ForeColor = BackColor == Constants.SelectedNodeNonFocusedBackColor ? Constants.SelectedNodeNonFocusedForeColor : color;
        }

        public void SetBackColor(Color color)
        {
            _backColor = color;
            BackColor = color;
            UpdateForeColor();
        }

        public void ResetBackColor()
        {
            BackColor = _backColor;
            UpdateForeColor();
        }

        public Color GetBackColor()
        {
            return _backColor;
        }
    }

    public class TraceTreeNodeCollection : IEnumerable
    {
        /// <summary>
        /// Every child in order, hidden or not.
        /// </summary>
        public List<TraceTreeNode> Nodes { get; }

        /// <summary>
        /// The wrapped WinForms collection, holding only the shown children.
        /// </summary>
        public TreeNodeCollection VisibleNodes { get; }

        public TraceTreeNodeCollection(TreeNodeCollection treeNodeCollection)
        {
            Nodes = new List<TraceTreeNode>();
            VisibleNodes = treeNodeCollection;
        }

        public TraceTreeNode this[int index]
        {
            get { return Nodes[index]; }
        }

        public void Add(TraceTreeNode treeNode)
        {
            // The owner is set first so that later reads of Index on this node work.
            treeNode.SetNodes(this);
            Nodes.Add(treeNode);

            if (treeNode.Hidden == false)
            {
                VisibleNodes.Add(treeNode);
            }
        }

        /// <summary>
        /// The owner is cleared last: Mono moves the selection while the node still has its parent,
        /// and the handlers of that move read the node's Index.
        /// </summary>
        public void Remove(TraceTreeNode treeNode)
        {
            Nodes.Remove(treeNode);
            VisibleNodes.Remove(treeNode);
            treeNode.SetNodes(null);
        }

        public virtual void RemoveAt(int index)
        {
            var node = Nodes[index];
            Remove(node);
        }

        public virtual void Clear()
        {
            Nodes.Clear();
            VisibleNodes.Clear();
        }

        public int Count
        {
            get { return Nodes.Count; }
        }

        public void Insert(int index, TraceTreeNode treeNode)
        {
            // The owner and the full-list entry come first, because GetPreviousVisibleNode reads
            // Index from that list.
            treeNode.SetNodes(this);
            Nodes.Insert(index, treeNode);

            if (treeNode.Hidden)
            {
                return;
            }
            var previousVisibleNode = treeNode.GetPreviousVisibleNode();
            VisibleNodes.Insert(previousVisibleNode == null ? 0 : previousVisibleNode.VisibleIndex + 1, treeNode);
        }

        public IEnumerator GetEnumerator()
        {
            // Enumerates the full list, so foreach visits hidden children too.
            return new TraceTreeNodeCollectionEnumerator(Nodes);
        }
    }

    public class TraceTreeNodeCollectionEnumerator : IEnumerator
    {
        private readonly List<TraceTreeNode> _nodes;
        private int _position = -1;

        public TraceTreeNodeCollectionEnumerator(List<TraceTreeNode> nodes)
        {
            _nodes = nodes;
        }

        public bool MoveNext()
        {
            // Count is read on every step, so a list changed during a loop does not throw as
            // List's own enumerator would.
            _position++;
            return _position < _nodes.Count;
        }

        public void Reset()
        {
            _position = -1;
        }

        public object Current
        {
            get
            {
                try
                {
                    return _nodes[_position];
                }
                catch (IndexOutOfRangeException)
                {
                    throw new InvalidOperationException();
                }
            }
        }
    }

    public static class TraceTreeNodeCollectionExtensions
    {
        /// <summary>
        /// The index counts shown nodes only, since it reads the WinForms collection; an item of
        /// another type gives null.
        /// </summary>
        public static TraceTreeNode Get(this TreeNodeCollection nodes, int index)
        {
            return nodes[index] as TraceTreeNode;
        }
    }
}
