/*
 * Manages a shared test folder, the VSIShare path, entirely through files on disk. Marker files at
 * its root show whether a test is being prepared or running. _VSI_Configuration holds
 * Launchers.ini, the _CurrentTest settings files and the _LauncherStatus Prep/OK/Fail folders, and
 * _VSI_Logfiles holds one folder per test name. StartTest builds a test's log folder from the
 * _CurrentTest files, resets launcher status and writes VSI.PrepTest last; ActiveTestRunning,
 * GetActiveTest and GetRunningTestInfo read those markers and file counts back, and the stop
 * methods remove them. Launcher and custom-workload values go through VSIIniReader, while
 * SaveVSIProfile and the GetProfile readers move the same data to and from an XML profile.
 */
using System;
using System.Collections;
using System.IO;
using System.Net.NetworkInformation;
using System.Collections.Generic;
using Login.Libraries.VSIRoamingData;
using Login.Libraries.DataTypes;
using Login.Libraries.Reader;
using Login.Libraries.Management.Enums;
using Login.Libraries.DataTypes.Enums;
using System.Xml;
using System.Text;
using System.Collections.Generic;
using System.Linq;
using System.Security.Principal;
using System.Security.AccessControl;
using System.Runtime.InteropServices;

namespace Login.Libraries.Management
{
	/// <summary>
	/// Holds only static methods and no fields, so every call works from the share path it is given
	/// or from DataManager.Instance.ActiveDataSet read at call time; nothing is cached between
	/// calls.
	/// </summary>
	public class VSIManagementLibrary
	{
		/// <summary>
		/// A test counts as active when the share exists and either VSI.PrepTest sits at its root
		/// or at least one *.IsActiveTest file does. The prep file is checked first, so a test
		/// still being prepared already counts as running. A missing share gives false rather than
		/// an exception.
		/// </summary>
		public static bool ActiveTestRunning(string VSIShare)
		{
			bool returnValue = false;

			if (Directory.Exists(VSIShare))
			{
				if (File.Exists(VSIShare + Path.DirectorySeparatorChar + "VSI.PrepTest"))
				{
					returnValue = true;
				}
				else
				{
					string[] activeTests = Directory.GetFiles(VSIShare, "*.IsActiveTest");

					// The loop body runs at most once: any element means a marker exists, so the
					// first pass sets true and stops, and an empty array leaves false.
					for (int j = 0; j < activeTests.Length; j++)
					{
						returnValue = true;
						break;
					}
				}
			}

			return returnValue;
		}

		/// <summary>
		/// Returns VSIShareNotAvailable when the share folder is missing and creates an empty
		/// Launchers.ini when only the file is missing. Otherwise it returns DuplicateLaunchers if
		/// any two section names match after trimming and lower-casing, or OK.
		/// </summary>
		public static VSILauncherReturnCode CheckLaunchersFile(string VSIShare)
		{
			VSILauncherReturnCode returnValue = VSILauncherReturnCode.OK;
			string launchersFile = VSIShare + Path.DirectorySeparatorChar.ToString() + "_VSI_Configuration" + Path.DirectorySeparatorChar.ToString() + "Launchers.ini";

			if (Directory.Exists(VSIShare))
			{
				if (File.Exists(launchersFile))
				{
					//Just check if there are duplicate sections
					ArrayList launchers = new ArrayList();
					// Each section is compared with the names already kept. For example, sections
					// "L1" and " l1 " keep one name and set DuplicateLaunchers, and the scan still
					// runs to the last section.
					foreach (string section in VSIIniReader.GetSections(launchersFile))
					{
						bool add = true;

						foreach (string launcher in launchers)
						{
							if (launcher.ToLower().Trim() == section.ToLower().Trim())
							{
								add = false;
								returnValue = VSILauncherReturnCode.DuplicateLaunchers;
								break;
							}
						}

						if (add)
						{
							launchers.Add(section);
						}
					}
				}
				else
				{
					// File.Create returns an open stream, so it is closed at once to leave an
					// empty file that later INI writes can open.
					File.Create(launchersFile).Close();
					returnValue = VSILauncherReturnCode.OK;
				}
			}
			else
			{
				returnValue = VSILauncherReturnCode.VSIShareNotAvailable;
			}

			return returnValue;
		}

		/// <summary>
		/// Builds one VSILauncher per distinct section of Launchers.ini and keeps the first of any
		/// sections whose names match after trimming and lower-casing. A missing file yields an
		/// empty list.
		/// </summary>
		public static ArrayList GetLaunchers(string VSIShare)
		{
			ArrayList returnValue = new ArrayList();
			string launchersFile = VSIShare + Path.DirectorySeparatorChar.ToString() + "_VSI_Configuration" + Path.DirectorySeparatorChar.ToString() + "Launchers.ini";

			if (File.Exists(launchersFile))
			{
				//Just check if there are duplicate sections
				foreach (string section in VSIIniReader.GetSections(launchersFile))
				{
					bool add = true;

					foreach (VSILauncher launcher in returnValue)
					{
						if (launcher.Name.ToLower().Trim() == section.ToLower().Trim())
						{
							add = false;
							break;
						}
					}

					if (add)
					{
						VSILauncher newLauncher = new VSILauncher();
						newLauncher.Name = section;
						// A missing Capacity key becomes 0, and a non-numeric value makes
						// Convert.ToInt32 throw out of this method.
						newLauncher.Capacity = Convert.ToInt32(VSIIniReader.GetValue(section, "Capacity", launchersFile, "0"));
						// Enabled is true only when Disabled is exactly "0". A launcher with no
						// Disabled key falls back to "1" and is read as disabled;
						// SetLauncherStatus and AddLauncher write the same inverted key.
						newLauncher.Enabled = VSIIniReader.GetValue(section, "Disabled", launchersFile, "1").ToLower() == "0";
						// CSM is set only when CMLaunch is "1"; any other value or a missing key
						// gives false.
						newLauncher.CSM = VSIIniReader.GetValue(section, "CMLaunch", launchersFile, "0").ToLower() == "1";
						returnValue.Add(newLauncher);
					}
				}
			}

			return returnValue;
		}

		/// <summary>
		/// Returns an empty VSIStatusMessage when no test is active. Otherwise it resolves the
		/// active name through GetActiveTest and delegates to the two-argument overload.
		/// </summary>
		public static VSIStatusMessage GetRunningTestInfo(string VSIShare)
		{
			VSIStatusMessage returnValue = new VSIStatusMessage();

			if (ActiveTestRunning(VSIShare))
			{
				returnValue = VSIManagementLibrary.GetRunningTestInfo(VSIShare, GetActiveTest(VSIShare));
			}

			return returnValue;
		}

		/// <summary>
		/// Fills a status snapshot for one test from the file system alone: the marker's creation
		/// time, file counts in the Monitor subfolders, flag files in the log folder and, while
		/// VSI.PrepTest exists, the launcher status file counts. Every part is skipped when the log
		/// folder is missing, so an unknown name returns a message carrying only TestName.
		/// </summary>
		public static VSIStatusMessage GetRunningTestInfo(string VSIShare, string TestName)
		{
			VSIStatusMessage returnValue = new VSIStatusMessage();
			returnValue.TestName = TestName;

			//Full scale status info
			string logDir = VSIShare;
			// The separator is added only when absent, so a share given as "\\srv\vsi\" does not
			// get a doubled separator before _VSI_Logfiles.
			if (!logDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
			{
				logDir = logDir + Path.DirectorySeparatorChar.ToString();
			}
			logDir = logDir + "_VSI_Logfiles\\" + returnValue.TestName;

			if (Directory.Exists(logDir))
			{
				// The marker name is the test name with the "!!!_" prefix that GetActiveTest
				// strips off, and its creation time stands for the start time of the test.
				if (File.Exists(VSIShare + Path.DirectorySeparatorChar + "!!!_" + returnValue.TestName + ".IsActiveTest"))
				{
					FileInfo ActiveTestFile = new FileInfo(VSIShare + Path.DirectorySeparatorChar + "!!!_" + returnValue.TestName + ".IsActiveTest");
					returnValue.StartTime = ActiveTestFile.CreationTime;
				}

				if (Directory.Exists(logDir + "\\Monitor"))
				{
					// Each Monitor subfolder holds one file per session in that state, so the file
					// count is the session count. A missing subfolder leaves the matching property
					// as the message was constructed.
					string[] folderStatus = { "ActiveSessions", "LaunchedSessions", "Logon", "Logoff", "BasePhaseSessions", "BasePhaseCompleted" };
					foreach (string folder in folderStatus)
					{
						//See if the folder exists
						if (Directory.Exists(logDir + Path.DirectorySeparatorChar + "Monitor" + Path.DirectorySeparatorChar + folder + Path.DirectorySeparatorChar))
						{
							//Get the number of files in this folder - the number of sessions is the number of files there
							DirectoryInfo folderInfo = new DirectoryInfo(logDir + Path.DirectorySeparatorChar + "Monitor" + Path.DirectorySeparatorChar + folder + Path.DirectorySeparatorChar);
							int numFiles = folderInfo.GetFiles().Length;

							// The lower-cased folder name selects the property to fill; for
							// example, three files in Monitor\Logon set LoggedOnSessions to 3.
							switch (folder.ToLower())
							{
								case "activesessions":
									returnValue.ActiveSessions = numFiles;
									break;

								case "launchedsessions":
									returnValue.LaunchedSessions = numFiles;
									break;

								case "logon":
									returnValue.LoggedOnSessions = numFiles;
									break;

								case "logoff":
									returnValue.LoggedOffSessions = numFiles;
									break;

								case "basephasesessions":
									returnValue.BasePhaseSessions = numFiles;
									break;

								case "basephasecompleted":
									returnValue.BasePhaseCompleted = numFiles;
									break;
							}
						}
					}
				}

				//Check if the basephase.chk exists
				if (File.Exists(logDir + "\\Monitor\\BasePhase.chk"))
				{
					// BasePhaseRunning follows only whether BasePhase.chk is present in the
					// Monitor folder, and LoggingOff below likewise follows only Logoff.txt in the
					// log folder.
					returnValue.BasePhaseRunning = true;
				}
				else
				{
					returnValue.BasePhaseRunning = false;
				}

				//Check if the logoff has been requested
				if (File.Exists(logDir + "\\Logoff.txt"))
				{
					returnValue.LoggingOff = true;
				}
				else
				{
					returnValue.LoggingOff = false;
				}

				// VSI.PrepTest at the share root means the test is still in preparation, so the
				// status text reports waiting until that file is removed.
				if (File.Exists(VSIShare + Path.DirectorySeparatorChar + "VSI.PrepTest"))
				{
					returnValue.Status = "Waiting for launcher status";
				}
				else
				{
					returnValue.Status = "Running test";
				}

				//Launcher status, is vsi.preptest exists
				if (File.Exists(VSIShare + Path.DirectorySeparatorChar + "VSI.PrepTest"))
				{
					// Launcher counts are taken only during preparation; once VSI.PrepTest is gone
					// they keep the values the message was constructed with.
					string statusDir = VSIShare + Path.DirectorySeparatorChar + "_VSI_Configuration" + Path.DirectorySeparatorChar + "_LauncherStatus" + Path.DirectorySeparatorChar;
					returnValue.LaunchersWaiting = Directory.GetFiles(statusDir + "Prep", "*.txt", SearchOption.AllDirectories).Length;
					returnValue.LaunchersReady = Directory.GetFiles(statusDir + "OK", "*.txt", SearchOption.AllDirectories).Length;
					returnValue.LaunchersFailed = Directory.GetFiles(statusDir + "Fail", "*.txt", SearchOption.AllDirectories).Length;
					// The total searches the whole _LauncherStatus tree, so it equals Prep plus OK
					// plus Fail plus any .txt placed elsewhere under it; for example, 2 waiting, 3
					// ready and 1 failed give a total of 6.
					returnValue.LaunchersTotal = Directory.GetFiles(statusDir, "*.txt", SearchOption.AllDirectories).Length;
				}
			}

			return returnValue;
		}

		/// <summary>
		/// Cleans up the old CreateProfiles folder - this is necessary so you can run a test after another as the profilecreate folder cannot be deleted
		/// </summary>
		/// <param name="VSIShare"></param>
		public static void CleanUpShare(string VSIShare)
		{
			// Deletion is suppressed while CreateProfiles is itself the active test, so its log
			// folder is not removed from under a running profile creation.
			bool delete = true;

			if (ActiveTestRunning(VSIShare) && VSIManagementLibrary.GetActiveTest(VSIShare) == "CreateProfiles")
			{
				delete = false;
			}

			if (TestnameExists(VSIShare, "CreateProfiles"))
			{
				if (delete)
				{
					// Any failure to delete is swallowed, for example a file held open by another
					// process. This can leave a partly deleted folder with no error for the
					// caller.
					try
					{
						Directory.Delete(VSIShare + Path.DirectorySeparatorChar + "_VSI_Logfiles" + Path.DirectorySeparatorChar + "CreateProfiles", true);
					}
					catch
					{
					}
				}
			}
		}

		/// <summary>
		/// Sends one ICMP echo with the default Ping timeout and reports true only on
		/// IPStatus.Success. Timeouts and unreachable replies give false, and exceptions thrown by
		/// Send reach the caller.
		/// </summary>
		public static bool PingSystem(string ComputerName)
		{
			Ping pingTester = new Ping();

			PingReply result = pingTester.Send(ComputerName);
			if (result.Status == IPStatus.Success)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Returns the active test name. During preparation it prefers the TestName value of
		/// VSI.PrepTest; otherwise it derives the name from the first *.IsActiveTest file whose
		/// name starts with "!!!_". An empty string means no share or no such marker.
		/// </summary>
		public static string GetActiveTest(string VSIShare)
		{
			string returnValue = "";

			if (Directory.Exists(VSIShare))
			{
				if (File.Exists(VSIShare + Path.DirectorySeparatorChar + "VSI.PrepTest"))
				{
					returnValue = VSIIniReader.GetValue("VSI", "TestName", VSIShare + Path.DirectorySeparatorChar + "VSI.PrepTest", "");
				}
				else
				{
					// *.IsActiveTest files without the prefix still make ActiveTestRunning true
					// but are ignored here.
					foreach (string testFile in Directory.GetFiles(VSIShare, "*.IsActiveTest"))
					{
						// Only the last path segment is tested, so a "!!!_" elsewhere in the share
						// path cannot match.
						string[] path = testFile.Split(Path.DirectorySeparatorChar);

						if ((path[path.Count<String>() - 1]).StartsWith("!!!_"))
						{
							returnValue = testFile;
							break;
						}
					}

					if (returnValue.Trim() != "")
					{
						//Get rid of path info and extensions
						FileInfo fileInfo = new FileInfo(returnValue);
						returnValue = fileInfo.Name;
						returnValue = returnValue.Split('.')[0];
						returnValue = returnValue.Substring(4);
					}
				}
			}

			return returnValue;
		}

		/// <summary>
		/// Tries an exclusive read-write open and treats any IOException as locked, including the
		/// file not being found. The probe stream is closed in finally, so the check itself does
		/// not keep the file locked. Exception types outside IOException, such as access denied,
		/// are not caught.
		/// </summary>
		private static bool IsFileLocked(FileInfo file)
		{
			FileStream stream = null;

			try
			{
				stream = file.Open(FileMode.Open, FileAccess.ReadWrite, FileShare.None);
			}
			catch (IOException)
			{
				//the file is unavailable because it is:
				//still being written to
				//or being processed by another thread
				//or does not exist (has already been processed)
				return true;
			}
			finally
			{
				if (stream != null)
					stream.Close();
			}

			//file is not locked
			return false;
		}

		/// <summary>
		/// Ends a test by removing the prep marker and every *.IsActiveTest file. It then clears
		/// the wizard's preTestStarted flag even when the share cannot be reached.
		/// </summary>
		public static void StopActiveTest(string VSIShare)
		{
			if (Directory.Exists(VSIShare))
			{
				//Delete the preptest file since this is used to mark test in progress
				if (File.Exists(VSIShare + Path.DirectorySeparatorChar + "VSI.PrepTest"))
				{
					File.Delete(VSIShare + Path.DirectorySeparatorChar + "VSI.PrepTest");
				}

				//Delete any markers
				if (ActiveTestRunning(VSIShare))
				{
					// The prep file is already gone here, so the ActiveTestRunning check above is
					// true only while marker files remain, and each one found is deleted.
					foreach (string testFile in Directory.GetFiles(VSIShare, "*.IsActiveTest"))
					{
						File.Delete(testFile);
					}
				}
			}

			DataManager.Instance.ActiveDataSet.WizardStartTest.preTestStarted = false;
		}

		/// <summary>
		/// Stops whatever test is active on the configured share, not only TestName, and then
		/// deletes TestName's log folder with one retry. The share comes from the registry settings
		/// of the active data set.
		/// </summary>
		public static void StopAndDeleteActiveTest(string TestName)
		{
			string VSIShare = DataManager.Instance.ActiveDataSet.RegistrySettings.VSIShare;

			if (ActiveTestRunning(VSIShare))
			{
				if (Directory.Exists(VSIShare))
				{
					//Delete the preptest file since this is used to mark test in progress
					if (File.Exists(VSIShare + Path.DirectorySeparatorChar + "VSI.PrepTest"))
					{
						File.Delete(VSIShare + Path.DirectorySeparatorChar + "VSI.PrepTest");
					}

					//Delete any markers
					foreach (string testFile in Directory.GetFiles(VSIShare, "*.IsActiveTest"))
					{
						File.Delete(testFile);
					}
				}
			}

			// An empty TestName would make logdir the _VSI_Logfiles root itself; the IsNullOrEmpty
			// test below keeps that root from being deleted.
			string logdir = VSIShare + Path.DirectorySeparatorChar + "_VSI_Logfiles" + Path.DirectorySeparatorChar + TestName;

			if (!String.IsNullOrEmpty(TestName) && Directory.Exists(logdir))
			{
				// A failed delete is retried once after a one-second pause. Whatever the retry
				// leaves behind stays on disk without an error being raised.
				if (!deleteFolders(logdir))
				{
					//Wait one second and try again
					System.Threading.Thread.Sleep(1000);
					deleteFolders(logdir);
				}
			}

			DataManager.Instance.ActiveDataSet.WizardStartTest.preTestStarted = false;
		}

		/// <summary>
		/// Deletes a tree bottom-up: subfolders first through recursion, then the files, then the
		/// folder itself with a non-recursive Directory.Delete. Returns true for a missing path and
		/// false when any step throws. If a child still fails after its one retry, this folder is
		/// not empty, so its own delete throws and the failure comes back as false.
		/// </summary>
		private static bool deleteFolders(string path)
		{
			bool returnValue;

			if (Directory.Exists(path))
			{
				try
				{
					//Delete all subfolders, add recursive delete function
					foreach (string dir in Directory.GetDirectories(path))
					{
						if (!deleteFolders(dir))
						{
							//Wait one second and try again
							System.Threading.Thread.Sleep(1000);
							deleteFolders(dir);
						}
					}
					//Delete all files
					foreach (string file in Directory.GetFiles(path))
					{
						// File.Delete throws for a read-only file, which ends this level and
						// returns false before the folder delete is tried.
						File.Delete(file);
					}

					//Now delete this folder
					Directory.Delete(path);

					returnValue = true;
				}
				catch (Exception)
				{
					returnValue = false;
				}
			}
			else
			{
				//Nothing to delete
				return true;
			}

			return returnValue;
		}


		/// <summary>
		/// Generates an Unique ID
		/// </summary>
		/// <returns></returns>
		public static string GenerateGUID()
		{
			// Each call returns a new random GUID in the default hyphenated 36-character form.
			return Guid.NewGuid().ToString();
		}

		/// <summary>
		/// Gets the value for a setting
		/// </summary>
		/// <param name="WorkloadSettings"></param>
		/// <param name="SettingName"></param>
		/// <returns></returns>
		public static VSISetting GetWorkloadSetting(ArrayList WorkloadSettings, string SettingName)
		{
			// Matching is case-insensitive and the first match wins. When no ID matches, a freshly
			// constructed VSISetting is returned rather than null.
			VSISetting returnValue = new VSISetting();

			foreach (VSISetting setting in WorkloadSettings)
			{
				if (setting.ID.ToLower() == SettingName.ToLower())
				{
					returnValue = setting;
					break;
				}
			}

			return returnValue;
		}

		/// <summary>
		/// Checks if a test name exists
		/// </summary>
		/// <param name="VSIShare"></param>
		/// <param name="TestName"></param>
		/// <returns></returns>
		public static bool TestnameExists(string VSIShare, string TestName)
		{
			// Compares the name case-insensitively against the immediate subfolders of
			// _VSI_Logfiles only, so "run1" matches a folder named "Run1". A missing _VSI_Logfiles
			// folder means no name exists.
			bool returnValue = false;

			//Check the share for the folder logfiles and check the content of this folder
			string logfileDir = VSIShare + Path.DirectorySeparatorChar + "_VSI_Logfiles";
			if (Directory.Exists(logfileDir))
			{
				DirectoryInfo logfiles = new DirectoryInfo(logfileDir);
				foreach (DirectoryInfo test in logfiles.GetDirectories())
				{
					if (test.Name.ToLower() == TestName.ToLower())
					{
						returnValue = true;
						break;
					}
				}
			}

			return returnValue;
		}

		/// <summary>
		/// Writes a current test	
		/// </summary>
		/// <returns></returns>
		public static bool CreateCurrentTest()
		{
			// Only makes sure the configuration folder layout exists on the configured share and
			// returns whether that worked; it writes no test files itself.
			VSITestSettings testSettings = DataManager.Instance.ActiveDataSet.TestSettings.Settings;
			string VSIShare = DataManager.Instance.ActiveDataSet.RegistrySettings.VSIShare;
			bool returnValue = VSIManagementLibrary.CreateConfigurationDirectory(VSIShare);

			return returnValue;
		}

		/// <summary>
		/// Finds the first .txt file anywhere under _LauncherStatus whose file name matches the
		/// launcher name case-insensitively, then maps its parent folder: OK to Ready, Prep to
		/// Waiting, Fail to NotAvailable, anything else to Unknown. A missing folder or no matching
		/// file gives Unknown.
		/// </summary>
		public static LauncherStatus GetLauncherStatus(string VSIShare, VSILauncher Launcher)
		{
			LauncherStatus returnValue = LauncherStatus.Unknown;
			string statusDir = VSIShare + Path.DirectorySeparatorChar + "_VSI_Configuration" + Path.DirectorySeparatorChar + "_LauncherStatus";
			if (Directory.Exists(statusDir))
			{
				foreach (string launcherFile in Directory.GetFiles(statusDir, "*.txt", SearchOption.AllDirectories))
				{
					// The path is made relative to the status folder and split, so index 0 is the
					// Prep, OK or Fail folder and index 1 the file name. For example,
					// "...\_LauncherStatus\OK\LNCH1.txt" becomes ["OK", "LNCH1.txt"] and the
					// launcher name "LNCH1".
					string launcherDir = launcherFile.Replace(statusDir + Path.DirectorySeparatorChar, "");
					string[] launcherDirs = launcherDir.Split(Path.DirectorySeparatorChar);
					string currentLauncher = launcherDirs[1].Replace(".txt", "");
					if (currentLauncher.ToLower() == Launcher.Name.ToLower())
					{
						switch (launcherDirs[0].ToLower())
						{
							case "ok":
								returnValue = LauncherStatus.Ready;
								break;

							case "prep":
								returnValue = LauncherStatus.Waiting;
								break;

							case "fail":
								returnValue = LauncherStatus.NotAvailable;
								break;

							default:
								returnValue = LauncherStatus.Unknown;
								break;
						}

						// Because the search stops at the first match, a launcher with files in
						// two status folders gets the status of whichever file GetFiles lists
						// first.
						break;
					}
				}
			}

			return returnValue;
		}

		/// <summary>
		/// Starts the test by setting the prep-file
		/// </summary>
		/// <returns>Success if start went successfully</returns>
		public static VSIStartTestReturnCode StartTest()
		{
			//Get the active test parameters from the datamanager, this so it is sure it contains the latest values!

			string VSIShare = DataManager.Instance.ActiveDataSet.RegistrySettings.VSIShare;
			string TestName = DataManager.Instance.ActiveDataSet.WizardStartTest.testName;
			List<VSILauncher> Launchers = DataManager.Instance.ActiveDataSet.DataLaunchers.LaunchersList;

			// The configuration folders, including _LauncherStatus\Prep, must exist before
			// ResetLauncherStatusCheck creates prep files in them further down; the result of this
			// call is not checked.
			CreateConfigurationDirectory(VSIShare);

			// Every path below assigns a code: TestRunning when a test is active, TestnameExists
			// for a taken name, DirectoryNotCreated when a folder cannot be made, and OK once
			// VSI.PrepTest has been written. Exceptions from the file copies are not caught and
			// leave the method.
			VSIStartTestReturnCode returnValue = VSIStartTestReturnCode.Unknown;

			if (!VSIManagementLibrary.ActiveTestRunning(VSIShare))
			{
				string testDir = VSIShare + Path.DirectorySeparatorChar + "_VSI_Logfiles";

				//Check whether the test name is valid
				if (!TestnameExists(VSIShare, TestName) || TestName.ToLower() == "createprofiles")
				{
					// A new name passes. An existing name passes only when it is "createprofiles"
					// in any casing, so profile creation can reuse its log folder, which
					// CleanUpShare removes between runs.
					bool success = true;

					if (!Directory.Exists(testDir))
					{
						try
						{
							Directory.CreateDirectory(testDir);
						}
						catch
						{
							success = false;
							returnValue = VSIStartTestReturnCode.DirectoryNotCreated;
						}
					}

					if (success)
					{
						bool folderSuccess = true;

						try
						{
							// Directory.CreateDirectory does nothing for folders that already
							// exist, so a reused CreateProfiles folder keeps its contents. The
							// Monitor subfolders made here are among those GetRunningTestInfo
							// counts.
							Directory.CreateDirectory(testDir + Path.DirectorySeparatorChar + TestName);
							Directory.CreateDirectory(testDir + Path.DirectorySeparatorChar + TestName + Path.DirectorySeparatorChar + "Monitor");
							Directory.CreateDirectory(testDir + Path.DirectorySeparatorChar + TestName + Path.DirectorySeparatorChar + "Monitor" + Path.DirectorySeparatorChar + "ActiveSessions");
							Directory.CreateDirectory(testDir + Path.DirectorySeparatorChar + TestName + Path.DirectorySeparatorChar + "Monitor" + Path.DirectorySeparatorChar + "LaunchedSessions");
							Directory.CreateDirectory(testDir + Path.DirectorySeparatorChar + TestName + Path.DirectorySeparatorChar + "Monitor" + Path.DirectorySeparatorChar + "Logon");
							Directory.CreateDirectory(testDir + Path.DirectorySeparatorChar + TestName + Path.DirectorySeparatorChar + "Monitor" + Path.DirectorySeparatorChar + "Logoff");
							Directory.CreateDirectory(testDir + Path.DirectorySeparatorChar + TestName + Path.DirectorySeparatorChar + "Debug");
							Directory.CreateDirectory(testDir + Path.DirectorySeparatorChar + TestName + Path.DirectorySeparatorChar + "Results");
						}
						catch
						{
							folderSuccess = false;
							returnValue = VSIStartTestReturnCode.DirectoryNotCreated;
						}

						if (folderSuccess)
						{
							//Create the current test folders with files
							string currentTestDir = VSIShare + Path.DirectorySeparatorChar + "_VSI_Configuration" + Path.DirectorySeparatorChar + "_CurrentTest" + Path.DirectorySeparatorChar;
							string sharedConfigDir = VSIShare + Path.DirectorySeparatorChar + "_VSI_Configuration" + Path.DirectorySeparatorChar;

							//Now copy the content of this folder to the logfile folder		
							string testLogDir = testDir + Path.DirectorySeparatorChar + TestName + Path.DirectorySeparatorChar;
							bool profileScenario = false;

							//Copy VSILauncher.ini if it exists
							if (File.Exists(currentTestDir + "VSILauncher.ini"))
							{
								// File.Copy without overwrite throws if the target already exists.
								// Any exception from a copy leaves the method before VSI.PrepTest
								// is written, so no test is marked as started.
								File.Copy(currentTestDir + "VSILauncher.ini", testLogDir + "VSILauncher.ini");
								// A CreateProfile value of 1 in the copied launcher settings marks
								// a profile-creation run, and Int32.Parse throws on a non-numeric
								// value.
								if (Int32.Parse(VSIIniReader.GetValue("Launcher", "CreateProfile", testLogDir + "VSILauncher.ini")) == 1)
								{
									profileScenario = true;
								}
							}

							//Copy the global launchers file
							if (File.Exists(sharedConfigDir + "Launchers.ini"))
							{
								File.Copy(sharedConfigDir + "Launchers.ini", testLogDir + "Launchers.ini");
							}

							//Copy ini files from the "_currenttest" folder
							if (File.Exists(currentTestDir + "Global.ini"))
							{
								File.Copy(currentTestDir + "Global.ini", testLogDir + "Global.ini");

								// Only the copy in the log folder is changed: its workload becomes
								// profilecreate and BaseLinePhase is set to 0, while the
								// _CurrentTest original keeps its values.
								if (profileScenario)
								{
									//Modify the workload to "profilecreate"
									VSIIniReader.WriteValue("Settings", "Workload", "profilecreate", testLogDir + "Global.ini");
									VSIIniReader.WriteValue("Phase1", "BaseLinePhase", "0", testLogDir + "Global.ini");
								}
							}

							//Copy the language settings file to disk
							if (File.Exists(currentTestDir + "LanguageSettings.csv"))
							{
								File.Copy(currentTestDir + "LanguageSettings.csv", testLogDir + "LanguageSettings.csv");
							}

							//Copy the workloads to disk		
							if (DataManager.Instance.ActiveDataSet.TestSetupScenario.oSelectedWorkload != null)
							{
								// A single selected workload is copied under its own fileName.
								// Otherwise each name in the comma-separated sWorkloadMeshup list
								// is looked up in the workloads list case-insensitively.
								if (File.Exists(DataManager.Instance.ActiveDataSet.TestSetupScenario.oSelectedWorkload.path))
								{
									File.Copy(DataManager.Instance.ActiveDataSet.TestSetupScenario.oSelectedWorkload.path, testLogDir + DataManager.Instance.ActiveDataSet.TestSetupScenario.oSelectedWorkload.fileName);
								}
							}
							else
							{
								// For example, "Office,Media" yields two lookups. A name with no
								// match, or a match whose file is missing, is skipped silently.
								string[] workloads = DataManager.Instance.ActiveDataSet.TestSetupScenario.sWorkloadMeshup.Split(new char[] { ',' });
								for (int i = 0; i < workloads.Length; i++)
								{
									Workload w = DataManager.Instance.ActiveDataSet.TestSetupScenario.workloads.Find(delegate(Workload workload) { return workload.name.ToLower().Equals(workloads[i].ToLower()); });
									if (w != null)
									{
										if (File.Exists(w.path))
										{
											// Overwrite is allowed here, so when two list entries
											// resolve to the same fileName, the later copy is the
											// one kept.
											File.Copy(w.path, testLogDir + w.fileName, true);
										}
									}
								}
							}

							//Copy the datalocations.ini
							if (File.Exists(currentTestDir + "DataLocations.ini"))
							{
								File.Copy(currentTestDir + "DataLocations.ini", testLogDir + "DataLocations.ini", true);				
							}

							//Create default file for instance number if not profile scenario
							//Read the current registry settings for the old LEGACY values
							if (DataManager.Instance.ActiveDataSet.TestSettings.Settings.CreateProfiles)
							{
								FileRegistry registry = FileRegistry.Instance;
								CurrentTest log = registry.CurrentTestLog(TestName);
								if (File.Exists(registry.Workloads.ProfileCreate))
								{
									if (!File.Exists(testLogDir + "ProfileCreate.txt"))
									{							
										File.Copy(registry.Workloads.ProfileCreate, log.Workloads.ProfileCreate, true);
									}
								}
							}
							else
							{
								string filename = "BasePhase.txt";
								string sourceFile = VSIShare + Path.DirectorySeparatorChar + "_VSI_Workloads" + Path.DirectorySeparatorChar + "Official Workloads" + Path.DirectorySeparatorChar + filename;

								if (File.Exists(sourceFile))
								{
									if (!File.Exists(testLogDir + filename))
									{
										File.Copy(sourceFile, testLogDir + filename);
									}
								}
							}

							//If this is a regular scenario, copy the appropriate files from the official workloads folder							
							string currentWorkloadType = VSIIniReader.GetValue("VSI", "Workload", currentTestDir + "VSITarget.ini", "VSI");

							//Global settings file
							if (File.Exists(currentTestDir + "Workload_Global.ini"))
							{
								File.Copy(currentTestDir + "Workload_Global.ini", testLogDir + "Workload_Global.ini", true);
							}
							
							//Workload type settings file
							if (currentWorkloadType != "Mashup")
							{
								// A missing Workload key in VSITarget.ini defaults to "VSI", so
								// the file looked for becomes Workload_VSI.ini; "Office" would
								// give Workload_Office.ini. Zero-length files are not copied.
								if (File.Exists(currentTestDir + "Workload_" + currentWorkloadType + ".ini"))
								{

									FileInfo file = new FileInfo(currentTestDir + "Workload_" + currentWorkloadType + ".ini");
									if (file.Length > 0)
									{
										File.Copy(currentTestDir + "Workload_" + currentWorkloadType + ".ini", testLogDir + "Workload_" + currentWorkloadType + ".ini", true);
									}
								}
							}
							else
							{
								// For a mashup, each comma-separated name in WorkloadMashup gets
								// its own Workload_<name>.ini copied when present and non-empty,
								// skipping any already in the log folder.
								string mashUpWorkloads = VSIIniReader.GetValue("VSI", "WorkloadMashup", currentTestDir + "VSITarget.ini", "");
								string[] workloads = mashUpWorkloads.Split(new char[] { ',' });

								foreach (string wl in workloads)
								{
									if (File.Exists(currentTestDir + "Workload_" + wl + ".ini"))
									{
										if(!File.Exists(testLogDir + "Workload_" + wl + ".ini") )
										{
											FileInfo file = new FileInfo(currentTestDir + "Workload_" + wl + ".ini");
											if(file.Length > 0)
											{
												File.Copy(currentTestDir + "Workload_" + wl + ".ini", testLogDir + "Workload_" + wl + ".ini", true);
											}											
										}
									}
								}
							}

							//Reset the launchers status for this testcase
							VSIManagementLibrary.ResetLauncherStatusCheck(VSIShare, Launchers);
							//Create the prep-file, launchers, if enabled, will start the load

							do
							{
								// VSI.PrepTest is written last because its existence is what
								// ActiveTestRunning and GetActiveTest treat as an active test.
								// Launchers and status readers therefore see it only after the log
								// folder and the Prep files are in place. The loop rewrites
								// TestName and a fresh GUID until the file is seen on disk.
								VSIIniReader.WriteValue("VSI", "TestName", TestName, VSIShare + Path.DirectorySeparatorChar + "VSI.PrepTest");
								VSIIniReader.WriteValue("VSI", "GUID", GenerateGUID(), VSIShare + Path.DirectorySeparatorChar + "VSI.PrepTest");

							} while (!File.Exists(VSIShare + Path.DirectorySeparatorChar + "VSI.PrepTest"));

							// OK is returned as soon as the marker exists; the method does not
							// wait for any launcher to report.
							returnValue = VSIStartTestReturnCode.OK;
						}
					}

				}
				else
				{
					returnValue = VSIStartTestReturnCode.TestnameExists;
				}
			}
			else
			{
				returnValue = VSIStartTestReturnCode.TestRunning;
			}

			return returnValue;
		}

		/// <summary>
		/// Empties Prep, OK and Fail, then creates an empty Prep\&lt;name&gt;.txt for each enabled
		/// launcher. GetLauncherStatus reports these files as Waiting, and GetRunningTestInfo
		/// counts them as LaunchersWaiting. Disabled launchers get no file, so their status reads
		/// Unknown.
		/// </summary>
		public static void ResetLauncherStatusCheck(string VSIShare, List<VSILauncher> Launchers)
		{
			string statusDir = VSIShare + Path.DirectorySeparatorChar + "_VSI_Configuration" + Path.DirectorySeparatorChar + "_LauncherStatus";

			//Remove existing prep, ok and fail
			ClearLauncherStatus(VSIShare);

			//Create the new prep files
			string prepFolder = statusDir + Path.DirectorySeparatorChar + "Prep";
			foreach (VSILauncher l in Launchers)
			{
				if (l.Enabled)
				{
					// File.Create needs the Prep folder to exist, which StartTest secures earlier
					// through CreateConfigurationDirectory. The stream is closed so the file is
					// left empty and unlocked.
					FileStream file = File.Create(prepFolder + Path.DirectorySeparatorChar + l.Name + ".txt");
					file.Close();
				}
			}
		}

		/// <summary>
		/// Deletes only the files directly inside Prep, OK and Fail. The folders themselves and any
		/// nested subfolders stay, and nothing is done when the status folder is missing.
		/// </summary>
		public static void ClearLauncherStatus(string VSIShare)
		{
			string statusDir = VSIShare + Path.DirectorySeparatorChar + "_VSI_Configuration" + Path.DirectorySeparatorChar + "_LauncherStatus";

			if (Directory.Exists(statusDir))
			{
				string[] statusFiles = { "Prep", "OK", "Fail" };

				foreach (string sf in statusFiles)
				{
					//Remove existing prep, ok and fail
					string statusFolder = statusDir + Path.DirectorySeparatorChar + sf;
					if (Directory.Exists(statusFolder))
					{
						string[] files = Directory.GetFiles(statusFolder);
						foreach (string f in files)
						{
							File.Delete(f);
						}
					}
				}
			}
		}

		/// <summary>
		/// Writes the inverted Disabled key into the launcher's section: Enable true writes "0" and
		/// false writes "1", matching how GetLaunchers reads it. Nothing is written when
		/// Launchers.ini does not exist.
		/// </summary>
		public static void SetLauncherStatus(string VSIShare, string LauncherName, bool Enable)
		{
			//Specific configuration for each launcher regardless of test
			string configLaunchersFile;
			configLaunchersFile = VSIShare + Path.DirectorySeparatorChar + "_VSI_Configuration" + Path.DirectorySeparatorChar + "Launchers.ini";

			if (File.Exists(configLaunchersFile))
			{
				VSIIniReader.WriteValue(LauncherName, "Disabled", Enable ? "0" : "1", configLaunchersFile);
			}
		}

		/// <summary>
		/// Stores the capacity as its decimal text, which GetLaunchers reads back with
		/// Convert.ToInt32. A missing file means no write.
		/// </summary>
		public static void SetLauncherCapacity(string VSIShare, string LauncherName, int Capacity)
		{
			//Specific configuration for each launcher regardless of test
			string configLaunchersFile;
			configLaunchersFile = VSIShare + Path.DirectorySeparatorChar + "_VSI_Configuration" + Path.DirectorySeparatorChar + "Launchers.ini";

			if (File.Exists(configLaunchersFile))
			{
				VSIIniReader.WriteValue(LauncherName, "Capacity", Capacity.ToString(), configLaunchersFile);
			}
		}

		/// <summary>
		/// Passes null key and value for the launcher's section, the same call shape
		/// RemoveCustomWorkload uses for a custom section. Nothing happens when Launchers.ini is
		/// missing.
		/// </summary>
		public static void RemoveLauncher(string VSIShare, string LauncherName)
		{
			//Specific configuration for each launcher regardless of test
			string configLaunchersFile;
			configLaunchersFile = VSIShare + Path.DirectorySeparatorChar + "_VSI_Configuration" + Path.DirectorySeparatorChar + "Launchers.ini";

			if (File.Exists(configLaunchersFile))
			{
				VSIIniReader.WriteValue(LauncherName, null, null, configLaunchersFile);
			}
		}

		/// <summary>
		/// Writes each setting into the VSI section of _CurrentTest\Global.ini. NotDefault settings
		/// get their value as text, and default ones get a null value, so defaults are not stored
		/// as literal values. Nothing is written when the configuration folders cannot be created.
		/// </summary>
		public static void CreateCurrentWorkloadSettings(string VSIShare, string Workload, ArrayList WorkloadSettings)
		{
			if (CreateConfigurationDirectory(VSIShare))
			{
				string globalFile = VSIShare + Path.DirectorySeparatorChar + "_VSI_Configuration" + Path.DirectorySeparatorChar + "_CurrentTest" + Path.DirectorySeparatorChar + "Global.ini";

				foreach (VSIWorkloadSettingValue setting in WorkloadSettings)
				{
					string filename = globalFile;

					if (setting.Setting == SettingValue.NotDefault)
					{
						VSIIniReader.WriteValue("VSI", setting.Name, setting.Value.ToString(), filename);
					}
					else
					{
						VSIIniReader.WriteValue("VSI", setting.Name, null, filename);
					}

				}
			}
		}

		/// <summary>
		/// Stores one custom entry as section Custom&lt;Number&gt; of
		/// _CurrentTest\Workload_&lt;Workload&gt;.ini; for example, Number 3 of workload Office
		/// goes to [Custom3] in Workload_Office.ini. Each blank or whitespace-only field is passed
		/// as null rather than as an empty value.
		/// </summary>
		public static void AddCustomWorkload(string VSIShare, string Workload, VSICustomEntry CustomLoad)
		{
			if (CreateConfigurationDirectory(VSIShare))
			{
				string workloadFile = VSIShare + Path.DirectorySeparatorChar + "_VSI_Configuration" + Path.DirectorySeparatorChar + "_CurrentTest" + Path.DirectorySeparatorChar + "Workload_" + Workload + ".ini";

				// Trim is called on each field, so every field of CustomLoad must be non-null.
				if (CustomLoad.Filename.Trim() != "")
				{
					VSIIniReader.WriteValue("Custom" + CustomLoad.Number.ToString(), "Filename", CustomLoad.Filename, workloadFile);
				}
				else
				{
					VSIIniReader.WriteValue("Custom" + CustomLoad.Number.ToString(), "Filename", null, workloadFile);
				}

				if (CustomLoad.Parameters.Trim() != "")
				{
					VSIIniReader.WriteValue("Custom" + CustomLoad.Number.ToString(), "Parameters", CustomLoad.Parameters, workloadFile);
				}
				else
				{
					VSIIniReader.WriteValue("Custom" + CustomLoad.Number.ToString(), "Parameters", null, workloadFile);
				}

				if (CustomLoad.WorkingDirectory.Trim() != "")
				{
					VSIIniReader.WriteValue("Custom" + CustomLoad.Number.ToString(), "WorkingDir", CustomLoad.WorkingDirectory, workloadFile);
				}
				else
				{
					VSIIniReader.WriteValue("Custom" + CustomLoad.Number.ToString(), "WorkingDir", null, workloadFile);
				}

				if (CustomLoad.Verb.Trim() != "")
				{
					VSIIniReader.WriteValue("Custom" + CustomLoad.Number.ToString(), "Verb", CustomLoad.Verb, workloadFile);
				}
				else
				{
					VSIIniReader.WriteValue("Custom" + CustomLoad.Number.ToString(), "Verb", null, workloadFile);
				}

				if (CustomLoad.ShowFlag.Trim() != "")
				{
					VSIIniReader.WriteValue("Custom" + CustomLoad.Number.ToString(), "ShowFlag", CustomLoad.ShowFlag, workloadFile);
				}
				else
				{
					VSIIniReader.WriteValue("Custom" + CustomLoad.Number.ToString(), "ShowFlag", null, workloadFile);
				}
			}
		}

		/// <summary>
		/// Writes one key into the Custom Settings section of the workload's file. Unlike the
		/// neighbouring writers, it does not create the configuration folders first.
		/// </summary>
		public static void addCustomVariable(string VSIShare, string Workload, string customSetting, string value)
		{
			string workloadFile = VSIShare + Path.DirectorySeparatorChar + "_VSI_Configuration" + Path.DirectorySeparatorChar + "_CurrentTest" + Path.DirectorySeparatorChar + "Workload_" + Workload + ".ini";
			VSIIniReader.WriteValue("Custom Settings", customSetting, value, workloadFile);
		}

		/// <summary>
		/// Reads back into VSICustomEntry objects every section whose name starts with "custom" in
		/// any casing, keeping only those whose remaining text parses to a number above zero.
		/// </summary>
		public static ArrayList GetCustomWorkloads(string VSIShare, string Workload)
		{
			ArrayList returnValue = new ArrayList();

			if (CreateConfigurationDirectory(VSIShare))
			{
				string workloadFile = VSIShare + Path.DirectorySeparatorChar + "_VSI_Configuration" + Path.DirectorySeparatorChar + "_CurrentTest" + Path.DirectorySeparatorChar + "Workload_" + Workload + ".ini";
				foreach (string section in VSIIniReader.GetSections(workloadFile))
				{
					if (section.ToLower().StartsWith("custom"))
					{
						VSICustomEntry customWL = new VSICustomEntry();

						customWL.Filename = VSIIniReader.GetValue(section, "Filename", workloadFile, "");
						customWL.WorkingDirectory = VSIIniReader.GetValue(section, "WorkingDir", workloadFile, "");
						customWL.Parameters = VSIIniReader.GetValue(section, "Parameters", workloadFile, "");
						customWL.Verb = VSIIniReader.GetValue(section, "Verb", workloadFile, "");
						customWL.ShowFlag = VSIIniReader.GetValue(section, "ShowFlag", workloadFile, "");
						// The GUID is new on every read, so it identifies an entry only within one
						// returned list.
						customWL.GUID = VSIManagementLibrary.GenerateGUID();

						// Removing "custom" leaves the number. "Custom3" gives "3" and is kept as
						// entry 3; "Custom Settings" gives " settings", fails to parse, becomes -1
						// and is dropped, and "Custom0" is dropped too.
						string id = section.ToLower().Replace("custom", "");

						int number = 0;

						try
						{
							number = Convert.ToInt32(id);
						}
						catch
						{
							number = -1;
						}


						if (number > 0)
						{
							customWL.Number = number;
							returnValue.Add(customWL);
						}
					}
				}
			}

			return returnValue;
		}

		public static void RemoveCustomWorkload(string VSIShare, string Workload, int CustomID)
		{
			if (CreateConfigurationDirectory(VSIShare))
			{
				string workloadFile = VSIShare + Path.DirectorySeparatorChar + "_VSI_Configuration" + Path.DirectorySeparatorChar + "_CurrentTest" + Path.DirectorySeparatorChar + "Workload_" + Workload + ".ini";
				// The section name is "custom" plus CustomID, the number AddCustomWorkload places
				// after Custom; null key and value are passed for it.
				VSIIniReader.WriteValue("custom" + CustomID.ToString(), null, null, workloadFile);
			}
		}

		public static void RemoveCustomWorkloadVariable(string VSIShare, string Workload, string Name)
		{
			if (CreateConfigurationDirectory(VSIShare))
			{
				string workloadFile = VSIShare + Path.DirectorySeparatorChar + "_VSI_Configuration" + Path.DirectorySeparatorChar + "_CurrentTest" + Path.DirectorySeparatorChar + "Workload_" + Workload + ".ini";
				// Passes a null value for one key of the Custom Settings section, the section
				// addCustomVariable writes to.
				VSIIniReader.WriteValue("Custom Settings", Name, null, workloadFile);
			}
		}

		/// <summary>
		/// Parses the Custom Settings section of the workload file line by line instead of through
		/// VSIIniReader, and returns a Hashtable keyed by variable name. Nothing is read when the
		/// file or the configuration folders are missing.
		/// </summary>
		public static Hashtable GetCustomWorkloadsVariables(string VSIShare, string Workload)
		{
			Hashtable returnValue = new Hashtable();

			if (CreateConfigurationDirectory(VSIShare))
			{
				string workloadFile = VSIShare + Path.DirectorySeparatorChar + "_VSI_Configuration" + Path.DirectorySeparatorChar + "_CurrentTest" + Path.DirectorySeparatorChar + "Workload_" + Workload + ".ini";

				if (File.Exists(workloadFile))
				{
					TextReader tr = new StreamReader(workloadFile);
					string line = tr.ReadLine();

					// Skips forward to the "[custom settings]" header, compared lower-cased and
					// without trimming; the scan also halts at the first empty line or at end of
					// file.
					while (!String.IsNullOrEmpty(line) && !line.ToLower().Equals("[custom settings]"))
					{
						line = tr.ReadLine();
					}

					// Each outer pass reads the next line. The inner loop consumes consecutive
					// name=value lines until a blank line or a line containing '[', so blank lines
					// inside the section are stepped over and the next section header ends the
					// parse.
					while ((line = tr.ReadLine()) != null && !line.ToLower().Contains("["))
					{
						while (!String.IsNullOrEmpty(line) && !line.ToLower().Contains("["))
						{
							// Only the text before the first '=' and between the first and second
							// '=' is used. "Path=C:\x" gives name "Path" and value "C:\x", while
							// "A=b=c" keeps only "b"; a line with no '=' has no second part and
							// throws.
							string[] result = line.Split('=');
							VSIWorkloadSettingValue v = new VSIWorkloadSettingValue(result[0],result[1]);
							// Hashtable.Add throws on a repeated key, so a name listed twice in
							// the section ends the read with an exception.
							returnValue.Add(v.Name, v);
							line = tr.ReadLine();
						}

						if (line != null && line.Contains("["))
						{
							break;
						}
					}

					tr.Close();
				}
			}

			return returnValue;
		}

		/// <summary>
		/// Creates the configuration directory if is not already created
		/// </summary>
		/// <param name="VSIShare"></param>
		/// <returns></returns>
		public static bool CreateConfigurationDirectory(string VSIShare)
		{
			// Builds _VSI_Configuration under the share, with _CurrentTest and
			// _LauncherStatus\Prep, OK and Fail beneath it, creating only what is missing. Returns
			// false when _VSI_Configuration, _CurrentTest or a new _LauncherStatus tree cannot be
			// made. Existing folders count as success, so calling it again changes nothing.
			bool returnValue = true;
			string masterConfigDir = VSIShare + Path.DirectorySeparatorChar + "_VSI_Configuration";
			// success gates the subfolders: if the top folder could not be made, nothing beneath
			// it is tried.
			bool success = true;

			if (!Directory.Exists(masterConfigDir))
			{
				try
				{
					Directory.CreateDirectory(masterConfigDir);
				}
				catch
				{
					returnValue = false;
					success = false;
				}
			}

			if (success)
			{
				if (!Directory.Exists(masterConfigDir + Path.DirectorySeparatorChar + "_CurrentTest"))
				{
					try
					{
						Directory.CreateDirectory(masterConfigDir + Path.DirectorySeparatorChar + "_CurrentTest");
					}
					catch
					{
						returnValue = false;
					}
				}

				if (!Directory.Exists(masterConfigDir + Path.DirectorySeparatorChar + "_LauncherStatus"))
				{
					try
					{
						Directory.CreateDirectory(masterConfigDir + Path.DirectorySeparatorChar + "_LauncherStatus");
						Directory.CreateDirectory(masterConfigDir + Path.DirectorySeparatorChar + "_LauncherStatus" + Path.DirectorySeparatorChar + "Prep");
						Directory.CreateDirectory(masterConfigDir + Path.DirectorySeparatorChar + "_LauncherStatus" + Path.DirectorySeparatorChar + "OK");
						Directory.CreateDirectory(masterConfigDir + Path.DirectorySeparatorChar + "_LauncherStatus" + Path.DirectorySeparatorChar + "Fail");
					}
					catch
					{
						returnValue = false;
					}
				}
				else
				{
					//Create the status folders anyway, if they dont exist
					try
					{
						// When _LauncherStatus already exists, the three status folders are
						// recreated if missing, and failures here do not change the result.
						Directory.CreateDirectory(masterConfigDir + Path.DirectorySeparatorChar + "_LauncherStatus" + Path.DirectorySeparatorChar + "Prep");
						Directory.CreateDirectory(masterConfigDir + Path.DirectorySeparatorChar + "_LauncherStatus" + Path.DirectorySeparatorChar + "OK");
						Directory.CreateDirectory(masterConfigDir + Path.DirectorySeparatorChar + "_LauncherStatus" + Path.DirectorySeparatorChar + "Fail");
					}
					catch
					{
						
					}
				}
			}

			return returnValue;
		}

		/// <summary>
		/// Looks up each valid setting in _CurrentTest\Global.ini and returns only those present,
		/// marked NotDefault with their raw string value. A missing file gives an empty list.
		/// </summary>
		public static ArrayList ReadCurrentWorkloadSettings(string VSIShare, string Workload, ArrayList ValidWorkloadSettings)
		{
			ArrayList returnValue = new ArrayList();
			string globalWLFile = VSIShare + Path.DirectorySeparatorChar + "_VSI_Configuration" + Path.DirectorySeparatorChar + "_CurrentTest" + Path.DirectorySeparatorChar + "Global.ini";

			if (File.Exists(globalWLFile))
			{
				// The sentinel default tells a present but empty key from a missing one: "X="
				// yields "", which is kept, while a missing X yields the sentinel and is skipped.
				string emptyValue = "____USE_DEFAULT_VALUE____";

				//Global Settings
				foreach (VSISetting globalWLSetting in ValidWorkloadSettings)
				{
					string value = "";

					// Lazy settings are read from the Settings section and GUI ones from the GUI
					// section. A setting with any other SaveLocation keeps value "", which is not
					// the sentinel, so it is added with an empty Value.
					if (globalWLSetting.SaveLocation == SettingLocation.Lazy)
					{
						value = VSIIniReader.GetValue("Settings", globalWLSetting.ID, globalWLFile, emptyValue);
					}
					if (globalWLSetting.SaveLocation == SettingLocation.GUI)
					{
						value = VSIIniReader.GetValue("GUI", globalWLSetting.ID, globalWLFile, emptyValue);
					}

					if (value != emptyValue)
					{
						VSIWorkloadSettingValue newValue = new VSIWorkloadSettingValue();
						newValue.Name = globalWLSetting.ID;
						newValue.Setting = SettingValue.NotDefault;

						newValue.Type = globalWLSetting.Type;

						// Each case stores the raw string unchanged, so Value holds text whatever
						// Type says.
						switch (globalWLSetting.Type)
						{
							case SettingType.String:
								newValue.Value = value;
								break;

							case SettingType.Int:
								newValue.Value = value;
								break;

							case SettingType.Bool:
								newValue.Value = value;
								break;

							case SettingType.Password:
								newValue.Value = value;
								break;

							default:
								newValue.Value = value;
								break;
						}

						// If two valid settings share an ID, the later value replaces the earlier
						// entry in place, so the list keeps one entry per name.
						bool found = false;
						for (int i = 0; i < returnValue.Count; i++)
						{
							VSIWorkloadSettingValue nextValue = (VSIWorkloadSettingValue)returnValue[i];

							if (nextValue.Name == globalWLSetting.ID)
							{
								returnValue[i] = newValue;
								found = true;
								break;
							}
						}

						if (!found)
						{
							returnValue.Add(newValue);
						}
					}
				}
			}

			return returnValue;
		}

		public static void AddLauncher(string VSIShare, VSILauncher Launcher)
		{
			// Only Name, Capacity and Enabled are carried into the INI file; the launcher's other
			// fields are not written.
			AddLauncher(VSIShare, Launcher.Name, Launcher.Capacity, Launcher.Enabled);
		}

		public static void AddLauncher(string VSIShare, string LauncherName, int LauncherCapacity, bool Enabled)
		{
			// Makes sure the configuration folders exist, writes the Capacity and inverted
			// Disabled keys into the launcher's section of Launchers.ini, then appends an empty
			// line to the file.
			CreateConfigurationDirectory(VSIShare);

			string configLaunchersFile;

			configLaunchersFile = VSIShare + Path.DirectorySeparatorChar + "_VSI_Configuration" + Path.DirectorySeparatorChar + "Launchers.ini";

			VSIIniReader.WriteValue(LauncherName, "Capacity", LauncherCapacity.ToString(), configLaunchersFile);
			VSIIniReader.WriteValue(LauncherName, "Disabled", Enabled ? "0" : "1", configLaunchersFile);

			// FileMode.Append opens the file at its end and creates it if needed, so the blank
			// line lands after the keys just written.
			StreamWriter tw = new StreamWriter(new FileStream(configLaunchersFile, FileMode.Append));
			tw.WriteLine("");
			tw.Close();
		}

		public static void ExecuteCustomExtension(VSICustomExtension CustomExtension, string Arguments)
		{
			// Starts the extension's Command with the given arguments only when it names an
			// existing file. It returns without waiting for the process or reading its exit code.
			if (File.Exists(CustomExtension.Command))
			{
				System.Diagnostics.Process prc = new System.Diagnostics.Process();
				prc.StartInfo.FileName = CustomExtension.Command;
				prc.StartInfo.Arguments = Arguments;
				prc.Start();
			}
		}

		public static bool LocalLauncher(ArrayList Launchers)
		{
			bool returnValue = false;
			// The result is true when any launcher's name equals this machine's NetBIOS name,
			// ignoring case; an empty list gives false.
			string thisComputerName = System.Environment.MachineName;

			foreach (VSILauncher l in Launchers)
			{
				if (l.Name.ToLower() == thisComputerName.ToLower())
				{
					returnValue = true;
					break;
				}
			}

			return returnValue;
		}

		public static bool LocalAgentRunning()
		{
			bool returnValue = false;

			System.Diagnostics.Process[] processList = System.Diagnostics.Process.GetProcesses();
			foreach (System.Diagnostics.Process p in processList)
			{
				// Matches a process named agent whose executable path ends in
				// \launcher\agent\agent.exe, both compared lower-cased. MainModule is read only
				// for processes that already match the name, because && short-circuits.
				if (p.ProcessName.ToLower() == "agent" && p.MainModule.FileName.ToLower().EndsWith(@"\launcher\agent\agent.exe"))
				{
					returnValue = true;
					break;
				}
			}

			return returnValue;
		}

		public static string GetAgentInstallationDirectory()
		{
			// Looks up an installation folder in the machine's uninstall registry entries. The
			// fixed subkey in agentSubDir is tried first and accepted when its DisplayName starts
			// with agentName; failing that, all uninstall subkeys are scanned for the first such
			// DisplayName. A non-empty result ends with a directory separator, and no match gives
			// an empty string.
			string returnValue = "";
			string agentDir = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall";
			string agentSubDir = "{6D613A4E-CE9D-4C52-93E9-BE6596F415B8}_is1";
			string agentName = "MideZa Launcher";

			// useOldMethod stays true unless the fixed subkey exists with a matching DisplayName,
			// and that is what sends the code into the full scan.
			bool useOldMethod = true;

			//assumes Agent install always works like this, also on 32 bits
			Microsoft.Win32.RegistryKey agentKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(agentDir + "\\" + agentSubDir, false);
			if (agentKey != null)
			{
				string displayName = agentKey.GetValue("DisplayName").ToString();
				if (displayName.ToLower().StartsWith(agentName.ToLower()))
				{
					useOldMethod = false;
					// InstallLocation falls back to an empty string here when the value is absent.
					returnValue = agentKey.GetValue("InstallLocation", "").ToString();
				}
			}

			if (useOldMethod)
			{
				agentKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(agentDir, false);
				if (agentKey != null)
				{
					foreach (string subkeyName in agentKey.GetSubKeyNames())
					{
						Microsoft.Win32.RegistryKey subkey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(agentDir + "\\" + subkeyName);
						if (subkey != null && subkey.GetValue("DisplayName") != null)
						{
							string displayname = subkey.GetValue("DisplayName").ToString();
							if (displayname.ToLower().StartsWith(agentName.ToLower()))
							{
								returnValue = subkey.GetValue("InstallLocation").ToString();
								break;
							}
						}
					}
				}
			}

			//Append directory seperator char
			if (returnValue.Trim() != "")
			{
				// For example, "C:\Tools\Agent" becomes "C:\Tools\Agent\", while a value already
				// ending in the separator is left unchanged.
				if (!returnValue.EndsWith(Path.DirectorySeparatorChar.ToString()))
				{
					returnValue = returnValue + Path.DirectorySeparatorChar;
				}
			}

			return returnValue;
		}

		public static bool VSIShareWritable(string VSIShare)
		{
			// Access rules are read as SecurityIdentifier, both explicit and inherited, so they
			// can be compared with the group SIDs of the current token and with the user's own SID
			// string. A matching Deny rule that includes WriteData gives false first. Otherwise
			// the result is whether any matching Allow rule includes WriteData, so having no
			// matching rule at all also gives false.
			AuthorizationRuleCollection rules = Directory.GetAccessControl(VSIShare).GetAccessRules(true, true, typeof(SecurityIdentifier));
			IdentityReferenceCollection groups = System.Security.Principal.WindowsIdentity.GetCurrent().Groups;
			var sidCurrentUser = WindowsIdentity.GetCurrent().User.Value;

			//First look for explicit deny rules
			if (rules.OfType<FileSystemAccessRule>().Any(r =>
					(groups.Contains(r.IdentityReference) || r.IdentityReference.Value == sidCurrentUser) &&
					r.AccessControlType == AccessControlType.Deny  && ((r.FileSystemRights & FileSystemRights.WriteData) == FileSystemRights.WriteData)))
			{
				return false;
			}

			return rules.OfType<FileSystemAccessRule>().Any(r =>
					(groups.Contains(r.IdentityReference) || r.IdentityReference.Value == sidCurrentUser) &&
					r.AccessControlType == AccessControlType.Allow && ((r.FileSystemRights & FileSystemRights.WriteData) == FileSystemRights.WriteData));
		}

		public static void RewriteLaunchersFile(string VSIShare, ArrayList Launchers)
		{
			// Replaces Launchers.ini with exactly the given launchers, in list order, by deleting
			// it and adding each through AddLauncher. An empty list leaves no file, since nothing
			// recreates it.
			CreateConfigurationDirectory(VSIShare);

			string configLaunchersFile;

			configLaunchersFile = VSIShare + Path.DirectorySeparatorChar + "_VSI_Configuration" + Path.DirectorySeparatorChar + "Launchers.ini";

			File.Delete(configLaunchersFile);

			foreach (VSILauncher launcher in Launchers)
			{
				AddLauncher(VSIShare, launcher);
			}
		}

		/// <summary>
		/// Writes a profile that holds only the TestConfiguration element. _ProfileClose ends the
		/// root element and closes the file.
		/// </summary>
		public static void SaveVSIProfile(string Filename, VSITestSettings TestSettings)
		{
			//Write the XmlFile headers
			XmlTextWriter Profile = _ProfileWriteStart(Filename);

			//Write the details for the global settings
			_ProfileWriteTestSettings(Profile, TestSettings);

			//Close the file
			_ProfileClose(Profile);
		}

		public static void SaveVSIProfile(string Filename, Hashtable WorkloadSettings, Hashtable CustomScripts)
		{
			// Passes null custom variables, so each workload's CustomVariables element is written
			// empty.
			SaveVSIProfile(Filename, WorkloadSettings, CustomScripts, null);
		}

		public static void SaveVSIProfile(string Filename, Hashtable WorkloadSettings, Hashtable CustomScripts, Hashtable CustomVariables)
		{
			//Write the XmlFile headers
			XmlTextWriter Profile = _ProfileWriteStart(Filename);

			//Write the details for the workload settings
			_ProfileWriteWorkloadSettings(Profile, WorkloadSettings, CustomScripts, CustomVariables);

			//Close the file
			_ProfileClose(Profile);
		}

		/// <summary>
		/// Writes the complete profile under one VSIProfile root in the order Launchers,
		/// TestConfiguration, Workloads. The GetProfile readers find each section by element name
		/// rather than by position.
		/// </summary>
		public static void SaveVSIProfile(string Filename, VSITestSettings TestSettings, Hashtable WorkloadSettings, Hashtable CustomScripts, ArrayList VSILaunchers, Hashtable CustomVariables)
		{
			//Write the XmlFile headers
			XmlTextWriter Profile = _ProfileWriteStart(Filename);

			//Launchers
			_ProfileWriteLaunchers(Profile, VSILaunchers);

			//Write the details for the global settings
			_ProfileWriteTestSettings(Profile, TestSettings);

			//Write the details for the workload settings
			_ProfileWriteWorkloadSettings(Profile, WorkloadSettings, CustomScripts, CustomVariables);
			
			//Close the file
			_ProfileClose(Profile);
		}

		private static XmlTextWriter _ProfileWriteStart(string Filename)
		{
			// Creates the UTF-8 file, replacing any existing one, indents one tab per level and
			// opens the VSIProfile root that _ProfileClose later ends. Each section writer expects
			// this root to be open.
			XmlTextWriter PTB = new XmlTextWriter(Filename, Encoding.UTF8);
			PTB.Indentation = 1;
			PTB.IndentChar = '\t';
			PTB.Formatting = Formatting.Indented;
			PTB.WriteStartDocument(true);
			PTB.WriteStartElement("VSIProfile");

			return PTB;
		}

		private static void _ProfileClose(XmlTextWriter Profile)
		{
			// Ends the VSIProfile root, finishes the document and closes the file, which flushes
			// what was written.
			Profile.WriteEndElement();
			Profile.WriteEndDocument();
			Profile.Close();
		}

		private static void _ProfileWriteLaunchers(XmlTextWriter Profile, ArrayList Launchers)
		{
			// Writes one Launcher element per entry with Name, Capacity and Enabled children, the
			// three fields GetProfileLaunchers reads back. Enabled is written as lower-case true
			// or false.
			Profile.WriteStartElement("Launchers");

			foreach (VSILauncher l in Launchers)
			{
				Profile.WriteStartElement("Launcher");
				Profile.WriteStartElement("Name");
				Profile.WriteString(l.Name);
				Profile.WriteEndElement();
				Profile.WriteStartElement("Capacity");
				Profile.WriteString(l.Capacity.ToString());
				Profile.WriteEndElement();
				Profile.WriteStartElement("Enabled");
				Profile.WriteString(l.Enabled ? "true" : "false");
				Profile.WriteEndElement();
				Profile.WriteEndElement();
			}

			Profile.WriteEndElement();
		}

		private static void _ProfileWriteTestSettings(XmlTextWriter Profile, VSITestSettings TestSettings)
		{
			// Booleans are written as "true"/"false" and numbers via ToString, matching what
			// GetProfileTestSettings parses. Both passwords pass through EncryptPasswordWithTags,
			// and the reader reverses this with DecryptPasswordWithTags.
			Profile.WriteStartElement("TestConfiguration");
			_ProfileWriteSetting(Profile, "AutoLogoff", TestSettings.AutoLogoff ? "true" : "false");
			_ProfileWriteSetting(Profile, "AutoLogoffTimeout", TestSettings.AutoLogoffTimeout.ToString());
			_ProfileWriteSetting(Profile, "CommandLine", TestSettings.CommandLine);
			_ProfileWriteSetting(Profile, "CreateProfiles", TestSettings.CreateProfiles ? "true" : "false");
			_ProfileWriteSetting(Profile, "CSVFile", TestSettings.CSVFile);
			_ProfileWriteSetting(Profile, "Domain", TestSettings.Domain);
			_ProfileWriteSetting(Profile, "FormattingLength", TestSettings.FormattingLength.ToString());
			_ProfileWriteSetting(Profile, "Password", Login.Libraries.Encrypt.EncryptHelper.EncryptPasswordWithTags(TestSettings.Password));
			_ProfileWriteSetting(Profile, "CommandPassword", Login.Libraries.Encrypt.EncryptHelper.EncryptPasswordWithTags(TestSettings.CommandPassword));
			_ProfileWriteSetting(Profile, "Servername", TestSettings.Servername);
			_ProfileWriteSetting(Profile, "Username", TestSettings.Username);
			_ProfileWriteSetting(Profile, "Workload", TestSettings.Workload);
			_ProfileWriteSetting(Profile, "WorkloadMashup", TestSettings.WorkloadMashup);
			Profile.WriteEndElement();
		}

		private static void _ProfileWriteWorkloadSettings(XmlTextWriter Profile, Hashtable WorkloadSettings, Hashtable CustomScripts)
		{
			// Forwards with null custom variables.
			_ProfileWriteWorkloadSettings(Profile, WorkloadSettings, CustomScripts, null);
		}

		private static void _ProfileWriteWorkloadSettings(XmlTextWriter Profile, Hashtable WorkloadSettings, Hashtable CustomScripts, Hashtable CustomVariables)
		{
			// Writes one Workload element per key of WorkloadSettings, each with Settings,
			// CustomScripts and CustomVariables children. Each key must map to an ArrayList of
			// VSIWorkloadSettingValue, and CustomScripts must be non-null.
			Profile.WriteStartElement("Workloads");

			foreach (string workload in WorkloadSettings.Keys)
			{
				string workloadFileName = workload;

				// The key "Global Settings" is stored under the name Global, and that renamed name
				// is also the key used to find the workload's custom scripts and variables below.
				if (workloadFileName == "Global Settings")
				{
					workloadFileName = "Global";
				}

				Profile.WriteStartElement("Workload");
				Profile.WriteStartAttribute("name");
				Profile.WriteString(workloadFileName);
				Profile.WriteEndAttribute();

				//settings
				Profile.WriteStartElement("Settings");

				foreach (VSIWorkloadSettingValue ws in (ArrayList)WorkloadSettings[workload])
				{
					// Only settings not marked Default are written, each as an element named after
					// the setting; GetProfileWorkloadSettings fills the rest in from defaults on
					// read.
					if (ws.Setting != SettingValue.Default)
					{
						Profile.WriteStartElement(ws.Name);
						Profile.WriteString(ws.Value.ToString());
						Profile.WriteEndElement();
					}
				}

				Profile.WriteEndElement();

				//custom scripts
				Profile.WriteStartElement("CustomScripts");

				if (CustomScripts.ContainsKey(workloadFileName))
				{
					// The inner table maps entry number to VSICustomEntry. Each entry becomes an
					// Entry element whose children GetProfileCustomScripts matches by name.
					foreach (int id in ((Hashtable)CustomScripts[workloadFileName]).Keys)
					{
						VSICustomEntry wl = ((Hashtable)CustomScripts[workloadFileName])[id] as VSICustomEntry;

						Profile.WriteStartElement("Entry");
						Profile.WriteStartElement("Filename");
						Profile.WriteString(wl.Filename);
						Profile.WriteEndElement();
						Profile.WriteStartElement("Number");
						Profile.WriteString(wl.Number.ToString());
						Profile.WriteEndElement();
						Profile.WriteStartElement("Parameters");
						Profile.WriteString(wl.Parameters);
						Profile.WriteEndElement();
						Profile.WriteStartElement("ShowFlag");
						Profile.WriteString(wl.ShowFlag);
						Profile.WriteEndElement();
						Profile.WriteStartElement("Verb");
						Profile.WriteString(wl.Verb);
						Profile.WriteEndElement();
						Profile.WriteStartElement("WorkingDirectory");
						Profile.WriteString(wl.WorkingDirectory);
						Profile.WriteEndElement();
						Profile.WriteEndElement();
					}
				}

				Profile.WriteEndElement();

				//custom variables
				Profile.WriteStartElement("CustomVariables");

				if (CustomVariables != null && CustomVariables.ContainsKey(workloadFileName))
				{
					// Each variable is written with Name, type and value children; the type text
					// is the SettingType enum name.
					foreach (string name in ((Hashtable)CustomVariables[workloadFileName]).Keys)
					{
						VSIWorkloadSettingValue variable = ((Hashtable)CustomVariables[workloadFileName])[name] as VSIWorkloadSettingValue;
						Profile.WriteStartElement("variable");
						Profile.WriteStartElement("Name");
						Profile.WriteString(variable.Name);
						Profile.WriteEndElement();
						Profile.WriteStartElement("type");
						Profile.WriteString(variable.Type.ToString());
						Profile.WriteEndElement();
						Profile.WriteStartElement("value");
						Profile.WriteString(variable.Value.ToString());
						Profile.WriteEndElement();
						Profile.WriteEndElement();
					}
				}

				Profile.WriteEndElement();

				Profile.WriteEndElement();
			}

			Profile.WriteEndElement();
		}

		private static void _ProfileWriteSetting(XmlTextWriter Profile, string Name, string Value)
		{
			// Writes <Name>Value</Name>; WriteString escapes markup characters in the value.
			Profile.WriteStartElement(Name);
			Profile.WriteString(Value);
			Profile.WriteEndElement();
		}

		public static VSITestSettings GetProfileTestSettings(string Filename)
		{
			// Streams the profile and copies text found directly under TestConfiguration into a
			// new VSITestSettings, choosing the field by the enclosing element name,
			// case-insensitively. A missing file or section returns a new object with its default
			// values.
			VSITestSettings returnValue = new VSITestSettings();

			if (File.Exists(Filename))
			{
				XmlTextReader filereader = new XmlTextReader(Filename);
				// With no resolver set, external resources referenced by the file are not fetched.
				filereader.XmlResolver = null;

				string currentElement = "";
				// testConfig marks being inside TestConfiguration, and currentElement names the
				// child whose text is being read. An end tag clears currentElement, so text after
				// it is not assigned to that child.
				bool testConfig = false;

				while (filereader.Read())
				{
					if (filereader.NodeType == XmlNodeType.Element)
					{
						if (filereader.Name.ToLower() == "testconfiguration")
						{
							testConfig = true;
						}
						else if (testConfig)
						{
							currentElement = filereader.Name;
						}
					}
					else if (filereader.NodeType == XmlNodeType.EndElement)
					{
						if (filereader.Name.ToLower() == "testconfiguration")
						{
							testConfig = false;
						}
						else if (testConfig)
						{
							currentElement = "";
						}
					}
					else if (filereader.NodeType == XmlNodeType.Text)
					{
						if (testConfig)
						{
							switch (currentElement.ToLower())
							{
								case "autologoff":
									returnValue.AutoLogoff = filereader.Value.ToLower() == "true";
									break;

								case "autologofftimeout":
									// Convert.ToInt32 throws a FormatException on non-numeric
									// text, and the exception leaves this method.
									returnValue.AutoLogoffTimeout = Convert.ToInt32(filereader.Value);
									break;

								case "commandline":
									returnValue.CommandLine = filereader.Value;
									break;

								case "createprofiles":
									returnValue.CreateProfiles = filereader.Value.ToLower() == "true";
									break;

								case "csvfile":
									returnValue.CSVFile = filereader.Value;
									break;

								case "domain":
									returnValue.Domain = filereader.Value;
									break;

								case "formattinglength":
									returnValue.FormattingLength = Convert.ToInt32(filereader.Value);
									break;

								case "password":
									returnValue.Password = Login.Libraries.Encrypt.EncryptHelper.DecryptPasswordWithTags(filereader.Value);
									break;

								case "commandpassword":
									returnValue.CommandPassword = Login.Libraries.Encrypt.EncryptHelper.DecryptPasswordWithTags(filereader.Value);
									break;

								case "servername":
									returnValue.Servername = filereader.Value;
									break;

								case "username":
									returnValue.Username = filereader.Value;
									break;

								case "workload":
									returnValue.Workload = filereader.Value;
									break;

								case "workloadmashup":
									returnValue.WorkloadMashup = filereader.Value;
									break;
							}							
						}
					}
				}

				filereader.Close();
			}

			return returnValue;
		}

		public static ArrayList GetProfileWorkloads(string Filename)
		{
			// Returns the name attribute of each Workload element inside Workloads, in file order;
			// the writer's "Global Settings" key appears here as Global.
			ArrayList returnValue = new ArrayList();

			if (File.Exists(Filename))
			{
				XmlTextReader filereader = new XmlTextReader(Filename);
				filereader.XmlResolver = null;

				bool workloadsSection = false;

				while (filereader.Read())
				{
					if (filereader.NodeType == XmlNodeType.Element)
					{
						if (filereader.Name.ToLower() == "workloads")
						{
							workloadsSection = true;
						}
						else if (workloadsSection && filereader.Name.ToLower() == "workload")
						{
							returnValue.Add(filereader.GetAttribute("name"));
						}
					}
					else if (filereader.NodeType == XmlNodeType.EndElement)
					{
						if (filereader.Name.ToLower() == "workloads")
						{
							workloadsSection = false;
						}
					}
				}

				filereader.Close();
			}

			return returnValue;
		}

		public static ArrayList GetProfileWorkloadSettings(string Filename, string Workload, ArrayList ValidWorkloadSettings)
		{
			// Starts with every valid setting at its default value and marked Default. It then
			// overrides those whose name matches an element inside the requested Workload, setting
			// NotDefault and the element's text. Settings in the file but not in the valid list
			// are ignored, and so are other workloads.
			ArrayList returnValue = new ArrayList();

			//First add all valid settings with the default value
			foreach (VSISetting setting in ValidWorkloadSettings)
			{
				VSIWorkloadSettingValue s = new VSIWorkloadSettingValue();
				s.Name = (setting.ID);
				s.SaveLocation = (setting.SaveLocation);
				s.Setting = SettingValue.Default;
				s.Type = (setting.Type);
				s.Value = (setting.DefaultValue);
				returnValue.Add(s);
			}

			if (File.Exists(Filename))
			{
				XmlTextReader filereader = new XmlTextReader(Filename);
				filereader.XmlResolver = null;

				bool workloadsSection = false;
				bool workloadSection = false;

				string currentElement = "";

				while (filereader.Read())
				{
					if (filereader.NodeType == XmlNodeType.Element)
					{
						if (filereader.Name.ToLower() == "workloads")
						{
							workloadsSection = true;
						}
						else if (workloadsSection && filereader.Name.ToLower() == "workload")
						{
							// The name match ignores case. The Workload end tag clears
							// workloadSection, so only text from the matching workload is applied.
							if (filereader.GetAttribute("name").ToLower() == Workload.ToLower())
							{
								workloadSection = true;
							}
						}
						else if (workloadSection)
						{
							currentElement = filereader.Name;
						}
					}
					else if (filereader.NodeType == XmlNodeType.EndElement)
					{
						if (filereader.Name.ToLower() == "workloads")
						{
							workloadsSection = false;
						}
						else if (filereader.Name.ToLower() == "workload")
						{
							workloadSection = false;
						}

						// currentElement is cleared on every end tag, so text between elements is
						// never credited to the previous setting.
						currentElement = "";
					}
					else if (filereader.NodeType == XmlNodeType.Text)
					{
						if (workloadSection)
						{
							//Loop through the
							for (int i = 0; i < returnValue.Count; i++)
							{
								if (((VSIWorkloadSettingValue)returnValue[i]).Name.ToLower() == currentElement.ToLower())
								{
									// The list holds references, so changing newSetting already
									// changes the list entry, and the assignment back stores the
									// same object.
									VSIWorkloadSettingValue newSetting = returnValue[i] as VSIWorkloadSettingValue;
									newSetting.Setting = SettingValue.NotDefault;
									newSetting.Value = (filereader.Value);
									returnValue[i] = newSetting;
									break;
								}
							}							
						}
					}
				}

				filereader.Close();
			}

			return returnValue;
		}

		public static Hashtable GetProfileCustomScripts(string Filename, string Workload)
		{
			// Collects the Entry elements under CustomScripts of the requested workload into a
			// Hashtable keyed by entry Number, the shape _ProfileWriteWorkloadSettings takes for a
			// workload's scripts.
			Hashtable returnValue = new Hashtable();

			if (File.Exists(Filename))
			{
				XmlTextReader filereader = new XmlTextReader(Filename);
				filereader.XmlResolver = null;

				VSICustomEntry custom = new VSICustomEntry();

				bool workloadsSection = false;
				bool workloadSection = false;
				bool customScriptsSection = false;
				bool entrySection = false;

				string currentElement = "";

				while (filereader.Read())
				{
					if (filereader.NodeType == XmlNodeType.Element)
					{
						if (filereader.Name.ToLower() == "workloads")
						{
							workloadsSection = true;
						}
						else if (workloadsSection && filereader.Name.ToLower() == "workload")
						{
							if (filereader.GetAttribute("name").ToLower() == Workload.ToLower())
							{
								workloadSection = true;
							}
							else
							{
								workloadSection = false;
							}
						}
						else if (workloadSection && filereader.Name.ToLower() == "customscripts")
						{
							customScriptsSection = true;
						}
						else if (customScriptsSection && filereader.Name.ToLower() == "entry")
						{
							entrySection = true;
							// A new object per Entry keeps one entry's fields from carrying over
							// into the next.
							custom = new VSICustomEntry();
						}
						else if (entrySection)
						{
							currentElement = filereader.Name;
						}
					}
					else if (filereader.NodeType == XmlNodeType.EndElement)
					{
						if (filereader.Name.ToLower() == "workloads")
						{
							workloadsSection = false;
						}
						else if (filereader.Name.ToLower() == "workload")
						{
							workloadSection = false;
						}
						else if (filereader.Name.ToLower() == "customscripts")
						{
							customScriptsSection = false;
						}
						else if (filereader.Name.ToLower() == "entry")
						{
							entrySection = false;

							if (workloadSection && customScriptsSection)
							{
								// An entry is added when its end tag closes while still inside the
								// matching workload's CustomScripts; Hashtable.Add throws if two
								// entries carry the same Number.
								returnValue.Add(custom.Number, custom);
							}
						}

						currentElement = "";
					}
					else if (filereader.NodeType == XmlNodeType.Text)
					{
						if (entrySection)
						{
							switch (currentElement.ToLower())
							{
								case "filename":
									custom.Filename = filereader.Value;
									break;

								case "number":
									custom.Number = Convert.ToInt32(filereader.Value);
									break;

								case "parameters":
									custom.Parameters = filereader.Value;
									break;

								case "showflag":
									custom.ShowFlag = filereader.Value;
									break;

								case "verb":
									custom.Verb = filereader.Value;
									break;

								case "workingdirectory":
									custom.WorkingDirectory = filereader.Value;
									break;
							}
						}
					}
				}

				filereader.Close();
			}

			return returnValue;
		}

		public static Hashtable GetProfileCustomVariables(string Filename, string Workload)
		{
			// Works like GetProfileCustomScripts, but for the variable elements under
			// CustomVariables, and returns VSIWorkloadSettingValue objects keyed by Name.
			Hashtable returnValue = new Hashtable();

			if (File.Exists(Filename))
			{
				XmlTextReader filereader = new XmlTextReader(Filename);
				filereader.XmlResolver = null;

				VSIWorkloadSettingValue custom = new VSIWorkloadSettingValue();

				bool workloadsSection = false;
				bool workloadSection = false;
				bool customVariablesSection = false;
				bool entrySection = false;

				string currentElement = "";

				while (filereader.Read())
				{
					if (filereader.NodeType == XmlNodeType.Element)
					{
						if (filereader.Name.ToLower() == "workloads")
						{
							workloadsSection = true;
						}
						else if (workloadsSection && filereader.Name.ToLower() == "workload")
						{
							if (filereader.GetAttribute("name").ToLower() == Workload.ToLower())
							{
								workloadSection = true;
							}
							else
							{
								workloadSection = false;
							}
						}
						else if (workloadSection && filereader.Name.ToLower() == "customvariables")
						{
							customVariablesSection = true;
						}
						else if (customVariablesSection && filereader.Name.ToLower() == "variable")
						{
							entrySection = true;
							custom = new VSIWorkloadSettingValue();
						}
						else if (entrySection)
						{
							currentElement = filereader.Name;
						}
					}
					else if (filereader.NodeType == XmlNodeType.EndElement)
					{
						if (filereader.Name.ToLower() == "workloads")
						{
							workloadsSection = false;
						}
						else if (filereader.Name.ToLower() == "workload")
						{
							workloadSection = false;
						}
						else if (filereader.Name.ToLower() == "customvariables")
						{
							customVariablesSection = false;
						}
						else if (filereader.Name.ToLower() == "variable")
						{
							entrySection = false;

							if (workloadSection && customVariablesSection)
							{
								// A repeated Name throws from Hashtable.Add.
								returnValue.Add(custom.Name, custom);
							}
						}

						currentElement = "";
					}
					else if (filereader.NodeType == XmlNodeType.Text)
					{
						if (entrySection)
						{
							switch (currentElement.ToLower())
							{
								case "name":
									custom.Name = filereader.Value;
									break;
								case "value":
									custom.Value = (filereader.Value);
									break;
								case "type":
									// Only the exact lower-case texts "int" and "bool" map to Int
									// and Bool; any other text, including other casings, gives
									// String.
									switch (filereader.Value) {
									    case "int":
									        custom.Type = SettingType.Int;
									        break;
								        case "bool":
									        custom.Type = SettingType.Bool;
									        break;
								        default:
									        custom.Type = SettingType.String;
									        break;
								    }

									break;
							}
						}
					}
				}

				filereader.Close();
			}

			return returnValue;
		}

		public static ArrayList GetProfileLaunchers(string Filename)
		{
			// Builds one VSILauncher per Launcher element inside Launchers from its Name, Capacity
			// and Enabled children, in file order.
			ArrayList returnValue = new ArrayList();

			if (File.Exists(Filename))
			{
				XmlTextReader filereader = new XmlTextReader(Filename);
				filereader.XmlResolver = null;

				bool launchersSection = false;
				bool launcherSection = false;

				string currentElement = "";

				VSILauncher l = new VSILauncher();

				while (filereader.Read())
				{
					if (filereader.NodeType == XmlNodeType.Element)
					{
						if (filereader.Name.ToLower() == "launchers")
						{
							launchersSection = true;
						}
						else if (launchersSection && filereader.Name.ToLower() == "launcher")
						{
							l = new VSILauncher();
							launcherSection = true;
						}
						else if (launcherSection)
						{
							currentElement = filereader.Name;
						}
					}
					else if (filereader.NodeType == XmlNodeType.EndElement)
					{
						if (filereader.Name.ToLower() == "launchers")
						{
							launchersSection = false;
						}
						else if (filereader.Name.ToLower() == "launcher")
						{
							// The launcher is added when its end tag is reached, whatever children
							// were present, so a missing child leaves that field as a new
							// VSILauncher has it.
							returnValue.Add(l);
							launcherSection = false;
						}
						else
						{
							// Only the end tags of child elements clear currentElement; the
							// Launcher end tag is handled above.
							currentElement = "";
						}
					}
					else if (filereader.NodeType == XmlNodeType.Text)
					{
						if (launcherSection)
						{
							switch (currentElement.ToLower())
							{
								case "name":
									l.Name = filereader.Value;
									break;

								case "capacity":
									l.Capacity = Convert.ToInt32(filereader.Value);
									break;

								case "enabled":
									// Enabled is true only for the text "true" in any casing.
									l.Enabled = filereader.Value.ToLower() == "true";
									break;
							}
						}
					}
				}

				filereader.Close();
			}

			return returnValue;
		}
	}
}
