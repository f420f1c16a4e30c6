/*
 * Difference list entry wrapping a trace function item. It only adds two stored multiword flags,
 * which have no logic of their own.
 */
using ElveBex.Classes.TraceFunctions;

namespace ElveBex.Classes.Differences
{
  public class DifferenceFunctionListItemFunction : DifferenceFunctionListItemMask
  {
    public DifferenceFunctionListItemFunction(TraceFunctionListItemFunction traceFunctionListItemFunction, bool second) : base(traceFunctionListItemFunction, second)
    {
    }

    /// <summary>
    /// Same as the bool overload, but passes a DifferenceParameterList to the base instead of the
    /// flag.
    /// </summary>
    public DifferenceFunctionListItemFunction(TraceFunctionListItemFunction traceFunctionListItemFunction, DifferenceParameterList differenceParameterList) : base(traceFunctionListItemFunction, differenceParameterList)
    {
    }

    /// <summary>
    /// Multiword-Status.
    /// </summary>
    public bool IsMultiWord { get; set; }

    /// <summary>
    /// Multiword-Status.
    /// </summary>
    public bool IsMultiWordNext { get; set; }
  }
}
