/*
 * Asks OPUS, through a GET_SELECTED DDE command, which files are selected, and stores them as a
 * list of names or of full reply lines. The list is rebuilt on every call and is null until the
 * first one.
 */
using System;
using System.Collections.Generic;
using Garvodor.OpusToolkitNet;

namespace Garvodor.OpusToolkitNet.Files
{
	public class SelectedFiles
	{
		private List<string> _mLisselectedFiles;

		public List<string> selectedFiles => _mLisselectedFiles;

		private void Getselected(bool fileOnly = true)
		{
			_mLisselectedFiles = new List<string>();
			_mLisselectedFiles.Clear();
			try
			{
				string text = new OPUSDde().SendDde("GET_SELECTED");
				if (!Functions.CheckResult(ref text))
				{
					throw new OpusException("GET_SELECTED", text);
				}
				string[] array = text.Split(new char[1] { '\n' });
				if (array.Length == 3)
				{
					return;
				}
				for (int i = 2; i < array.GetUpperBound(0); i++)
				{
					_mLisselectedFiles.Add(ExtractFilename(fileOnly, array[i]));
				}
			}
			catch (Exception ex)
			{
				ex.Data.Add("fileOnly", fileOnly);
				throw;
			}
		}

		private string ExtractFilename(bool fileOnly, string item)
		{
			if (!fileOnly)
			{
				return item;
			}
			// Takes the text between the first two double quotes: a line of the form A"B"C gives
			// B. A line without a quote throws IndexOutOfRangeException.
			return item.Split(new char[1] { '"' })[1];
		}

		public void GetSelectedFiles()
		{
			Getselected();
		}

		public void GetSelectedFiles(bool fileOnly)
		{
			Getselected(fileOnly);
		}
	}
}
