using System;
using System.Windows.Forms;
using ElveBex.Classes.ApplicationSettings;
using ElveBex.Classes.BackgroundWorkers;
using ElveBex.Classes.Translations;
using ElveBex.Components;

namespace ElveBex.Panels
{
    /// <summary>
    /// A tab of the main window. The main window sets the panel's settings, hands it the root
    /// worker and the key presses, and tells it when it is initialized and ready.
    /// </summary>
    public class PanelBase : Components.Custom.UserControl
    {
        /// <summary>
        /// Raised when the panel changes a setting; the main window stores it and hands it to the
        /// other panels.
        /// </summary>
        public event EventHandler<SettingUpdatedEventArgs> SettingUpdated;

        /// <summary>
        /// The translations read from Translations.csv at start; empty without that file.
        /// </summary>
        public TranslationList TranslationList { get; set; } = new TranslationList();

        /// <summary>
        /// Called when the panel's tab is selected.
        /// </summary>
        public virtual void HandleFocus()
        {
        }

        /// <summary>
        /// Called once the settings have been set.
        /// </summary>
        public virtual void Initialized()
        {
        }

        /// <summary>
        /// Called once the main window is shown.
        /// </summary>
        public virtual void InitializedAndReady()
        {
        }

        public virtual void InitParentBackgroundWorker(BackgroundWorkerBase parentBackgroundWorker)
        {
        }

        public virtual void InitReturnBackgroundWorker(BackgroundWorkerBase returnBackgroundWorker)
        {
        }

        /// <summary>
        /// A key press of the main window; the sender is the control that has the focus.
        /// </summary>
        public void ShortcutKey(object sender, KeyEventArgs e)
        {
            OnShortcutKey(sender, e);
        }

        protected virtual void OnShortcutKey(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Asks the focused control, or the first of its parents that can say, whether a shortcut
        /// key may run now.
        /// </summary>
        protected bool AllowShortcutKey(object sender)
        {
            for (var control = sender as Control; control != null; control = control.Parent)
                if (control is IAllowShortcutKey allowShortcutKey)
                    return allowShortcutKey.AllowShortcutKey();

            return true;
        }

        protected void OnSettingUpdated(string name, object value)
        {
            SettingUpdated?.Invoke(this, new SettingUpdatedEventArgs(name, value));
        }
    }
}
