/*
 * Trace node for an ordinary parameter definition. It copies the definition's identity, data,
 * options, tool tip and its IsDuplicate and IsErroneous flags. Validity comes from those flags: a
 * duplicate is invalid for display, yet its data still counts as valid. Any invalid node is drawn
 * in the invalid color whatever its check state.
 */
using System.Drawing;
using ElveBex.Classes.Functions;

namespace ElveBex.Classes.TraceFunctions
{
    public class TraceParameterListItemParameter : TraceParameterListItem
    {
        //#########################################
        //# Constructor TraceParameterListItemParameter
        //#########################################

        public TraceParameterListItemParameter(bool isChecked, ParameterListItemParameter parameterListItemParameter) : base(isChecked, parameterListItemParameter.Identifier, parameterListItemParameter.Keyword, parameterListItemParameter.Translation, parameterListItemParameter.Data, parameterListItemParameter.Value, parameterListItemParameter.Options)
        {
            IsDuplicate = parameterListItemParameter.IsDuplicate;
            // IsErroneous takes the definition's IsErroneous as it stands, so IsValid below
            // depends on that value.
            IsErroneous = parameterListItemParameter.IsErroneous;
            ToolTipText = parameterListItemParameter.ToolTipText;
        }

        /// <summary>
        /// Same as the other constructor with isChecked false.
        /// </summary>
        public TraceParameterListItemParameter(ParameterListItemParameter parameterListItemParameter) : base(false, parameterListItemParameter.Identifier, parameterListItemParameter.Keyword, parameterListItemParameter.Translation, parameterListItemParameter.Data, parameterListItemParameter.Value, parameterListItemParameter.Options)
        {
            IsDuplicate = parameterListItemParameter.IsDuplicate;
            IsErroneous = parameterListItemParameter.IsErroneous;
            ToolTipText = parameterListItemParameter.ToolTipText;
        }

        //#########################################
        //# Protected members TraceParameterListItemParameter
        //#########################################

        public sealed override void UpdateForeColor()
        {
            // Invalid nodes take the invalid color before any check-state logic runs; sealing
            // keeps derived types from replacing this check.
            if (!IsValid)
            {
                SetForeColor(Constants.FunctionParameterInvalid);
            }
            else
            {
                base.UpdateForeColor();
            }
        }

        protected override Color GetCheckedForeColor()
        {
            return IsValid ? Constants.FunctionParameterOther : Constants.FunctionParameterInvalid;
        }

        //#########################################
        //# Public properties TraceParameterListItemParameter
        //#########################################

        public bool IsErroneous { get; }
        public bool IsDuplicate { get; }

        /// <summary>
        /// Example: a duplicate that is not erroneous has IsValid false but IsValidData true.
        /// </summary>
        public override bool IsValid => !IsErroneous && !IsDuplicate;
        public override bool IsValidData => !IsErroneous;
    }
}
