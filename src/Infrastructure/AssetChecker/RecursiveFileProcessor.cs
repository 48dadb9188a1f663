/*
 * Walks a file or directory tree depth-first. A file path goes straight to fileAction. A directory
 * is first offered to directoryAction, and if that returns false the directory and everything
 * below it are skipped. Otherwise its files go to fileAction before its subdirectories are
 * visited, and paths that do not exist are logged as errors.
 */
using System;
using System.IO;
using UnityEngine;

namespace BridaFen.Infrastructure.AssetChecker {
	public class RecursiveFileProcessor  {
		public RecursiveFileProcessor () 
        {
		}

		public static void FindInPath(string path, Func<string, bool> directoryAction, Action<string> fileAction)
		{
			if (File.Exists (path)) {
				ProcessFile (path, fileAction);
			} else if (Directory.Exists (path)) {
				ProcessDirectory (path, directoryAction, fileAction);
			} else {
				Debug.LogError(string.Format ("{0} is not a valid file or directory.", path));
			}
		}

		private static void ProcessDirectory(string targetDirectory, Func<string, bool> directoryAction, Action<string> fileAction)
		{
			// A null directoryAction visits every directory. A root path that is a file never
			// reaches directoryAction.
			if (directoryAction != null && !directoryAction(targetDirectory))
				return;

			string[] fileEntries = Directory.GetFiles(targetDirectory);
			foreach(string fileName in fileEntries)
				ProcessFile(fileName, fileAction);

			string[] subdirectoryEntries = Directory.GetDirectories(targetDirectory);
			foreach(string subdirectory in subdirectoryEntries)
				ProcessDirectory(subdirectory, directoryAction, fileAction);
		}

		private static void ProcessFile(string path, Action<string> fileAction)
		{
			if (fileAction != null)
				fileAction(path);
		}
	}
}
