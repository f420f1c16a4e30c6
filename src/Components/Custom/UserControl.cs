using System.Collections.Generic;
using System.Windows.Forms;

namespace ElveBex.Components.Custom
{
    public class UserControl : System.Windows.Forms.UserControl
    {
        private Dictionary<Control, AnchorStyles> _controlAnchorStyles;

        /// <summary>
        /// Reset anchor styles of all sub-contorls to <see cref="AnchorStyles.Top"/> AND <see cref="AnchorStyles.Left"/>.
        /// <para>This is useful to <b>anchor</b> sub-contorls correctly after increases of control size, for example, change <b>Form.AutoScaleMode</b> to <b>Dpi</b> on 120 or 144 DPI screen.</para><para/>
        /// <b>Don't</b> call this method multiple times before <b>RestoreControlAnchorStyles</b> called.
        /// </summary>
        protected void ResetControlAnchorStyles()
        {
            // Each call replaces the saved anchors, so a second call before restoring saves the
            // already reset Top|Left values and loses the originals.
            _controlAnchorStyles = new Dictionary<Control, AnchorStyles>();

            // Only direct children are covered; nested controls keep their own anchors.
            foreach (Control ctrl in Controls)
            {
                _controlAnchorStyles.Add(ctrl, ctrl.Anchor);
                ctrl.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            }
        }

        /// <summary>
        /// Reset anchor styles of all sub-contorls to values rememebered before calling <see cref="ResetControlAnchorStyles"/>.
        /// </summary>
        private void RestoreControlAnchorStyles()
        {
            if (_controlAnchorStyles != null)
            {
                foreach (var ctrlAnchor in _controlAnchorStyles)
                    ctrlAnchor.Key.Anchor = ctrlAnchor.Value;

                _controlAnchorStyles.Clear();
                _controlAnchorStyles = null;
            }
        }

        /// <summary>
        /// Anchors are restored before base.OnLoad so Load handlers and later layout see the
        /// original anchoring.
        /// </summary>
        protected override void OnLoad(System.EventArgs e)
        {
            //RestoreControlAnchorStyles is called in OnLoad.
            RestoreControlAnchorStyles();
            base.OnLoad(e);
        }
    }
}
