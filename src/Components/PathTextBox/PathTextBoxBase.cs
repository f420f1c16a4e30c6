/*
 * A WinForms control that combines a caption label, a text box and a menu button so a path can be
 * typed, dropped as a single file, or chosen in a dialog. Each input route stores a candidate in
 * NewPath and calls CheckPath, which builds a subclass-supplied argument and starts a PathChecker
 * background worker. When the worker completes, its validated result is written to Path, which
 * also updates the text box, and IsChangedPath is updated. Subclasses supply the dialog, the
 * checker, its argument, the last-path value and the drop test. While the checker runs, the box
 * can be made read-only.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ElveBex.Classes.BackgroundWorkers;
using ElveBex.Classes.PathCheckers;

namespace ElveBex.Components.PathTextBox;

public abstract class PathTextBoxBase : UserControl, IAllowShortcutKey
{
    /// <summary>
    /// One key object per event, shared by every instance, indexes handlers in the component's
    /// Events list instead of keeping a delegate field per event.
    /// </summary>
    private static readonly object ButtonContextMenuPopupEvent = new();
    private static readonly object ButtonContextMenuItemClickEvent = new();

    #region Events

    [Category("Action")]
    [Browsable(true)]
    [Description(@"Occurs before the containing menu is displayed.")]
    public event EventHandler<Custom.ContextMenuPopupEventArgs> ButtonContextMenuPopup
    {
        add => Events.AddHandler(ButtonContextMenuPopupEvent, value);
        remove => Events.RemoveHandler(ButtonContextMenuPopupEvent, value);
    }

    /// <summary>
    /// Looks up the combined delegate stored under the key and invokes it; with no subscriber the
    /// lookup yields null and nothing runs. It is reached from the inner button's ContextMenuPopup
    /// event.
    /// </summary>
    public virtual void OnButtonContextMenuPopup(Custom.ContextMenuPopupEventArgs e)
    {
        ((EventHandler<Custom.ContextMenuPopupEventArgs>?) Events[ButtonContextMenuPopupEvent])?.Invoke(this, e);
    }

    [Category("Action")]
    [Browsable(true)]
    [Description(@"Occurs when a context menu item is clicked.")]
    public event EventHandler<Custom.ContextMenuItemClickEventArgs> ButtonContextMenuItemClick
    {
        add => Events.AddHandler(ButtonContextMenuItemClickEvent, value);
        remove => Events.RemoveHandler(ButtonContextMenuItemClickEvent, value);
    }

    /// <summary>
    /// Raised when the inner button reports a menu item click, in the same way as the popup event.
    /// </summary>
    public virtual void OnButtonContextMenuItemClick(Custom.ContextMenuItemClickEventArgs e)
    {
        ((EventHandler<Custom.ContextMenuItemClickEventArgs>?)Events[ButtonContextMenuItemClickEvent])?.Invoke(this, e);
    }

    #endregion
        

    #region Properties

    /// <summary>
    /// NewPath holds the candidate waiting to be checked. LastPath is filled from GetLastPath after
    /// a successful check and falls back to InitialPath when a dialog opens.
    /// </summary>
    protected string? NewPath { get; set; }
    protected string? LastPath { get; set; }

    /// <summary>
    /// Handed to the abstract ShowPathDialog as its argument each time the dialog opens.
    /// </summary>
    public string? ProposedPath { get; set; }

    [Category("Layout")]
    [Browsable(false)]
    [Description(@"Gets the distance, in pixels, between the right edge of the control and the left edge of its container's client area.")]
    public int TextBoxRight => textBox.Right;

    [Category("Behavior")]
    [DefaultValue(typeof(BackgroundWorkerBase.LogLevels), @"Messages")]
    [Browsable(true)]
    [Description(@"Gets or sets the backgroundworker logging threshold.")]
    public BackgroundWorkerBase.LogLevels LogLevel
    {
        // Both accessors go through PathChecker, so reading or setting this creates the checker if
        // it does not exist yet.
        get => PathChecker.LogLevel;
        set => PathChecker.LogLevel = value;
    }

    [Category("Path")]
    [DefaultValue("")]
    [Browsable(true)]
    [Description(@"The caption associated with the control.")]
    public string Caption
    {
        get => label.Text;
        set => label.Text = value;
    }

    [Category("Path")]
    [DefaultValue("")]
    [Browsable(true)]
    [Description(@"Gets or sets the path dialog title.")]
    public string? PathDialogTitle { get; set; }

    [Category("Path")]
    [DefaultValue("")]
    [Browsable(true)]
    [Description(@"Gets or sets the path type.")]
    public string? PathDescription { get; set; }

    [Category("Path")]
    [DefaultValue(false)]
    [Browsable(true)]
    [Description(@"Gets or sets whether or not the control will error on empty paths.")]
    public bool AllowEmptyPath
    {
        // Forwards to the checker, creating it on first use like LogLevel does.
        get => PathChecker.AllowEmptyPath;
        set => PathChecker.AllowEmptyPath = value;
    }

    [Category("Behavior")]
    [DefaultValue(false)]
    [Browsable(true)]
    [Description(@"Gets or sets a value indicating whether the text in the text box is read-only.")]
    public bool ReadOnly
    {
        get => textBox.ReadOnly;
        // Also disables the browse button, so the dialog cannot be opened while typing is blocked.
        set
        {
            textBox.ReadOnly = value;
            button.Enabled = !value;
        }
    }

    [Category("Behavior")]
    [DefaultValue(true)]
    [Browsable(true)]
    [Description(@"Indicates whether the control is enabled.")]
    public bool Enabled
    {
        // This is the inverse of ReadOnly. Setting it to false locks the text box and button
        // instead of disabling the whole control.
        get => !ReadOnly;
        set => ReadOnly = !value;
    }

    [Category("Behavior")]
    [Browsable(true)]
    [DefaultValue(typeof(Custom.ContextMenuButtonStyle), @"Button")]
    [Description(@"The style of this menu button.")]
    public Custom.ContextMenuButtonStyle ButtonStyle
    {
        get => button.Style;
        set
        {
            button.Style = value;
            // The split-button style left-aligns the button text; every other style centers it.
            button.TextAlign = value == Custom.ContextMenuButtonStyle.SplitButton ? ContentAlignment.MiddleLeft : ContentAlignment.MiddleCenter;
        }
    }

    [Browsable(false)]
    public Custom.ContextMenu ButtonContextMenu => button.ContextMenu!;

    [Browsable(false)]
    public override ContextMenuStrip ContextMenuStrip
    {
        get => base.ContextMenuStrip!;
        set => base.ContextMenuStrip = value;
    }

    private string? _initialPath;

    [Category("Path")]
    [DefaultValue("")]
    [Browsable(true)]
    [Description(@"The default path associated with the control.")]
    public string? InitialPath
    {
        get => _initialPath;
        set
        {
            // A non-null value clears LastPath, so the next dialog falls back to this value. Null
            // leaves LastPath as it was.
            _initialPath = value;

            // reset LastPath if InitialPath is changed
            if (value != null)
            {
                LastPath = null;
            }
        }
    }

    private string? _path;

    [Category("Path")]
    [DefaultValue("")]
    [Browsable(true)]
    [Description(@"The path associated with the control.")]
    public string? Path
    {
        get => _path;
        set
        {
            // Null clears the stored path but leaves the text box as typed. Text is only written
            // when it differs, so setting the same value does not rewrite the box.
            _path = value;

            // change textbox text
            if (value != null && textBox.Text != value)
            {
                textBox.Text = value;
            }
        }
    }
    
    [Browsable(false)]
    public bool IsSetText => !string.IsNullOrEmpty(textBox.Text);

    [Browsable(false)]
    public bool IsSetPath => Path != null;

    /// <summary>
    /// Only updated after a successful check; a failed or cancelled check keeps the previous value.
    /// </summary>
    [Browsable(false)]
    public bool IsChangedPath { get; private set; }

    /// <summary>
    /// True only when Shift alone was held at the moment a check or dialog was triggered. For
    /// example, Ctrl+Shift gives false.
    /// </summary>
    [Browsable(false)]
    public bool IsShiftModifier { get; private set;}

    [Category("Behavior")]
    [DefaultValue(true)]
    [Browsable(true)]
    [Description(@"Gets or sets a value indicating whether the text in the text box is read-only when busy.")]
    public bool ReadOnlyWhenBusy { get; set; } = true;
    
    #endregion Properties

    
    protected PathTextBoxBase()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Uses the designer sizes as a worked example: control 22 and text box 20 give top (22-20)/2 =
    /// 1, button 1*2+20 = 22, and label 1+(20+1-16)/2 = 3.
    /// </summary>
    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);

        // fix the layout
        if (Height > textBox.Height)
        {
            textBox.Top = (Height - textBox.Height) / 2;
        }

        button.Height = textBox.Top * 2 + textBox.Height;
        label.Top = textBox.Top + (textBox.Height + 1 - label.Height) / 2;
    }

    /// <summary>
    /// Forwards focus to the inner text box and selects its text, so tabbing into the control lands
    /// ready to overwrite.
    /// </summary>
    protected override void OnGotFocus(EventArgs e)
    {
        textBox.Focus();
        textBox.SelectAll();
    }

    private void label_MouseDown(object sender, MouseEventArgs e)
    {
        textBox.Focus();
        textBox.SelectAll();
    }
    
    public void Clear()
    {
        Clear(false);
    }

    /// <summary>
    /// Without checkPath, both Path and the text are cleared and nothing runs. With checkPath, Path
    /// is kept and ReloadPath checks the now-empty text. That check runs only if Path was
    /// non-empty, letting the checker decide through AllowEmptyPath.
    /// </summary>
    public void Clear(bool checkPath)
    {
        IsShiftModifier = false;

        if (!checkPath)
        {
            Path = null;
        }

        NewPath = null;
        textBox.Text = null;

        if (checkPath)
        {
            ReloadPath();
        }
    }

    private void TextBox_Validated(object sender, EventArgs e)
    {
        TextBoxChanged();
    }

    /// <summary>
    /// Trims the text first. The check is skipped when the trimmed text equals the pending NewPath,
    /// so validating again without an edit does not start another worker.
    /// </summary>
    private void TextBoxChanged()
    {
        if (ReadOnly)
        {
            return;
        }

        textBox.Text = textBox.Text.Trim();
        
        if (NewPath == textBox.Text)
        {
            return;
        }
        
        NewPath = textBox.Text;
        IsShiftModifier = ModifierKeys == Keys.Shift;
        CheckPath();
    }

    private void TextBox_KeyDown(object sender, KeyEventArgs e)
    {
        if (ReadOnly)
        {
            return;
        }

        // KeyData includes modifiers, so only plain F5, Ctrl+Enter and plain Enter match. The
        // first two force a re-check even when the text already equals Path.
        switch (e.KeyData)
        {
            case Keys.F5:
                ReloadPath();
                break;

            case Keys.Control | Keys.Enter:
                ReloadPath();
                break;

            case Keys.Enter:
                textBox.Text = textBox.Text.Trim();
                NewPath = textBox.Text;

                // A check runs when the text is non-empty and differs from Path, or when it was
                // emptied while Path was set. For example, if Path and the text are both the same
                // folder, the dialog opens instead.
                if (!string.IsNullOrEmpty(NewPath) && NewPath != Path ||
                    string.IsNullOrEmpty(NewPath) && !string.IsNullOrEmpty(Path))
                {
                    IsShiftModifier = ModifierKeys == Keys.Shift;
                    CheckPath();
                }
                else
                {
                    ShowPathDialog();
                }

                break;
        }
    }

    /// <summary>
    /// LoadPath nulls Path when it equals NewPath, which lets CheckPath get past its same-path
    /// guard and revalidate the unchanged text.
    /// </summary>
    public void ReloadPath()
    {
        textBox.Text = textBox.Text.Trim();
        NewPath = textBox.Text;
        LoadPath();
    }

    /// <summary>
    /// NewPath is stored even for null or empty input, but no check starts in that case.
    /// </summary>
    public void LoadPath(string path)
    {
        NewPath = path;

        if (!string.IsNullOrEmpty(NewPath))
        {
            LoadPath();
        }
    }

    private void LoadPath()
    {
        if (Path == NewPath)
        {
            Path = null;
        }
        
        IsShiftModifier = ModifierKeys == Keys.Shift;
        CheckPath();
    }

    private void button_Click(object sender, EventArgs e)
    {
        Browse();
    }

    public void Browse()
    {
        // The text is taken untrimmed here; the check after a dialog uses the dialog's result
        // instead.
        NewPath = textBox.Text;
        ShowPathDialog();
    }

    private void ShowPathDialog()
    {
        IsShiftModifier = ModifierKeys == Keys.Shift;
        // When no check has produced a last path yet, the initial path is used.
        LastPath ??= InitialPath;

        var dialogPath = ShowPathDialog(ProposedPath);

        // A null result leaves the text, Path and NewPath untouched. On a selection, clearing
        // _lastPath makes the next completed check report IsChangedPath as true even if the same
        // path was picked.
        if (dialogPath != null)
        {
            _lastPath = null;
            // Combined with the earlier read, Shift held either when the dialog opened or when it
            // closed counts.
            IsShiftModifier |= ModifierKeys == Keys.Shift;
            textBox.Focus();
            Path = null; // force a textbox refresh (even if same path is selected)
            textBox.Text = dialogPath;
            NewPath = dialogPath;
            CheckPath();
        }
    }

    protected abstract string? ShowPathDialog(string? filename);

    private PathChecker? _pathChecker;

    [Browsable(false)]
    public PathChecker PathChecker
    {
        // The checker is created once, on first access, and cached. Its completion, start and stop
        // handlers are therefore attached only once, and its log level starts at Messages.
        get
        {
            if (_pathChecker != null)
            {
                return _pathChecker;
            }

            _pathChecker = GetPathChecker();

            _pathChecker.LogLevel = BackgroundWorkerBase.LogLevels.Messages;
            _pathChecker.BackgroundWorkerPreCompleted += PathChecker_BackgroundWorkerPreCompleted;
            _pathChecker.BackgroundWorkerStarted += PathChecker_BackgroundWorkerStarted;
            _pathChecker.BackgroundWorkerStopped += PathChecker_BackgroundWorkerStopped;

            return _pathChecker;
        }
    }

    protected abstract PathChecker GetPathChecker();

    /// <summary>
    /// Only stores the candidate; nothing is checked until CheckPath() runs.
    /// </summary>
    public void SetPath(string? path)
    {
        NewPath = path;
    }
    
    /// <summary>
    /// Programmatic checks never count as Shift-modified.
    /// </summary>
    public void CheckPath(string? path)
    {
        IsShiftModifier = false;
        NewPath = path;
        CheckPath();
    }

    public void CheckPath()
    {
        // The comparison is case-sensitive. NewPath "" with Path null is skipped; NewPath "" with
        // a non-empty Path is checked.
        if (string.IsNullOrEmpty(NewPath) && string.IsNullOrEmpty(Path) || NewPath == Path) // empty path or same path
        {
            return;
        }

        var pathCheckerArgument = GetPathCheckerArgument(NewPath);
        
        // The check runs asynchronously, and its outcome arrives in
        // PathChecker_BackgroundWorkerPreCompleted.
        PathChecker.RunWorker(pathCheckerArgument);
    }

    protected abstract PathCheckerArgument GetPathCheckerArgument(string? path);

    /// <summary>
    /// The last validated path, kept apart from LastPath, used only to decide IsChangedPath.
    /// </summary>
    private string? _lastPath;

    /// <summary>
    /// A cancelled run, an exception or a result of another type all set Path to null and return
    /// early. The comparison ignores case, so "C:\Data" after "c:\data" is not a change, while an
    /// empty value on either side is. On success, the validated form is written to the box and
    /// NewPath is synced to it, so the next edit test compares against it.
    /// </summary>
    private void PathChecker_BackgroundWorkerPreCompleted(object? sender, BackgroundWorkerCompletedEventArgs e)
    {
        string? validatedPath = null;

        if (!e.Cancelled && e.Exception == null && e.Result is PathCheckerResult result)
        {
            validatedPath = result.Path;
            IsChangedPath = string.IsNullOrEmpty(_lastPath) || string.IsNullOrEmpty(validatedPath) ||
                            _lastPath.ToLowerInvariant() != validatedPath.ToLowerInvariant();

            if (IsChangedPath)
            {
                _lastPath = validatedPath;
            }
        }

        Path = validatedPath;

        if (!IsSetPath)
        {
            return;
        }

        NewPath = Path;
        LastPath = GetLastPath();
    }

    protected abstract string? GetLastPath();
    
    /// <summary>
    /// Setting ReadOnly also disables the browse button for the duration of the run.
    /// </summary>
    private void PathChecker_BackgroundWorkerStarted(object? sender, BackgroundWorkerStartedEventArgs e)
    {
        if (ReadOnlyWhenBusy)
        {
            ReadOnly = true;
        }
    }

    private void PathChecker_BackgroundWorkerStopped(object? sender, BackgroundWorkerStoppedEventArgs e)
    {
        if (ReadOnlyWhenBusy)
        {
            // The box stays read-only while the checker or one of its child workers is still
            // running.
            ReadOnly = PathChecker.IsRunning || PathChecker.IsChildRunning;
        }
    }

    private void TextBox_ReadOnlyChanged(object? sender, EventArgs e)
    {
        // Repaints the control whenever the inner box's read-only state changes.
        Refresh();
    }

    private void TextBox_EnabledChanged(object? sender, EventArgs e)
    {
        Refresh();
    }

    /// <summary>
    /// The Move cursor is offered only when exactly one acceptable path is being dragged.
    /// </summary>
    private void TextBox_DragEnter(object sender, DragEventArgs e)
    {
        e.Effect = GetValidDragDropPath(e, out _) ? DragDropEffects.Move : DragDropEffects.None;
    }

    private void TextBox_DragDrop(object sender, DragEventArgs e)
    {
        if (!GetValidDragDropPath(e, out var path))
        {
            return;
        }

        // A drop takes the same trim-and-check route as leaving the box after an edit.
        textBox.Text = path!;
        TextBoxChanged();
    }

    public bool GetValidDragDropPath(DragEventArgs e, out string? dragDropPath)
    {
        dragDropPath = GetDragDropPath(e);
        return dragDropPath != null && IsValidDragDropPath(dragDropPath);
    }

    protected string? GetDragDropPath(DragEventArgs e)
    {
        // Returns null when the box is read-only, when the data is not a file drop, or when the
        // drop holds several files or one empty name.
        if (!ReadOnly && e.Data!.GetDataPresent(DataFormats.FileDrop))
        {
            var fileNames = (string[]?) e.Data.GetData(DataFormats.FileDrop, false);

            if (fileNames is { Length: 1 } && !string.IsNullOrEmpty(fileNames[0]))
            {
                return fileNames[0];
            }
        }

        return null;
    }

    private void Label_MouseDoubleClick(object? sender, MouseEventArgs e)
    {
        OnMouseDoubleClick(e);
    }

    private void Button_ContextMenuPopup(object? sender, Custom.ContextMenuPopupEventArgs e)
    {
        OnButtonContextMenuPopup(e);
    }

    private void Button_ContextMenuItemClick(object? sender, Custom.ContextMenuItemClickEventArgs e)
    {
        OnButtonContextMenuItemClick(e);
    }

    /// <summary>
    /// When the text holds an edit not yet committed to Path, a check is started and false is
    /// returned. True means the text already matches Path, or both are empty.
    /// </summary>
    public bool AllowShortcutKey()
    {
        textBox.Text = textBox.Text.Trim();
        NewPath = textBox.Text;

        if (string.IsNullOrEmpty(NewPath) && !string.IsNullOrEmpty(Path) ||
            !string.IsNullOrEmpty(NewPath) && NewPath != Path)
        {
            CheckPath();
            return false;
        }

        return true;
    }

    protected abstract bool IsValidDragDropPath(string dragDropPath);

    #region Component Designer generated code

    private IContainer? components;
    private Label label;
    private CustomTextBox.CustomTextBox textBox;
    private Custom.MenuButton button;

    /// <summary>
    /// The components container owns the menu button, which was created with it, so both are
    /// released here.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// Minimum and maximum sizes are both 552x22, fixing the control's size. The label spans 0 to
    /// 176, the text box 176 to 472, and the button 480 to 552.
    /// </summary>
    private void InitializeComponent()
    {
        components = new Container();
        label = new Label();
        textBox = new CustomTextBox.CustomTextBox();
        button = new Custom.MenuButton(components);
        SuspendLayout();
        //
        // label
        //
        label.AutoEllipsis = true;
        label.Location = new Point(0, 3);
        label.Name = "label";
        label.Size = new Size(176, 16);
        label.TabIndex = 0;
        label.MouseDoubleClick += Label_MouseDoubleClick;
        label.MouseDown += label_MouseDown;
        //
        // textBox
        //
        textBox.AllowDrop = true;
        textBox.Location = new Point(176, 0);
        textBox.Name = "textbox";
        textBox.Size = new Size(296, 20);
        textBox.TabIndex = 1;
        textBox.ReadOnlyChanged += TextBox_ReadOnlyChanged;
        textBox.DragDrop += TextBox_DragDrop;
        textBox.Validated += TextBox_Validated;
        textBox.KeyDown += TextBox_KeyDown;
        textBox.EnabledChanged += TextBox_EnabledChanged;
        textBox.DragEnter += TextBox_DragEnter;
        //
        // button
        //
        button.Location = new Point(480, 0);
        button.Name = "button";
        button.Size = new Size(72, 21);
        button.TabIndex = 2;
        button.Text = @"Browse...";
        button.UseVisualStyleBackColor = true;
        button.ContextMenuPopup += Button_ContextMenuPopup;
        button.ContextMenuItemClick += Button_ContextMenuItemClick;
        button.Click += button_Click;
        //
        // PathTextBoxBase
        //
        AutoScaleDimensions = new SizeF(6F, 13F);
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(textBox);
        Controls.Add(label);
        Controls.Add(button);
        Margin = new Padding(0);
        MaximumSize = new Size(552, 22);
        MinimumSize = new Size(552, 22);
        Name = "PathTextBoxBase";
        Size = new Size(552, 22);
        ResumeLayout(false);
        PerformLayout();
    }

    #endregion
}
