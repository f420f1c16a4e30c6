/*
 * Shows log lines in a details list view with a single header-less column. The static AppendLine
 * writes to the most recently constructed Log and uses BeginInvoke when it is called off the UI
 * thread. A line with a path keeps it in a private LogLine tag, which colours the row and makes
 * the path its tooltip. A double click hands that tag to Open, which starts either the custom text
 * viewer or the path itself and logs any failure back into the log.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ElveBex.Classes.MultiIcons;

namespace ElveBex.Components.Log
{
    /// <summary>
    /// The main window's log: one row a line, newest at the bottom, with a severity icon. A line
    /// with a path opens it on a double click, as its LogPathType says.
    /// </summary>
    public class Log : ListView
    {
        /// <summary>
        /// The log that the static AppendLine writes to; lines written while there is none are
        /// dropped.
        /// </summary>
        private static Log _instance;

        /// <summary>
        /// Text file viewer of the Options panel; without one a text file opens like any file.
        /// </summary>
        public static string CustomTextFileViewerPath { get; set; }

        /// <summary>
        /// This is the argument template for the custom viewer: each %1 becomes the line's path,
        /// and null means no arguments.
        /// </summary>
        public static string CustomTextFileViewerArguments { get; set; }

        private readonly ColumnHeader _column = new ColumnHeader();

        public Log()
        {
            View = View.Details;
            HeaderStyle = ColumnHeaderStyle.None;
            FullRowSelect = true;
            MultiSelect = false;
            ShowItemToolTips = true;
            Columns.Add(_column);
            // Images are keyed by severity name, and Append passes that name as each row's image
            // key.
            SmallImageList = new ImageList { ColorDepth = ColorDepth.Depth32Bit };
            AddIcon(LogSeverity.Info, SystemMultiIcons.Information);
            AddIcon(LogSeverity.Help, SystemMultiIcons.Question);
            AddIcon(LogSeverity.Warning, SystemMultiIcons.Warning);
            AddIcon(LogSeverity.Error, SystemMultiIcons.Error);

            _instance = this;
        }

        private void AddIcon(LogSeverity severity, Icon icon)
        {
            // If the icon conversion returns null, a blank 16x16 bitmap is added so that every
            // severity key still exists.
            SmallImageList.Images.Add(severity.ToString(), MultiIconConverter.ToImage(icon, SmallImageList.ImageSize, MultiIconConverterScalingModes.KeepAspectRatio) ?? new Bitmap(16, 16));
        }

        public static void AppendLine(string description, LogSeverity severity)
        {
            AppendLine(description, severity, null, LogPathType.None);
        }

        public static void AppendLine(string description, LogSeverity severity, string path, LogPathType pathType)
        {
            var log = _instance;
            if (log == null || log.IsDisposed)
                return;

            // BeginInvoke queues the append on the UI thread without making the calling thread
            // wait for it.
            if (log.InvokeRequired)
                log.BeginInvoke(new Action(() => log.Append(description, severity, path, pathType)));
            else
                log.Append(description, severity, path, pathType);
        }

        private void Append(string description, LogSeverity severity, string path, LogPathType pathType)
        {
            var item = new ListViewItem(description, severity.ToString())
            {
                Tag = pathType == LogPathType.None ? null : new LogLine(path, pathType),
                ToolTipText = pathType == LogPathType.None ? description : path
            };

            // The hot-track colour marks rows that open a path on double click.
            if (item.Tag != null)
                item.ForeColor = SystemColors.HotTrack;

            Items.Add(item);
            // This scrolls so that the newest line is in view.
            item.EnsureVisible();
        }

        /// <summary>
        /// Rows high enough for the given number of lines.
        /// </summary>
        public void SetRows(int rows)
        {
            // Each row is sized by the taller of the text or the icon. For example, Font.Height 13
            // and a 16-pixel icon give max(17, 17) = 17, so 5 rows give 5 * 17 + 4 = 89.
            Height = rows * Math.Max(Font.Height + 4, SmallImageList.ImageSize.Height + 1) + 4;
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // The scroll bar width is always subtracted, so the column still fits when the
            // vertical scroll bar appears.
            _column.Width = ClientSize.Width - SystemInformation.VerticalScrollBarWidth;
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);

            var item = GetItemAt(e.X, e.Y);
            if (item?.Tag is LogLine line)
                Open(line);
        }

        private static void Open(LogLine line)
        {
            try
            {
                // The custom viewer is used only for TextFile lines whose viewer path is set and
                // exists. Any other line goes to Process.Start with the bare path, and the ?. is
                // there because Process.Start can return null when no new process is started.
                if (line.PathType == LogPathType.TextFile && !string.IsNullOrEmpty(CustomTextFileViewerPath) && File.Exists(CustomTextFileViewerPath))
                    Process.Start(CustomTextFileViewerPath, (CustomTextFileViewerArguments ?? string.Empty).Replace("%1", line.Path))?.Dispose();
                else
                    Process.Start(line.Path)?.Dispose();
            }
            catch (Exception exception)
            {
                AppendLine("Could not open \"" + line.Path + "\": " + exception.Message, LogSeverity.Error);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The static instance is cleared only when it is this log, so disposing an older log
            // does not detach a newer one.
            if (disposing && _instance == this)
                _instance = null;

            base.Dispose(disposing);
        }

        private class LogLine
        {
            public string Path { get; }
            public LogPathType PathType { get; }

            public LogLine(string path, LogPathType pathType)
            {
                Path = path;
                PathType = pathType;
            }
        }
    }
}
