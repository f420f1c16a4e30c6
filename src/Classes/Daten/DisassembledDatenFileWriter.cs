/*
 * Writes a DatenFile as text in code page 437 on the background worker: a header built from the
 * definitions with indices 0x0100 to 0x0500, a dashed rule, one line per field, and a closing
 * comment line naming the identifier one above the largest in use. The optional keyword, ZST and
 * AT lists only choose which ToString overload each field uses. The closing line starts with //,
 * so the text reader skips it when the file is loaded again.
 */
using System;
using System.IO;
using ElveBex.Classes.BackgroundWorkers;
using ElveBex.Classes.Daten.Fields;
using ElveBex.Classes.FileWriters;
using ElveBex.Classes.Keywords;
using ElveBex.Components.Log;

namespace ElveBex.Classes.Daten
{
  public class DisassembledDatenFileWriter : TextFileWriter
  {
    protected override FileWriterResult Result()
    {
      return new DisassembledDatenFileWriterResult();
    }

    public override int CodePage
    {
      get { return DatenFile.CodePage; }
    }

    public void RunWorker(string filePath, DatenFile datenFile)
    {
      RunWorker(new DisassembledDatenFileWriterArgument(filePath, datenFile));
    }

    public void RunWorker(string filePath, DatenFile datenFile, KeywordList functionKeywordList, KeywordList parameterKeywordList, KeywordList optionKeywordList, ZstList zstList, AtList atList)
    {
      RunWorker(new DisassembledDatenFileWriterArgument(filePath, datenFile, functionKeywordList, parameterKeywordList, optionKeywordList, zstList, atList));
    }

    protected override bool WriteText(StreamWriter streamWriter, FileWriterArgument argument, FileWriterResult result)
    {
      var datenFile = ((DisassembledDatenFileWriterArgument)argument).DatenFile;
      var functionKeywordList = ((DisassembledDatenFileWriterArgument)argument).FunctionKeywordList;
      var parameterKeywordList = ((DisassembledDatenFileWriterArgument)argument).ParameterKeywordList;
      var optionKeywordList = ((DisassembledDatenFileWriterArgument)argument).OptionKeywordList;
      var zstList = ((DisassembledDatenFileWriterArgument)argument).ZstList;
      var atList = ((DisassembledDatenFileWriterArgument)argument).AtList;

      foreach (var definition in datenFile.Definitions)
      {
        if (CancellationPending) return true;

        // Only these five indices appear in the header; a definition with any other index is left
        // out of the text.
        if (definition.Index == 0x0100)
        {
          streamWriter.Write(definition.ToString());
        }
        else if (definition.Index == 0x0200)
        {
          streamWriter.Write(" ");
          streamWriter.Write(definition.ToString());
          streamWriter.WriteLine();
          streamWriter.WriteLine(string.Empty.PadRight(15, '-'));
        }
        else if (definition.Index == 0x0300)
        {
          streamWriter.Write(definition.ToString());
        }
        else if (definition.Index == 0x0400)
        {
          streamWriter.Write(" - ");
          streamWriter.Write(definition.ToString());
        }
        else if (definition.Index == 0x0500)
        {
          streamWriter.Write(" - ");
          streamWriter.Write(definition.ToString());
          streamWriter.WriteLine();
        }
      }

      if (CancellationPending) return true;
      // This rule closes the header before the field lines start.
      streamWriter.WriteLine(string.Empty.PadRight(15, '-'));

      // Keyword lists decide whether fields render with lookups at all; the ZST and AT lists are
      // passed only when at least one keyword list is also given, otherwise plain ToString is used
      // even if they are set.
      var lookup = functionKeywordList != null || parameterKeywordList != null || optionKeywordList != null;
      var lookupZstAt = zstList != null || atList != null;

      foreach (var field in datenFile.Fields)
      {
        if (CancellationPending) return true;

        streamWriter.WriteLine(lookup ?
          lookupZstAt ?
            field.ToString(functionKeywordList, parameterKeywordList, optionKeywordList, zstList, atList) :
            field.ToString(functionKeywordList, parameterKeywordList, optionKeywordList) :
          field.ToString());
      }

      // A largest identifier of 0x0010 yields a comment naming 0x0011 as Word.ToString renders it;
      // the bounds keep the increment inside ushort range and skip files with no positive
      // identifier.
      var maxIdentifier = datenFile.Fields.MaxIdentifier();

      if (maxIdentifier > 0 && maxIdentifier < 0xFFFF)
        streamWriter.WriteLine("// SWT_EINTRAG" + " : " + ElveBex.Classes.Daten.Fields.Helpers.Word.ToString((ushort)(maxIdentifier + 1)) + " \"\"");

      return false;
    }

    protected override void OnBackgroundWorkerPreCompleted(BackgroundWorkerCompletedEventArgs e)
    {
      if (e.Result is DisassembledDatenFileWriterResult)
      {
        LogAppendLine("Successfully written disassembled DATEN file \"" + ((DisassembledDatenFileWriterArgument)e.Argument).FilePath + "\".", LogSeverity.Info, ((DisassembledDatenFileWriterArgument)e.Argument).FilePath, LogPathType.TextFile);
      }

      base.OnBackgroundWorkerPreCompleted(e);
    }
  }
}
