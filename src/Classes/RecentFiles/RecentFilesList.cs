/*
 * Keeps a most-recent-first list of paths. The list is loaded from newline-separated text and
 * written back the same way by ToString. Paths are compared case-insensitively, must be rooted and
 * parse as paths, and the list never grows beyond the given maximum. New entries come from the
 * path property of several background-worker argument types.
 */
using ElveBex.Classes.BackgroundWorkers;
using ElveBex.Classes.Chassis;
using ElveBex.Classes.FileReaders;
using ElveBex.Classes.FileReaderWriters;
using ElveBex.Classes.PathCheckers;
using ElveBex.Classes.TraceFunctions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ElveBex.Classes.RecentFiles
{
	public class RecentFilesList : List<string>
	{
		int MaximumLength { get; }

		/// <summary>
		/// Loaded lines keep their order. Invalid paths and duplicates are skipped, and lines
		/// beyond the maximum are dropped.
		/// </summary>
		public RecentFilesList(string text, int maximumLength)
		{
			MaximumLength = maximumLength;

			if (string.IsNullOrEmpty(text))
				return;

			foreach (string l in text.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
				AddToEnd(l);
		}

		public void AddRecent(BackgroundWorkerArgument argument)
		{
			AddRecent(GetArgumentPath(argument));
		}

		void AddRecent(string item)
		{
			InsertAtTop(item);
		}

		public void RemoveRecent(BackgroundWorkerArgument argument)
		{
			RemoveRecent(GetArgumentPath(argument));
		}

		void RemoveRecent(string item)
		{
			int index = FindIndex(i => string.Compare(i, item, StringComparison.OrdinalIgnoreCase) == 0);

			if (index > -1)
				RemoveAt(index);
		}

		/// <summary>
		/// Returns null for an index past the end. A negative index still throws from the list
		/// indexer.
		/// </summary>
		public string GetRecent(int index)
		{
			if (index >= Count)
				return null;
			else
				return this[index];
		}

		/// <summary>
		/// Unknown argument types give null. IsValidPath then rejects the null, so AddRecent does
		/// nothing, and RemoveRecent finds no match.
		/// </summary>
		static string GetArgumentPath(BackgroundWorkerArgument argument)
		{
			if (argument is PathCheckerArgument)
				return ((PathCheckerArgument)argument).Path;
			else if (argument is FileReaderArgument)
				return ((FileReaderArgument)argument).FilePath;
			else if (argument is FileReaderWriterArgument)
				return ((FileReaderWriterArgument)argument).FilePath;
			else if (argument is ChassisListReaderArgument)
				return ((ChassisListReaderArgument)argument).ZendavoExpertDatenPath;
			else if (argument is TraceFunctionListReaderArgument)
				return ((TraceFunctionListReaderArgument)argument).FilePath;
			else
				return null;
		}

		/// <summary>
		/// GetFullPath is called only to catch malformed paths through its exception. A relative
		/// path fails the rooted check.
		/// </summary>
		static bool IsValidPath(string path)
		{
			if (string.IsNullOrEmpty(path))
				return false;

			try
			{
				System.IO.Path.GetFullPath(path);
				return System.IO.Path.IsPathRooted(path);
			}
			catch { return false; }
		}

		void AddToEnd(string item)
		{
			if (!IsValidPath(item))
				return;

			if (!this.Contains(item, StringComparer.OrdinalIgnoreCase))
				if (Count < MaximumLength)
					Add(item);
		}

		/// <summary>
		/// Index 0 means the path is already first, and nothing changes. A match found further down
		/// is removed and reinserted at the top using the new casing. A new path is inserted, and
		/// the entry pushed past the maximum is dropped. For example, with a maximum of 3, adding D
		/// to A, B, C gives D, A, B.
		/// </summary>
		void InsertAtTop(string item)
		{
			if (!IsValidPath(item))
				return;

			int index = FindIndex(i => string.Compare(i, item, StringComparison.OrdinalIgnoreCase) == 0);

			if (index > 0)
				RemoveAt(index);

			if (index != 0)
				Insert(0, item);

			if (Count > MaximumLength)
				RemoveAt(MaximumLength);
		}

		public override string ToString()
		{
			return string.Join(Environment.NewLine, ToArray());
		}
	}
}
