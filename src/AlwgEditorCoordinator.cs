/*
 * Ties a pattern library to the shared ALWG editor form coordinator. The constructor fills the
 * library from .xap files in the pattern folder, hands it to the coordinator with the start folder
 * and parent form, and subscribes four import and export handlers. Dispose removes those
 * subscriptions, detaches the library from the coordinator and clears it. Each handler cancels
 * through args.Cancel when the path is empty or a caught error occurs, and reports caught errors
 * through the messenger.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Windows.Forms;

namespace Agilent.B1500.Test.Operation
{
	using Agilent.B1500.Compression.Zip;
	
	using Agilent.B1500.GuiModels;
	using Agilent.B1500.GuiModels.Applications;
	
	using Agilent.B1500.Instrumentation.Models.Generic.Primitives.ServiceInterface;

	using Agilent.B1500.Nls;

	using Agilent.B1500.InterOpModels;
	using Agilent.B1500.Profile;

	using Agilent.B1500.Test.Methods.ServiceInterface;

	using Agilent.B1500.Test.Operation.PrimitiveTest;

	using Agilent.B1500.Transport.ServiceInterface;

	public class AlwgEditorCoordinator : MultiAutoRefHolder, IMessaging
	{
		public class PatternLibraryDirectory
		{
			/// <summary>
			/// Runs once, on first use of the class. It picks D:\Agilent\EasyEXPERT\User when that
			/// folder exists, otherwise the common config directory, and then appends
			/// ALWG\Patterns. A failed CreateDirectory is ignored, so FullPath can name a missing
			/// folder; in that case LoadPatternLibrary finds no files and leaves the library empty.
			/// </summary>
			static PatternLibraryDirectory()
			{
				string driveLetter = "D";
				string partition = driveLetter + Path.VolumeSeparatorChar + Path.DirectorySeparatorChar;

				fullPath = Path.Combine(partition, Path.Combine("Agilent", Path.Combine("EasyEXPERT", "User")));

				if (!Directory.Exists(fullPath))
				{
					fullPath = UserConfigurationDirectory.GetCommonConfigDirectory();
				}
				fullPath = Path.Combine(fullPath, "ALWG");
				fullPath = Path.Combine(fullPath, "Patterns");
				try
				{
					Directory.CreateDirectory(fullPath);
				}
				catch
				{
				}
			}

			public static string FullPath
			{
				get { return fullPath; }
			}
			private static string fullPath;
		}

		private AlwgEditorFormCoordinator coordinator;
		private IAlwgPatternList patternLibrary;
		private IMessenger messenger;
		
		/// <summary>
		/// Both arguments must be non-null, because FindForm is called on parentControl. The
		/// library is loaded before it is handed to the coordinator.
		/// </summary>
		public AlwgEditorCoordinator(IAlwgPatternList patternLibrary, Control parentControl)
			: base(patternLibrary)
		{
			if (patternLibrary == null)
				throw new ArgumentNullException();
			
			this.patternLibrary = patternLibrary;
			LoadPatternLibrary();

			coordinator = AlwgEditorFormCoordinator.Instance;
			coordinator.PatternLibrary				= this.patternLibrary;
			coordinator.InitialDirectory			= PatternLibraryDirectory.FullPath;
			coordinator.ParentForm					= parentControl.FindForm();
			coordinator.ExportAlwgPatternRequested	+= ExportAlwgPattern;
			coordinator.ImportAlwgPatternRequested	+= ImportAlwgPattern;
			coordinator.ExportAlwgDataRequested		+= ExportAlwgData;
			coordinator.ImportAlwgDataRequested		+= ImportAlwgData;

			messenger = new MessageDialog();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				coordinator.ExportAlwgPatternRequested -= ExportAlwgPattern;
				coordinator.ImportAlwgPatternRequested -= ImportAlwgPattern;
				coordinator.ExportAlwgDataRequested -= ExportAlwgData;
				coordinator.ImportAlwgDataRequested -= ImportAlwgData;
				coordinator.PatternLibrary = null;

				UnloadPatternLibrary();
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// Rebuilds the library from scratch, and leaves it empty if the folder can't be listed. A
		/// file is skipped if it throws, if its pattern lacks a name or shape, or if its file name
		/// is unusable. The file name then replaces the stored name. For example, My Pulse.xap
		/// becomes My Pulse, while a file named ' pulse.xap' is skipped because of its leading
		/// space.
		/// </summary>
		private void LoadPatternLibrary()
		{
			patternLibrary.Clear();

			string[] patterns;
			try
			{
				patterns = Directory.GetFiles(PatternLibraryDirectory.FullPath, "*.xap");
			}
			catch (Exception)
			{
				return;
			}
			
			foreach (string pattern in patterns)
			{
				try
				{
					PackageTransporter archive = new PackageTransporter(pattern);
					IAlwgPattern p = patternLibrary.ImportPattern(archive);

					if (p.Name == null || p.Shape == null)
						continue;

					string name = Path.GetFileNameWithoutExtension(pattern);
					if (name.Length == 0 || name == "." || name == ".." || name[0] == ' ' || name[name.Length - 1] == ' ')
						continue;

					p.Name = name;
					patternLibrary.Add(p);
				}
				catch (NlsException)
				{
					continue;
				}
				catch (Exception)
				{
					continue;
				}
			}
		}
		
		private void UnloadPatternLibrary()
		{
			patternLibrary.Clear();
		}

		/// <summary>
		/// A single path is imported directly on the UI thread. With several paths, ImportPatterns
		/// runs on a thread-pool thread while the progress form is shown modally. WaitOne then
		/// blocks until that work ends, and EndInvoke rethrows any exception it raised.
		/// NlsException and SystemException are reported and cancel the operation.
		/// </summary>
		private void ImportAlwgPattern(object sender, Agilent.B1500.GuiModels.Applications.FileOp.EventArgs args)
		{
			if (args.Paths.Count > 0)
			{
				if (args.Paths.Count > 1)
				{
					IProgressIndicator indicator = new ProgressIndicatorForm();
					
					ImportPatternsDelegate importPatterns = new ImportPatternsDelegate(ImportPatterns);
					IAsyncResult result = importPatterns.BeginInvoke(indicator, args.Paths, null, importPatterns);
					indicator.ShowDialog(coordinator.ParentForm);

					result.AsyncWaitHandle.WaitOne();

					try { importPatterns.EndInvoke(result); }
					catch (NlsException e)
					{
						messenger.Notify(e);
						args.Cancel = true;
					}
					catch (SystemException e)
					{
						messenger.Notify(e);
						args.Cancel = true;
					}
				}
				else
				{
					try { ImportPattern(args.Paths[0]); }
					catch (NlsException e)
					{
						messenger.Notify(e);
						args.Cancel = true;
					}
					catch (SystemException e)
					{
						messenger.Notify(e);
						args.Cancel = true;
					}
				}
			}
			else
			{
				args.Cancel = true;
			}
		}

		private void ImportPatterns(IProgressIndicator indicator, StringCollection paths)
		{
			try
			{
				int done;
				int total = paths.Count;

				indicator.Begin(0, total);
				indicator.SetMessage("Importing...");

				// The abort flag is checked only after a file is imported, so the file in progress
				// is always finished. The message reads, for example, 1 of 3 file has been
				// imported, then 2 of 3 files have been imported. An exception ends the loop, and
				// End still runs.
				for (done = 0; done < total; done++)
				{
					ImportPattern(paths[done]);
					if (indicator.IsAborting)
						break;
					indicator.SetMessage(string.Concat(done + 1, " of ", total, (done + 1) < 2 ? " file has been imported" : " files have been imported."));
					indicator.SetValue(done + 1);
				}
			}
			finally
			{
				indicator.End();
			}
		}
		private delegate void ImportPatternsDelegate(IProgressIndicator indicator, StringCollection paths);
		
		/// <summary>
		/// Imports into the coordinator's current pattern list, not into the library. A package
		/// without a name or shape throws PackageImportFailureException. If the name already
		/// exists, only the shape is copied into the existing pattern, and only after
		/// ConfirmOverwritePattern returns true; declining changes nothing.
		/// </summary>
		private void ImportPattern(string patternFile)
		{
			using (PackageTransporter archive = new PackageTransporter(patternFile))
			{
				IAlwgPatternList list = coordinator.GetPatternList();
				AddAutoRef(list);
				
				IAlwgPattern imported = list.ImportPattern(archive);
				if (imported.Name == null || imported.Shape == null)
				{
					RemoveAutoRef(list);
					throw new PackageImportFailureException(patternFile);
				}
				
				AddAutoRef(imported);

				string pname = Path.GetFileNameWithoutExtension(patternFile);
				if (pname != string.Empty)
				{
					imported.Name = pname;
				}

				if (list.Contains(imported.Name))
				{
					if (coordinator.ConfirmOverwritePattern(imported.Name))
					{
						IAlwgPattern current = list[imported.Name];
						current.Shape = imported.Shape;
					}
				}
				else
				{
					list.Add(imported);
				}					

				RemoveAutoRef(imported);
				RemoveAutoRef(list);
			}
		}

		/// <summary>
		/// Only NlsException is reported and cancels the operation. Other exceptions from Export,
		/// the cast or StoreTo reach the caller.
		/// </summary>
		private void ExportAlwgPattern(object sender, Agilent.B1500.GuiModels.Applications.FileOp.EventArgs args)
		{
			if (args.Path.Length > 0)
			{
				IAlwgPattern pattern = coordinator.GetSelectedPatternForExport();
				
				try
				{
					PackageTransporter archive = (PackageTransporter)pattern.Export();
					archive.StoreTo(args.Path);
				}
				catch (NlsException e)
				{
					messenger.Notify(e);
					args.Cancel = true;
				}
			}
			else
			{
				args.Cancel = true;
			}
		}

		/// <summary>
		/// Follows the same flow as ExportAlwgPattern, but writes the coordinator's whole data set.
		/// </summary>
		private void ExportAlwgData(object sender, Agilent.B1500.GuiModels.Applications.FileOp.EventArgs args)
		{
			if (args.Path.Length > 0)
			{
				IAlwgData data = coordinator.GetData();
				
				try
				{
					PackageTransporter archive = (PackageTransporter)data.Export();
					archive.StoreTo(args.Path);
				}
				catch (NlsException e)
				{
					messenger.Notify(e);
					args.Cancel = true;
				}
			}
			else
			{
				args.Cancel = true;
			}
		}

		/// <summary>
		/// The package is imported into a clone, so a failed import leaves the current data
		/// untouched. The clone is copied in only when the import succeeds and GetChannelMapping
		/// returns a non-null array; a null array cancels the operation.
		/// </summary>
		private void ImportAlwgData(object sender, Agilent.B1500.GuiModels.Applications.FileOp.EventArgs args)
		{
			if (args.Path.Length > 0)
			{
				IAlwgData currentData = coordinator.GetData();
				IAlwgData importedData = (IAlwgData)((ICloneable)currentData).Clone();
				AddAutoRef(importedData);
				
				using (PackageTransporter archive = new PackageTransporter(args.Path))
				{
					try { importedData.Import(archive); }
					catch (NlsException e)
					{
						messenger.Notify(e);
						args.Cancel = true;
					}
				}
				
				if (!args.Cancel)
				{
					string[] assignedChannelNames = coordinator.GetChannelMapping(importedData);
					if (assignedChannelNames != null)
					{
						ImportAlwgData(currentData, importedData, assignedChannelNames);
					}
					else
					{
						args.Cancel = true;
					}
				}
				
				RemoveAutoRef(importedData);
			}
			else
			{
				args.Cancel = true;
			}
		}
		
		/// <summary>
		/// Replaces the current patterns with the imported ones, merges in the library, and then
		/// resizes the sequence to the imported column count. For example, with 5 current columns
		/// and 3 imported, the first 3 repetitions are overwritten and the while loop removes index
		/// 3 twice.
		/// </summary>
		private void ImportAlwgData(IAlwgData currentData, IAlwgData importedData, string[] assignedChannelNames)
		{
			IAlwgPatternList currentPatterns = currentData.PatternList;
			IAlwgPatternList importedPatterns = importedData.PatternList;
			
			IAlwgPatternSequenceList currentSequences = currentData.PatternSequenceList;
			IAlwgPatternSequenceList importedSequences = importedData.PatternSequenceList;
			
			AddAutoRef(currentPatterns);
			AddAutoRef(importedPatterns);
			AddAutoRef(currentSequences);
			AddAutoRef(importedSequences);

			currentPatterns.Clear();
			for (int p = 0; p < importedPatterns.Count; p++)
			{
				currentPatterns.Add(importedPatterns[p]);
			}
			currentPatterns.Merge(patternLibrary);
			
			int imported;
			int imseqlen = importedSequences.SequenceLength;
			for (imported = 0; imported < imseqlen; imported++)
			{
				int imrep = importedSequences.RepetitionList[imported];
				if (currentSequences.SequenceLength <= imported)
				{
					currentSequences.AddColumn(imrep);
				}
				else
				{
					currentSequences.RepetitionList[imported] = imrep;
				}
			}
			while (currentSequences.SequenceLength > imported)
			{
				currentSequences.RemoveColumnAt(imported);
			}
			
			// Current channel ch takes the imported sequence named assignedChannelNames[ch]. Each
			// step is matched by pattern name in the current list, and falls back to the default
			// pattern when that name is absent.
			for (int ch = 0; ch < assignedChannelNames.Length; ch++)
			{
				IAlwgPatternSequence current = currentSequences[ch];
				IAlwgPatternSequence impseq = importedSequences[new VoidResourceDescriptor(assignedChannelNames[ch])];
				AddAutoRef(current);
				AddAutoRef(impseq);
				
				for (imported = 0; imported < imseqlen; imported++)
				{
					string pname = impseq[imported].Name;
					if (currentPatterns.Contains(pname))
					{
						current[imported] = currentPatterns[pname];
					}
					else
					{
						current[imported] = currentSequences.DefaultPattern;
					}
				}
				
				RemoveAutoRef(impseq);
				RemoveAutoRef(current);
			}
			
			RemoveAutoRef(importedSequences);
			RemoveAutoRef(currentSequences);
			RemoveAutoRef(importedPatterns);
			RemoveAutoRef(currentPatterns);
		}

		#region IMessaging メンバ

		/// <summary>
		/// A null messenger is ignored, and the previous one is kept.
		/// </summary>
		public void SetMessenger(IMessenger messenger)
		{
			if (messenger != null)
			{
				this.messenger = messenger;
			}
		}

		#endregion
	}
}
