/*
 * Keeps the outcome of the last trace read on the reader itself, so callers can fetch it after the
 * worker ends. Read clears the set flag and starts the worker. When the completion hook sees a
 * result, it stores the list and sets the flag before the base hook logs the summary.
 */
using System;
using System.ComponentModel;
using ElveBex.Classes.BackgroundWorkers;
using ElveBex.Classes.Functions;
using ElveBex.Classes.FswPswNettodatas;

namespace ElveBex.Classes.TraceFunctions
{
  /// <summary>
  /// Class that implements the FSW PSW TraceFunctionListReader as a component.
  /// </summary>
  public class TraceFunctionListReaderComponent
    : TraceFunctionListReader
  {
    #region TraceFunctionList

    [Category("KeywordList"),
    Browsable(true),
    Description("The keyword list associated with the control.")]
    public TraceFunctionList TraceFunctionList { get; set; }

    private Boolean _isSetTraceFunctionList;

    [Browsable(false)]
    public Boolean IsSetTraceFunctionList
    {
      // True only after a completed read delivered a result and while the stored list is not null.
      get { return _isSetTraceFunctionList && TraceFunctionList != null; }
    } // IsSetTraceFunctionList

    #region Clear

    public void Clear()
    {
      // Resets only the flag; the previous list stays in TraceFunctionList, but
      // IsSetTraceFunctionList reports false.
      _isSetTraceFunctionList = false;
    } // Clear ()

    #endregion
    #endregion

    #region Load

    public void Read(String traceFilePath, FunctionList functionList, FswPswFunctionList fswPswList, NettodataList nettodataList,
      Boolean strictFswPswTraceFileReading, Boolean strictNettodataTraceFileReading)
    {
      Clear();
      RunWorker(traceFilePath, functionList, fswPswList, nettodataList, strictFswPswTraceFileReading, strictNettodataTraceFileReading);
    } // Read ()

    protected override void OnBackgroundWorkerPreCompleted(BackgroundWorkerCompletedEventArgs e)
    {
      TraceFunctionListReaderResult result = e.Result as TraceFunctionListReaderResult;

      if (result != null)
      {
        TraceFunctionList = result.TraceFunctionList;
        _isSetTraceFunctionList = true;
      }

      // Base trigger
      base.OnBackgroundWorkerPreCompleted(e);
    } // OnBackgroundWorkerPreCompleted ()
    #endregion
  } // TraceFunctionListReaderComponent
}
