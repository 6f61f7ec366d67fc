/*
 * Installer hooks that place this product's device templates and resource files under the LonWorks
 * folder read from the registry, catalog the resource folder and register the plugin. After
 * install, existing product files are moved into backup folders and staged copies are copied up
 * from Temp subfolders. The LDRF.CAT catalog is then backed up and updated through the
 * LdrfCatalogClass COM object, the plugin application is launched to register, and the backups and
 * staging folders are deleted. Rollback copies the backups back and unregisters, and uninstall
 * only unregisters. Every hook calls TraceOpen before any Trace helper and TraceClose at the end,
 * since all helpers write through the one shared listener.
 */
using System;
using System.IO;
using System.Configuration.Install;
using System.ComponentModel;
using System.Collections;
using System.Collections.Specialized;

// For messing with the registry
using Microsoft.Win32;

// For running other applications
using System.Diagnostics;

// for sleeping while file system operations are completed
using System.Threading;

// for COM interop
using LCADRF32Lib;


namespace InstallHelper
{
	/// <summary>
	/// File-type codes numbered 0 to 5, with 0 named WildCard.
	/// </summary>
	public enum CATFILETYPES
	{
		WildCard = 0x00,
		Catalog = 0x01,
		Lang = 0x02,
		Type  = 0x03,
		FPT = 0x04,
		Format = 0x05
	}

	/// <summary>
	/// Return codes of the LdrfCatalogClass calls, which return int and are cast here so they can
	/// be logged by name and number. Only LDRF_ERR_NONE, LDRF_ERR_NOT_FOUND and LDRF_ERR_DUPLICATE
	/// change the flow in this class; any other code is logged or treated as failure.
	/// </summary>
	public enum CATRETURNCODE
	{
		LDRF_ERR_NONE = 0,
		LDRF_ERR_PARAM = 1,
		LDRF_ERR_FILE_TYPE = 2,
		LDRF_ERR_CRC = 3,
		LDRF_ERR_NOT_FOUND = 4,
		LDRF_ERR_FILE_INFO = 5,
		LDRF_ERR_SYS = 6,
		LDRF_ERR_TRUNC = 7,
		LDRF_ERR_STALE = 8,
		LDRF_ERR_VERSION = 9,
		LDRF_ERR_FMT_VERSION = 10,
		LDRF_ERR_NEW = 11,
		LDRF_ERR_WRITE = 12,
		LDRF_ERR_NO_ACCESS = 13,
		LDRF_ERR_FULL = 14,
		LDRF_ERR_DUPLICATE = 15,
		LDRF_ERR_NOT_CATALOG = 16,
		LDRF_ERR_NOT_RESOURCE = 17,
		LDRF_ERR_NOT_TYPE = 18,
		LDRF_ERR_NOT_FPT = 19,
		LDRF_ERR_NOT_FORMAT = 20,
		LDRF_ERR_TYPE_TREE = 21,
		LDRF_ERR_INCOMPLETE = 22,
		LDRF_ERR_SEQUENCE = 23,
		LDRF_ERR_NOT_SELECTED = 24,
		LDRF_ERR_NO_MORE_NODES = 25,
		LDRF_ERR_INTERNAL = 26,
		LDRF_ERR_UNIMPL = 27,
		LDRF_ERR_STRING_SERVICE = 28,
		LDRF_ERR_EMPTY_RECORD = 29
	}
	/// <summary>
	/// Summary description for InstallHelperClass.
	/// </summary>
	[RunInstaller(true)]
	public class InstallHelperClass : Installer
	{
		public static string InstallTitle = "Catalog File Installation";

		

		/// <summary>
		/// Shared trace state: created by TraceOpen, released and set to null by TraceClose, so any
		/// Trace helper called outside that pair hits a null reference.
		/// </summary>
		private TextWriterTraceListener			myListener;
		private FileStream						myTraceLog;

		// Some additional pathing needed after checking the registry installation path received from lonworks
		private string sTemplateLocationAddon = "\\import\\Pelraro Industries\\E50Fx Version 2.011\\";
		private string sResourceLocationAddon = "\\Types\\User\\Pelraro Industries\\E50Meters\\";
		/// <summary>
		/// Relative folder name with a trailing backslash, appended to folders that already end in
		/// a backslash, so a file name can follow it directly.
		/// </summary>
		private string					sBackupFolderName = "PelraroInstallBackup\\";
		/// <summary>
		/// Searched for in the resource catalog; when it is not found, the same id with its first
		/// character replaced by "9" is searched for as the uncertified form.
		/// </summary>
		private string sProgramId = "8000ED15000A0401";
		/// <summary>
		/// Used only by RemoveTemporaryFiles, to delete leftover template files from the older
		/// import folder.
		/// </summary>
		private string					sTemplateOldStorageLocationAddon = "\\import\\Pelraro Industries\\";

		// old resource filepath (in case it's in a diff location)
		private string					sOldResourceFilePath = "";
		
		// scope variable for search of resource catalog (see ldrf32 documentation on RftSearchCatalog())
		// 5 results in a search for a typefiles based on ProgramId
		private	int						iResourceFileScope = 0x05;		
		
		
		public InstallHelperClass()
		{
		}

		protected override void OnBeforeInstall(IDictionary savedState)
		{
			base.OnBeforeInstall (savedState);
		}

		/// <summary>
		/// Opens the install log under the local application-data folder, creating the product
		/// folder first, since the log file cannot be created inside a missing directory.
		/// </summary>
		private void TraceOpen()
		{
			string myLocalAppDataPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);
			string myDirectoryPath = myLocalAppDataPath + "\\Pelraro Industries\\Pelraro E50 LNS Plugin";
			if (!Directory.Exists(myDirectoryPath))
			{
				Directory.CreateDirectory(myDirectoryPath);
			}
			string myLogFilePath = myDirectoryPath + "\\Install.log";
			// FileMode.Append creates the log when it is absent and otherwise adds to its end, so
			// runs of install, rollback and uninstall accumulate in one file.
			myTraceLog = new FileStream(myLogFilePath,FileMode.Append);
			myListener = new TextWriterTraceListener(myTraceLog);			
		}

		/// <summary>
		/// Flushes and closes the listener before the stream it writes to, so buffered text reaches
		/// the file; afterwards both fields are null until TraceOpen runs again.
		/// </summary>
		private void TraceClose()
		{
			myListener.Flush();
			myListener.Close();
			myListener.Dispose();
			myListener = null;
			myTraceLog.Close();
			myTraceLog.Dispose();
			myTraceLog = null;
		}

		private void TraceFlush()
		{
			myListener.Flush();
		}

		private void TraceAddLine(string text)
		{
			myListener.WriteLine(text);
		}

		/// <summary>
		/// Same as the one-argument overload, optionally prefixing the line through
		/// TimeStampedText.
		/// </summary>
		private void TraceAddLine(string text,bool bAddTimeStamp)
		{
			if (bAddTimeStamp) myListener.WriteLine(InstallHelperClass.TimeStampedText(text));
			else myListener.WriteLine(text);
		}

		/// <summary>
		/// Writes without a line break; callers pair it with a later TraceAddLine("Done."), so a
		/// step that throws leaves its line unfinished in the log.
		/// </summary>
		private void TraceAppend(string text)
		{
			myListener.Write(text);
		}

		/// <summary>
		/// Produces "|&lt;short date&gt; &lt;long time&gt;|: text", using the machine's current
		/// culture for both parts.
		/// </summary>
		internal static string TimeStampedText(string sText)
		{
			return "|" + DateTime.Now.ToShortDateString()  + " " + DateTime.Now.ToLongTimeString() + "|: " + sText;
		}

		/// <summary>
		/// Runs after the base install: it moves files into place, updates the catalog, registers
		/// the plugin and then cleans up. That order keeps the backups available for rollback until
		/// every required step has succeeded.
		/// </summary>
		protected override void OnAfterInstall(IDictionary savedState)
		{
			base.OnAfterInstall (savedState);			
			try
			{
				TraceOpen();
				TraceAddLine("====================   START OF ONAFTERINSTALL OVERRIDE   ====================",true);				
				TraceFlush();
				// Copy the old E50FX files out of the template directory,
				// move all the existing files to a backup directory
				// register the plugin
				string sLonWorksPath = (string)Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\LonWorks","LonWorks Path","") ?? "";
				TraceAddLine("LonWorks Path found in registry as |"+sLonWorksPath+"|");
				string sTemplateLocation = sLonWorksPath + sTemplateLocationAddon;
				string sResourceLocation = sLonWorksPath + sResourceLocationAddon;
				// Without the LonWorks path none of the target folders can be built, so the
				// install finishes with only a log line and no exception.
				if (sLonWorksPath != "")
				{
					MoveOldFilesAndTransferNew(sTemplateLocation,sResourceLocation);	
					UpdateResourceFileCatalog(sLonWorksPath,sResourceLocation);
					RegisterThePlugin();					
					// Cleanup comes last and its failures are swallowed: it only deletes backup
					// and staging folders, and the install has already succeeded by this point.
					try
					{
						RemoveTemporaryFiles(sTemplateLocation,sResourceLocation,sLonWorksPath);
					}
					catch
					{						
						// cleaning up temp and backup files isn't a critical step so ignore here.						
					}
				}
				else
				{
					TraceAddLine("LonWorks path not found in the registry. Can't Really Do Anything.");
				}
				TraceAddLine("====================   END OF ONAFTERINSTALL OVERRIDE   ====================",true);				
				TraceFlush();
			}
			catch(Exception e)
			{
				TraceAddLine("An Exception Occurred. Details: "+ e.ToString());
				TraceFlush();				
				throw e;
			}
			finally
			{
				// A failure to close the log is ignored so it cannot replace the exception, or the
				// success, of the steps above.
				try
				{
					TraceClose();
				}
				catch
				{

				}
			}
			
		}
        
		/// <summary>
		/// Unregisters the plugin before the base uninstall runs; the base call sits in finally so
		/// it still happens if tracing or unregistering throws, and the exception then continues
		/// after it.
		/// </summary>
		protected override void OnBeforeUninstall(IDictionary savedState)
		{			
			try
			{
				TraceOpen();
				TraceAddLine("====================   START OF ONBEFOREUNINSTALL OVERRIDE   ====================",true);
				UnregisterThePlugin();				
				TraceAddLine("====================   END OF ONBEFOREUNINSTALL OVERRIDE   ====================",true);
				TraceFlush();
			}
			finally
			{
				try
				{
					TraceClose();
				}
				catch
				{

				}
				base.OnBeforeUninstall(savedState);
			}
		}

		/// <summary>
		/// Restores backed-up files and unregisters the plugin before the base rollback, which runs
		/// in finally even if either step throws.
		/// </summary>
		protected override void OnBeforeRollback(IDictionary savedState)
		{
			try
			{
				TraceOpen();
				TraceAddLine("====================  START OF ONBEFOREROLLBACK OVERRIDE   ====================",true);				
				// TryRestoreOldFiles logs and swallows its own errors, so unregistering is still
				// reached when some restores fail.
				TryRestoreOldFiles();
				UnregisterThePlugin();
				TraceAddLine("====================  END OF ONBEFOREROLLBACK OVERRIDE   ====================",true);				
			}
			finally
			{
				try
				{
					TraceClose();
				}
				catch
				{

				}
				base.OnBeforeRollback(savedState);
			}
		}

		/// <summary>
		/// Launches the installed application twice, with "/Register" and then "/RegPlugin", to
		/// register it and its plugin.
		/// </summary>
		public void RegisterThePlugin()
		{
			TraceAddLine("-- REGISTERING THE PLUGIN --");
			StringDictionary myParameters = Context.Parameters;
			// The application path comes from the "AppFilePath" installer context parameter;
			// nothing here checks it before it is passed to Process.Start.
			string sApplicationPath = myParameters["AppFilePath"];
			Process.Start(sApplicationPath,"/Register");
			// The processes are not waited on; the one-second pauses are the only spacing between
			// the two launches and before the install continues.
			Thread.Sleep(1000);
			Process.Start(sApplicationPath, "/RegPlugin");
			Thread.Sleep(1000);
			TraceAddLine("Plugin has been registered.");			
		}

		/// <summary>
		/// Mirror of RegisterThePlugin, launching the same application with "/Unregister" and then
		/// "/DeregPlugin".
		/// </summary>
		public void UnregisterThePlugin()
		{
			TraceAddLine("-- DEREGISTERING THE PLUGIN --");
			StringDictionary myParameters = Context.Parameters;
			string sApplicationPath = myParameters["AppFilePath"];
			Process.Start(sApplicationPath, "/Unregister");
			Thread.Sleep(1000);
			Process.Start(sApplicationPath, "/DeregPlugin");
			Thread.Sleep(1000);
			TraceAddLine("Plugin has been deregistered.");						
		}

		/// <summary>
		/// Backs up LDRF.CAT, searches the catalog for this program id, moves a previous resource
		/// set found in another folder into a backup there, and adds the new resource folder to the
		/// catalog. Missing catalog, catalog call failures and IO errors all end in an exception,
		/// so OnAfterInstall fails.
		/// </summary>
		public void UpdateResourceFileCatalog(string sLonWorksLocation,string sNewResourceDirectory)
		{
			// Catalog failures are recorded here instead of thrown at once, so the finally below
			// can still refresh and close the catalog; a later failure replaces an earlier one.
			Exception	exceptionToThrow = null;
			LdrfCatalogClass myCatalog;
			int nHandle;
			int primaryKey;
			int secondaryKey;
			string sFullFileName;
			// Names the file or folder currently being touched; the IOException handler puts it in
			// the message shown to the user.
			string sFileLocation="";
			TraceAddLine("-- UPDATING RESOURCE FILE CATALOG --");
			TraceFlush();
			try
			{
				// Find catalog file
				
				// Only try to see if the catalog exists when we've already found the LonWorks directory
				string sCatalogLocation = "";
				
				// The catalog counts as present only when "Types\\LDRF.CAT" exists under the
				// LonWorks path; otherwise an exception is thrown further down.
				string sCatFilePath = sLonWorksLocation+"\\Types\\LDRF.CAT";				
				if (File.Exists(sCatFilePath))
				{
					sCatalogLocation = sLonWorksLocation + "\\Types\\";
				}
				else
				{
					sCatalogLocation = "";
				}

				if (sCatalogLocation != "")
				{
					TraceAddLine("Resource catalog location found from registry as |"+sCatalogLocation+"|");
					
					// BACKUP RESOURCE CATALOG
					string sCatalogBackupLocation = sCatalogLocation + sBackupFolderName;

					// The backup folder is created when it is missing; when it exists, an earlier
					// LDRF.CAT inside is deleted first because File.Copy below does not overwrite.
					if (!Directory.Exists(sCatalogBackupLocation))
					{
						TraceAppend("Catalog backup location not found at |"+sCatalogBackupLocation+"|. Creating it...");
						Directory.CreateDirectory(sCatalogBackupLocation);
						TraceAddLine("Done.");
					}
					else if (File.Exists(sCatalogBackupLocation+"LDRF.CAT"))
					{
						TraceAppend("Catalog backup location found at |"+sCatalogBackupLocation+"|. Deleting LDRF.CAT if it exists...");
						sFileLocation = "file "+sCatalogBackupLocation+"LDRF.CAT";
						File.Delete(sCatalogBackupLocation+"LDRF.CAT");
						TraceAddLine("Done.");
					}					
					
					TraceAppend("Copying "+sCatalogLocation+"LDRF.CAT to "+sCatalogBackupLocation+"LDRF.CAT...");
					// This copy is what TryRestoreOldFiles copies back over LDRF.CAT on rollback.
					File.Copy(sCatalogLocation+"LDRF.CAT",sCatalogBackupLocation+"LDRF.CAT");
					TraceAddLine("Done.");

					TraceAppend("Opening the catalog and refreshing it...");
					myCatalog = new LdrfCatalogClass();
					// Every later catalog call uses the handle returned here, and the finally
					// below closes it.
					myCatalog.OpenCatalog(sCatalogLocation,0,out nHandle);			
					myCatalog.CatalogRefresh(nHandle);			
					
					TraceAddLine("Done.");

					try
					{
						// check for the program id that we're using
						CATRETURNCODE myReturnCode = (CATRETURNCODE)myCatalog.SearchCatalog(nHandle,sProgramId,iResourceFileScope,0,0,out sFullFileName,out primaryKey,out secondaryKey);
						TraceAddLine("Catalog search for programid "+sProgramId+" returned code "+myReturnCode.ToString()+"("+((int)myReturnCode).ToString()+")");

						if (myReturnCode == CATRETURNCODE.LDRF_ERR_NOT_FOUND)
						{
							// try to find the non-certified programid
							string sUncertifiedProgramId = "9"+sProgramId.Substring(1);
							myReturnCode = (CATRETURNCODE)myCatalog.SearchCatalog(nHandle,sUncertifiedProgramId,iResourceFileScope,0,0,out sFullFileName,out primaryKey,out secondaryKey);
							TraceAddLine("Catalog search for uncertified programId "+sUncertifiedProgramId+" returned code "+myReturnCode.ToString()+"("+((int)myReturnCode).ToString()+")");
						}
						// A usable hit needs both LDRF_ERR_NONE and a file name; any other result
						// skips straight to adding the new folder.
						if (sFullFileName != null && myReturnCode == CATRETURNCODE.LDRF_ERR_NONE)
						{
							// File names found. Pull off the filename and move the path up a level to the Types folder
							string sOldResourceFilePath = sFullFileName.Remove((sFullFileName.LastIndexOf('\\')+1));
							sOldResourceFilePath = sOldResourceFilePath.ToLower();

							TraceAddLine("Found Old Resource File Path From Catalog: |"+sOldResourceFilePath+"|"+System.Environment.NewLine+"Comparing to sNewDirectory:"+sNewResourceDirectory.ToLower());

							// Both sides are lowercased, so folders differing only in case count
							// as the same and nothing is moved or removed.
							if (sOldResourceFilePath.CompareTo(sNewResourceDirectory.ToLower()) == 0)
							{
								// if we're overwriting the same files (i.e. the old program id was left installed and is now being upgraded to
								// another version) then just don't do anything about removing and backing up old files. No files were found
								// that we need to worry about
								TraceAddLine("The old resource files found in the catalog are located in the new resource directory (and have already been replaced with the new files)");								
							}
							else
							{
								TraceAddLine("Old resource file path returned from catalog is not the new resource directory");
								if (Directory.Exists(sOldResourceFilePath))
								{
									// Saved in the field so RemoveTemporaryFiles can later delete
									// the backup folder created here.
									this.sOldResourceFilePath = sOldResourceFilePath;
									sFileLocation = "folder "+sOldResourceFilePath+sBackupFolderName;
									string sOldResourceFileBackupPath = sOldResourceFilePath + sBackupFolderName;	

									// A backup folder left from an earlier run is deleted with its
									// contents, so it holds only the files moved by this run.
									if (Directory.Exists(sOldResourceFileBackupPath))
									{
										TraceAppend("Old Resource File backup path exists at |"+sOldResourceFileBackupPath+"|. Deleting it...");
										Directory.Delete(sOldResourceFileBackupPath,true);
										TraceAddLine("Done.");
									}
									else
									{
										TraceAddLine("Old Resource File backup path not found at |"+sOldResourceFileBackupPath+"|.");
									}

									// Do the moving of the older resource files
									TraceAppend("Creating old resource file backup path at |"+sOldResourceFileBackupPath+"|...");
									Directory.CreateDirectory(sOldResourceFileBackupPath);
									TraceAddLine("Done.");

									// Flag which indicates whether to remove the old folder from the catalog (only if no other resource types were installed by other programs/plugins)
									bool bDeleteOldResourceFolder = true;

									// move the files to the new location
									string[] sFiles = Directory.GetFiles(sOldResourceFilePath);
									// Each file in the old folder either keeps the folder in the
									// catalog (another set's resource file), is moved to the
									// backup (this product's file), or is left untouched.
									foreach(string sFile in sFiles)
									{									
										string sFileName = Path.GetFileName(sFile);
										// Takes the text after the last dot as the extension; a
										// name with no dot yields the whole path, which matches
										// none of the listed extensions.
										string sFileType = sFile.Substring(sFile.LastIndexOf('.')+1);
										sFileType = sFileType.ToLower();
										// The extension check only applies to files outside this
										// product's name prefix, so only another resource set's
										// files keep the folder in the catalog.
										if (!sFileName.StartsWith("E50 Specific")) // since some of the files will have the old file names, not the new ones
										{
											if ((sFileType.CompareTo("typ") == 0) ||
												(sFileType.CompareTo("ls") == 0) ||
												(sFileType.CompareTo("fpt") == 0) ||
												(sFileType.CompareTo("fmt") == 0) ||
												(sFileType.CompareTo("enu") == 0))
												{
													// other resource types were stored in the "Types" directory was we're about to try and remove
													bDeleteOldResourceFolder = false;
													TraceAddLine("Not Deleting folder after moving old resource files since other resource files exist ("+sFile+")");
													continue;
												}
										}
										else if (sFileName.StartsWith("E50 Specific."))
										{
											// only move the "E50 Specific" resource files to the backup location
											string sNewResourceFileBackupPath = sFile.Remove(sFile.LastIndexOf('\\')+1) + sBackupFolderName + sFile.Substring(sFile.LastIndexOf('\\')+1);
											sFileLocation = "file "+sFile;
											TraceAppend("Moving file |"+sFile+"| from old resource file folder to |"+sNewResourceFileBackupPath+"| (old resource file backup folder)...");
											File.Move(sFile,sNewResourceFileBackupPath);
											TraceAddLine("Done.");
										}
									}

									// remove the resource file catalog entry
									if (bDeleteOldResourceFolder)
									{
										TraceAppend("No other resource file sets found in the old resource file location, so removing it from the catalog...");
										// The folder leaves the catalog only when no other set's
										// resource files were seen in the loop above.
										myReturnCode = (CATRETURNCODE)myCatalog.CatalogRmvDir(nHandle,sOldResourceFilePath);
										if (myReturnCode == CATRETURNCODE.LDRF_ERR_NONE)
										{
											TraceAddLine("Done.");
										}
										else
										{
											TraceAddLine("Failed. ReturnCode = "+myReturnCode.ToString());
											// Recorded rather than thrown so the new folder is
											// still added and the catalog is closed before the
											// failure is raised.
											exceptionToThrow = new Exception("Failed to remove old resource file directory from the LNS Resource File Catalog.");
										}
									}
								}
								else
								{
									TraceAddLine("The directory returned from the catalog search does not exist.");
								}
							}
						}
						else
						{
							TraceAddLine("Files do not appear to already be in the catalog (sFullFileName = "+sFullFileName
							+", returnCode = "+myReturnCode.ToString());
						}

						// CATALOG THE NEW FILES
						TraceAppend("Adding new resource directory to the catalog...");
						// Adding the new folder is attempted on every path through the search
						// above.
						myReturnCode = (CATRETURNCODE)myCatalog.CatalogAddDir(nHandle,sNewResourceDirectory);
						// LDRF_ERR_DUPLICATE means the folder is already cataloged, which is the
						// desired end state, so it counts as success.
						if (myReturnCode == CATRETURNCODE.LDRF_ERR_NONE || myReturnCode == CATRETURNCODE.LDRF_ERR_DUPLICATE)
						{
							TraceAddLine("Done (returnCode = "+myReturnCode.ToString()+")");
						}
						else
						{
							TraceAddLine("Failed. ReturnCode = "+myReturnCode.ToString());
							exceptionToThrow = new Exception("Addition of the resource file path to the LNS Resource File Catalog failed.");
						}
					}
					finally
					{
						TraceAppend("Closing catalog...");
						// Refreshed again before closing so the removals and additions above are
						// reflected in the catalog when it is closed.
						myCatalog.CatalogRefresh(nHandle);			
						myCatalog.CloseCatalog(nHandle);
						myCatalog = null;
						TraceAddLine("Done.");
					}

					// Raised only after the catalog is closed; it is not an IOException, so it
					// passes the handler below unchanged.
					if (exceptionToThrow != null)
					{
						TraceAddLine("Exception object isn't null, so throwing the exception ('"+exceptionToThrow.Message+"')");
						throw exceptionToThrow;
					}
				}
				else
				{
					TraceAddLine("The path to the LNS Resource File Catalog could not be determined.");
					// A missing catalog is fatal here, unlike a missing LonWorks path in
					// OnAfterInstall.
					throw new Exception("The path to the LNS Resource File Catalog could not be determined.");
				}
			}
			catch(IOException e)
			{
				// Only IO errors are rewrapped with the file or folder name in sFileLocation;
				// catalog COM errors and other exceptions propagate as they are.
				TraceAddLine("Failed. Could not access "+sFileLocation+". Error Details: " + e.ToString());
				TraceFlush();
				throw new Exception("Could not access "+sFileLocation+". Please close all LonWorks programs and files and restart the install.");
			}						
		}

		/// <summary>
		/// For the template folder and then the resource folder, empties any old backup folder,
		/// moves this product's current files into it, then copies every staged file from the
		/// folder's "Temp" subfolder up into the folder. Moving before copying leaves the backup
		/// holding exactly the pre-install files that TryRestoreOldFiles restores.
		/// </summary>
		public void MoveOldFilesAndTransferNew(string sTemplateLocation,string sResourceLocation)
		{
			string sFileLocation = "";
			TraceAddLine("-- MOVING OLD FILES AND TRANSFERRING NEW --");
			try
			{				
				// run file operations for TEMPLATE LOCATION
				if (Directory.Exists(sTemplateLocation))
				{
					// A missing template folder is only logged, and the resource folder is still
					// processed.
					TraceAddLine("Template location |"+sTemplateLocation+"| exists.");
					
					// Make backup folder
					string sTemplateBackupLocation = sTemplateLocation + sBackupFolderName;
					// Set before the delete so an IO failure names the backup folder.
					sFileLocation = "folder "+sTemplateBackupLocation;
					if (Directory.Exists(sTemplateBackupLocation))
					{
						TraceAppend("Template backup location already exists at |"+sTemplateBackupLocation+"|. Deleting it...");
						// Clearing the old backup first stops files from an earlier run being
						// restored on rollback.
						Directory.Delete(sTemplateBackupLocation,true);
						TraceAddLine("Done.");
					}
					else
					{
						TraceAddLine("Template backup location does not exist ("+sTemplateBackupLocation+").");
					}
					TraceAppend("Creating Template backup folder at |"+sTemplateBackupLocation+"|...");
					Directory.CreateDirectory(sTemplateBackupLocation);
					TraceAddLine("Done.");

					// move the files to the new location
					string[] sFiles = Directory.GetFiles(sTemplateLocation);
					// Only this product's templates, whose names start with the prefix tested
					// below, move to the backup; other templates stay in place.
					foreach(string sFile in sFiles)
					{
						string sFileName = Path.GetFileName(sFile);
						// Only this product's templates, whose names start "PelraroE50", are
						// moved aside; other templates in the folder stay.
						if (sFileName.StartsWith("PelraroE50"))
						{
							// Places the file in the backup subfolder of its own folder, so
							// "D\f.xif" becomes "D\" + sBackupFolderName + "f.xif".
							string sNewTemplateLocation = sFile.Remove(sFile.LastIndexOf('\\')+1) + sBackupFolderName + sFile.Substring(sFile.LastIndexOf('\\')+1);
							sFileLocation = "file "+sFile;
							TraceAppend("Moving file |"+sFile+"| from template folder to |"+sNewTemplateLocation+"| (template backup folder)...");
							File.Move(sFile,sNewTemplateLocation);
							TraceAddLine("Done.");
						}
					}

					// copy the new file from Temp directory of template location to template location
					sFiles = Directory.GetFiles(sTemplateLocation+"Temp"+@"\");
					// A missing Temp folder makes GetFiles throw DirectoryNotFoundException, an
					// IOException, so it is reported through the "Could not access" message.
					foreach(string sFile in sFiles)
					{
						// Cuts the path at the last "Temp\" and appends the file name, so
						// "D\Temp\f.xif" becomes "D\f.xif".
						string sNewFile = sFile.Remove(sFile.LastIndexOf("Temp"+@"\")) + sFile.Substring(sFile.LastIndexOf('\\')+1);
						sFileLocation = "file "+sNewFile;
						TraceAppend("Moving new template file from |"+sFile+"| (temporary location) to |"+sNewFile+"| (template location)...");
						// Overwrite is allowed because the folder may still hold a file of the
						// same name that was not moved to the backup.
						File.Copy(sFile,sNewFile, true);
						TraceAddLine("Done.");
					}
				}
				else
				{
					// A missing template folder is logged without throwing, so the install carries
					// on with the resource folder.
					TraceAddLine("Template location |"+sTemplateLocation+"| does not exist (it should at this point in install).");
				}

				// run file operations for RESOURCE LOCATION
				if (Directory.Exists(sResourceLocation))
				{
					TraceAddLine("Resource location |"+sResourceLocation+"| exists.");
					
					// Make backup folder
					string sResourceBackupLocation = sResourceLocation + sBackupFolderName;
					if (Directory.Exists(sResourceBackupLocation))
					{
						TraceAppend("Resource backup location already exists at |"+sResourceBackupLocation+"|. Deleting it...");
						Directory.Delete(sResourceBackupLocation,true);
						TraceAddLine("Done.");
					}
					else
					{
						TraceAddLine("Resource backup location does not exist ("+ sResourceBackupLocation +").");
					}
					TraceAppend("Creating Resource backup folder at |"+sResourceBackupLocation+"|...");
					Directory.CreateDirectory(sResourceBackupLocation);
					TraceAddLine("Done.");

					// move the files to the new location
					string[] sFiles = Directory.GetFiles(sResourceLocation);
					// Only files with this product's resource-file name prefix move to the backup;
					// other files in the folder are left where they are.
					foreach(string sFile in sFiles)
					{
						string sFileName = Path.GetFileName(sFile);
						if (sFileName.StartsWith("E50 Specific"))
						{
							string sNewResourceLocation = sFile.Remove(sFile.LastIndexOf('\\')+1) + sBackupFolderName + 
								sFile.Substring(sFile.LastIndexOf('\\')+1);
							sFileLocation = "file "+sFile;
							TraceAppend("Moving file |"+sFile+"| from resource folder to |"+sNewResourceLocation+"| (resource backup folder)...");
							File.Move(sFile,sNewResourceLocation);
							TraceAddLine("Done.");
						}											
					}

					// copy the new file from Temp directory of resource location to resource location
					sFiles = Directory.GetFiles(sResourceLocation+"Temp"+@"\");
					// Same staging copy as for templates, from the resource folder's "Temp"
					// subfolder into the resource folder, overwriting files of the same name.
					foreach(string sFile in sFiles)
					{
						string sNewFile = sFile.Remove(sFile.LastIndexOf("Temp"+@"\")) + sFile.Substring(sFile.LastIndexOf('\\')+1);
						sFileLocation = "file "+sNewFile;
						TraceAppend("Moving new resource file from |"+sFile+"| (temporary location) to |"+sNewFile+"| (resource location)...");
						File.Copy(sFile,sNewFile, true);
						TraceAddLine("Done.");
					}
				}
				else
				{
					TraceAddLine("Resource Location |"+sResourceLocation+"| does not exist (it should by this point in install");
				}				
			}
			catch(IOException e)
			{
				// The user-facing InstallException names the last file or folder recorded in
				// sFileLocation, which may still be "" if the failure came before any was set.
				TraceAddLine("Failed: Could not access "+sFileLocation+". Error Details: " + e.ToString());
				throw new InstallException("Could not access "+sFileLocation+". Please close all LonWorks programs and files and restart the install.");
			}
			catch(Exception e)
			{
				// Any other failure is wrapped in an InstallException that keeps the original as
				// its inner exception.
				TraceAddLine("Failed. Received Unhandled exception. Details: "+e.ToString());
				TraceFlush();
				throw new InstallException("Unknown error while moving old files and transfering new.",e);
			}
		}

		/// <summary>
		/// Deletes this product's leftover templates in the older import folder, then each backup
		/// folder and both Temp staging folders. Once it runs the backups are gone, which is why
		/// OnAfterInstall calls it only after every other step succeeded.
		/// </summary>
		public void RemoveTemporaryFiles(string sTemplateLocation,string sResourceLocation, string sLonWorksPath)
		{
			// This import folder contains backup files that stick around from some kind of previous install - delete them
			TraceAddLine("-- REMOVING TEMPORARY AND BACKUP FILES --");
			// Only files with this product's template name prefix are deleted, and only when the
			// folder exists.
			string sTemplateOldStorageLocation = sLonWorksPath + sTemplateOldStorageLocationAddon;
			if (Directory.Exists(sTemplateOldStorageLocation))
			{
				foreach(string sFilePath in Directory.GetFiles(sTemplateOldStorageLocation))
				{
					string sFileName = Path.GetFileName(sFilePath);
					if (sFileName.StartsWith("PelraroE50"))
					{
						TraceAppend("Deleting File "+sFilePath+"...");
						File.Delete(sFilePath);
						TraceAddLine("Done.");
					}
				}
			}

			// LOCAL TEMPLATE FOLDER :: BACKUP FOLDER
			string sBackupFileLocation = sTemplateLocation + sBackupFolderName;
			// Each deletion is guarded by Directory.Exists, so a folder that was never created is
			// skipped instead of throwing.
			if (Directory.Exists(sBackupFileLocation))
			{
				Directory.Delete(sBackupFileLocation,true);
			}

			// LOCAL RESOURCE FOLDER :: BACKUP FOLDER
			sBackupFileLocation = sResourceLocation + sBackupFolderName;
			if (Directory.Exists(sBackupFileLocation))
			{
				Directory.Delete(sBackupFileLocation,true);
			}

			// RESOURCE FILE LOCATION (For Instance user upgrades to a new program id, which results in resource filepath not equal to new directory) :: BACKUP FOLDER
			if (this.sOldResourceFilePath != "" && Directory.Exists(sOldResourceFilePath + sBackupFolderName))
			{
				// Only runs when UpdateResourceFileCatalog recorded an old resource folder during
				// this run.
				Directory.Delete(this.sOldResourceFilePath + sBackupFolderName,true);
			}

			// LONWORKS TYPES FOLDER :: CATALOG BACKUP FOLDER
			sBackupFileLocation = sLonWorksPath + @"\Types"+@"\" + sBackupFolderName;
			// The catalog backup folder that held the LDRF.CAT copy made during
			// UpdateResourceFileCatalog.
			if (Directory.Exists(sBackupFileLocation))
			{
				Directory.Delete(sBackupFileLocation,true);
			}

			// TEMP FOLDERS FOR TEMPLATE AND RESOURCE
			string sTempFileLocation = sTemplateLocation + "Temp\\";
			// The Temp staging folders are deleted only here, after their files were copied up by
			// MoveOldFilesAndTransferNew.
			if (Directory.Exists(sTempFileLocation))
			{
				Directory.Delete(sTempFileLocation,true);
			}

			sTempFileLocation = sResourceLocation + "Temp\\";
			if (Directory.Exists(sTempFileLocation))
			{
				Directory.Delete(sTempFileLocation,true);
			}			

			TraceAddLine("Finished removing temporary and backup files");
		}

		/// <summary>
		/// Copies back, with overwrite, the template backups, the resource backups and the catalog
		/// backup, then reopens the restored catalog to find and restore a resource set that was
		/// moved aside in another folder. Each of the three sections has its own try/catch that
		/// logs and continues, so one failure does not stop the others and nothing is thrown to the
		/// rollback.
		/// </summary>
		public void TryRestoreOldFiles()
		{			
			// Find install locations
			string sLonWorksPath = (string)Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\LonWorks","LonWorks Path","") ?? "";
			// Reads the same registry value as OnAfterInstall; a missing key or value gives "",
			// which skips every section below.
			TraceAddLine("LonWorks Path found in registry as |"+sLonWorksPath+"|");
			string sTemplateLocation = sLonWorksPath + sTemplateLocationAddon;
			string sTemplateBackupLocation = sTemplateLocation + sBackupFolderName;
			string sResourceLocation = sLonWorksPath + sResourceLocationAddon;
			string sResourceBackupLocation = sResourceLocation + sBackupFolderName;

			string sCatalogLocation;
			string sCatFilePath = sLonWorksPath+"\\Types\\LDRF.CAT";	
			// The catalog is used only when the LonWorks path is known and LDRF.CAT exists under
			// it.
			if (sLonWorksPath != "" && File.Exists(sCatFilePath))
			{
				sCatalogLocation = sLonWorksPath+"\\Types\\";
			}
			else
			{
				sCatalogLocation = "";
			}

			TraceAddLine("-- TRYING TO RESTORE OLD FILES --");		
			// files in template location
			TraceAddLine("1. Device Template Backup from "+sTemplateBackupLocation);
			try
			{
				if (sLonWorksPath != "")
				{
					if (Directory.Exists(sTemplateBackupLocation))
					{
						string[] sBackupFileList = Directory.GetFiles(sTemplateBackupLocation);
						foreach(string sBackupFilePath in sBackupFileList)
						{
							// Restores each backup file under its own name in the template folder,
							// overwriting the new version copied there during install.
							string sOldFilePath = sTemplateLocation+sBackupFilePath.Substring(sBackupFilePath.LastIndexOf('\\')+1);
							TraceAppend("Copying file |"+sBackupFilePath+"| to |"+sOldFilePath+"|...");
							File.Copy(sBackupFilePath,sOldFilePath,true);
							TraceAddLine("Done.");
						}
					}
					else
					{
						TraceAddLine("Not restoring template backup since the template backup folder doesn't exist at |"+sTemplateBackupLocation+"|.");
					}
				}
				else
				{
					TraceAddLine("Not restoring template backup since the LonWorks path could not be determined from the registry.");
				}
			}
			catch(Exception e)
			{
				// Errors are logged and swallowed so the remaining restore steps still run.
				TraceAddLine("Failed. Error Details: " + e.ToString());
				TraceFlush();
			}

			// RESOURCE FILES (PREDEFINED LOCATION - What should be the default)
			TraceAddLine("2. Resource Files from "+sResourceBackupLocation);
			try
			{
				if (sLonWorksPath != "")
				{				
					if (Directory.Exists(sResourceBackupLocation))
					{
						string[] sBackupFiles = Directory.GetFiles(sResourceBackupLocation);
						foreach(string sOldFile in sBackupFiles)
						{
							string sNewFile = sResourceLocation+sOldFile.Substring(sOldFile.LastIndexOf('\\')+1);
							TraceAppend("Copying file |"+sOldFile+"| to |"+sNewFile+"|...");
							File.Copy(sOldFile,sNewFile,true);
							TraceAddLine("Done.");
						}
					}
					else
					{
						TraceAddLine("Not restoring resource file backup (for resource files stored in the "+sResourceLocation+" folder) since the resource file backup folder doesn't exist at |"+sResourceBackupLocation+"|.");
					}
				}
				else
				{
					TraceAddLine("Not restoring Resource File backup (from the "+sResourceLocation+" folder) since the LonWorks path could not be determined from the registry.");
				}
			}
			catch(Exception e)
			{
				TraceAddLine("Failed. Error Details: " + e.ToString());
				TraceFlush();
			}

			// CATALOG AND RESOURCE FILES (IN OTHER LOCATION - REFIND THROUGH RESTORED CATALOG)
			TraceAddLine("3. Catalog and Resource Files stored in another folder (refind through the restored catalog)");
			try
			{
				if (sCatalogLocation != "")
				{
					// FIRST RESTORE CATALOG
					string sCatalogBackupLocation = sCatalogLocation + @"\" + sBackupFolderName;
					TraceAddLine("3a. Catalog Backup");
					// Restored before the catalog is opened below, so the search sees the
					// pre-install catalog contents.
					if (Directory.Exists(sCatalogBackupLocation))
					{
						string[] sBackupFiles = Directory.GetFiles(sCatalogBackupLocation);
						foreach(string sOldFile in sBackupFiles)
						{
							// Removing from the backup folder name onward gives the Types folder,
							// so "...\Types\\PelraroInstallBackup\LDRF.CAT" becomes
							// "...\Types\\LDRF.CAT".
							string sNewFile = sOldFile.Remove(sOldFile.LastIndexOf(sBackupFolderName))+sOldFile.Substring(sOldFile.LastIndexOf('\\')+1);
							TraceAppend("Copying file |"+sOldFile+"| to |"+sNewFile+"|...");
							// Overwrites LDRF.CAT with the copy made before the catalog was
							// changed during install.
							File.Copy(sOldFile,sNewFile,true);
							TraceAddLine("Done.");
						}
					}
					else
					{
						TraceAddLine("Not restoring catalog backup since the catalog backup folder does not exist at |"+sCatalogBackupLocation+"|.");
					}

					// REFIND THE RESOURCE FILES
					// First open the catalog and search for the old resource files through the catalog					
					TraceAddLine("3b. Resource Files Stored Elsewhere");
					TraceAppend("Opening the catalog...");
					// This search mirrors the one in UpdateResourceFileCatalog, but on the
					// restored catalog, so it finds the folder the previous resource set was in.
					LdrfCatalogClass myCatalog = new LdrfCatalogClass();
					int nHandle;
					myCatalog.OpenCatalog(sCatalogLocation,0,out nHandle);
					TraceAddLine("Done.");
					try
					{
						string sFullFileName;
						int primaryKey,secondaryKey;
						// When the certified id is not found, the uncertified id (first character
						// replaced with "9") is searched as well, as during install.
						CATRETURNCODE myReturnCode = (CATRETURNCODE)myCatalog.SearchCatalog(nHandle,sProgramId,iResourceFileScope,0,0,out sFullFileName,out primaryKey,out secondaryKey);
						TraceAddLine("Catalog search for our programid returned code "+myReturnCode.ToString()+" ("+((int)myReturnCode).ToString()+").");
						if (myReturnCode == CATRETURNCODE.LDRF_ERR_NOT_FOUND)
						{
							// the install also looks for the non-certified programid
							string sUncertifiedProgramId = "9"+sProgramId.Substring(1);
							myReturnCode = (CATRETURNCODE)myCatalog.SearchCatalog(nHandle,sUncertifiedProgramId,iResourceFileScope,0,0,out sFullFileName,out primaryKey,out secondaryKey);
							TraceAddLine("Catalog search for uncertified programId "+sUncertifiedProgramId+" returned code "+myReturnCode.ToString()+" ("+((int)myReturnCode).ToString()+").");
						}
						
						// Only a successful search with a file name leads to restoring; otherwise
						// the result is logged.
						if (sFullFileName != null && myReturnCode == CATRETURNCODE.LDRF_ERR_NONE)
						{								
							// File names found. Pull off the filename and move the path up a level to the Types folder
							this.sOldResourceFilePath = sFullFileName.Remove((sFullFileName.LastIndexOf('\\')+1));

							// This comparison is case-sensitive and uses the paths as returned,
							// unlike the lowercased comparison during install; restoring happens
							// only when the old folder differs and still has a backup folder.
							if (this.sOldResourceFilePath.CompareTo(sResourceLocation) != 0 && // Don't restore from the old folder if the folder is the new one 
								Directory.Exists(this.sOldResourceFilePath + sBackupFolderName))
							{
								// move the copies to the original location
								string[] sFiles = Directory.GetFiles(sOldResourceFilePath + sBackupFolderName);
								// Each backed-up file is copied back under its own name into the
								// old resource folder, overwriting any file there.
								foreach(string sOldFilePath in sFiles)
								{
									string sNewFilePath = sOldResourceFilePath + sOldFilePath.Substring(sOldFilePath.LastIndexOf('\\')+1);
									TraceAppend("Copying file |"+sOldFilePath+"| to |"+sNewFilePath+"|...");
									File.Copy(sOldFilePath,sNewFilePath,true);
									TraceAddLine("Done.");
								}

								// NO CATALOG ENTRY WAS REMOVED SO NO NEED TO REDO IT
							}
							else
							{
								TraceAddLine("Resource files found through the catalog are in the new resource folder, and therefore have already been taken care of.");
							}
						}
						else
						{
							TraceAddLine("Files do not appear to be in the catalog (sFullFileName = "+sFullFileName
							+", returnCode = "+myReturnCode.ToString());
						}
					}
					finally
					{
						TraceAppend("Closing the catalog...");
						myCatalog.CloseCatalog(nHandle);
						myCatalog = null;
						TraceAddLine("Done.");
					}
				}
				else
				{
					TraceAddLine("Not restoring catalog backup or backup of resource files stored in locations other than the E50Meters folder since the catalog location could not be determined from the registry.");
				}
			}
			catch(Exception e)
			{
				// Catalog open or search failures are logged and swallowed, like the other
				// sections, so rollback continues with unregistering.
				TraceAddLine("Failed. Error Details: " + e.ToString());
				TraceFlush();
			}			
		}
	}
}
