using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace ICAConnect
{
	/// <summary>
	/// Parses switches such as "/name value" or "/name" against a registered list, and prints the
	/// usage and help text. Parsed values build up in one dictionary across calls.
	/// </summary>
	class ArgumentParser
	{
		// Argument structure
		public struct ArgumentEntry
		{
			/// <summary>
			/// Names are compared case-insensitively everywhere.
			/// </summary>
			public String Argument;
			/// <summary>
			/// True means the argument takes no value.
			/// </summary>
			public Boolean Switch;
			public Boolean Mandatory;
			/// <summary>
			/// An empty array means any value is accepted.
			/// </summary>
			public String[] ValidValues;
			public String HelpHint;
			public String HelpMessage;
		}

		// Parse result structure
		public struct ArgumentParseResult
		{
			/// <summary>
			/// Holds the last error seen, except that NotEnoughArguments is set only when no
			/// earlier error was recorded.
			/// </summary>
			public ArgumentError Status;
			/// <summary>
			/// After parsing, this is the parser's own dictionary, so later parses change it too.
			/// </summary>
			public Dictionary<String, String> Arguments;
		}

		// Argument error
		public enum ArgumentError
		{
			/// <summary>
			/// Values double as numeric codes.
			/// </summary>
			OK = 0,
			InvalidArguments = 1,
			NotEnoughArguments = 2,
			InvalidConfiguration = 3,
			ArgumentAlreadyUsed = 4,
			ArgumentFileNotFound = 5,
			/// <summary>
			/// RDPConnect's name for OK.
			/// </summary>
			ArgumentParseOk = OK
		}

		// Private arguments dictionary
		private Dictionary<String, String> dArgumentValues = new Dictionary<String, String>(StringComparer.InvariantCultureIgnoreCase);

		// Help arguments
		private String[] sHelpArgument = { "?", "help" };

		// List with arguments
		private List<ArgumentEntry> lValidArguments = new List<ArgumentEntry>();

		// Argument split character(s)
		private String[] sValidSplitChar = { "/", "-", "--" };

		// Argument seperators
		private String[] sValueSeperator = { " " };

		// Display message?
		private Boolean bDisplayHelp = false;

		// Strict parsing?
		private Boolean bStrict = false;

		// Properties
		// ==========
		public Boolean DisplayHelp
		{
			// Returns the internal boolean about if it must show the help
			get { return bDisplayHelp; }
		}

		/// <summary>
		/// Compared trimmed and case-insensitively against the text after the prefix.
		/// </summary>
		public String[] HelpArgument
		{
			// Returns the current list with help arguments
			get { return sHelpArgument; }

			// Sets a new list with help arguments
			set { sHelpArgument = value; }
		}

		/// <summary>
		/// When true, repeated arguments, values outside ValidValues, values given to switches and
		/// values with no preceding name all set an error. When false, a later value overwrites an
		/// earlier one.
		/// </summary>
		public Boolean Strict
		{
			// Returns the current state of the strict parsing 
			get { return bStrict; }

			// Sets the new state of the strict parsing
			set { bStrict = value; }
		}

		public List<ArgumentEntry> ValidArguments
		{
			// Returns the valid arguments list
			get { return lValidArguments; }
		}

		/// <summary>
		/// Each entry becomes a "^"-anchored regex alternative without escaping. An empty list is
		/// replaced by a single empty prefix before use.
		/// </summary>
		public String[] ValidSplitChar
		{
			// Returns the current list of valid split characters
			get { return sValidSplitChar; }

			// Sets a new list of valid split characters
			set { sValidSplitChar = value; }
		}

		/// <summary>
		/// Blank entries are skipped when the regex is built. The default single space only splits
		/// arguments that themselves contain a space, such as a quoted "/user name".
		/// </summary>
		public String[] ValueSeperator
		{
			// Returns the current list of value seperators
			get { return sValueSeperator; }

			// Sets a new list of value seperators
			set { sValueSeperator = value; }
		}

		// Private method to add an argument & value
		private ArgumentError AddArgumentValue(String Argument, String Value)
		{
			// Default
			ArgumentError Status = ArgumentError.OK;

			// Strict?
			if (bStrict)
			{
				// Check
				if (CheckIfArgumentIsValid(Argument, Value))
				{
					// Already used?
					if (dArgumentValues.ContainsKey(Argument))
					{
						// Error
						Status = ArgumentError.ArgumentAlreadyUsed;
					}
					else
					{
						// Add
						dArgumentValues[Argument] = Value;
					}
				}
				else
				{
					// Invalid
					Status = ArgumentError.InvalidArguments;
				}
			}
			else
			{
				// Already there?
				if (dArgumentValues.ContainsKey(Argument))
				{
					// Update
					dArgumentValues[Argument] = Value;
				}
				else
				{
					// Add
					dArgumentValues.Add(Argument, Value);
				}
			}
			
			// Return the status
			return Status;
		}

		// Private method to check if the argument passed is valid
		private Boolean CheckIfArgumentIsValid(String Argument, String Value)
		{
			// Default
			Boolean bValidArgument = false;

			// Get the argument
			foreach (ArgumentEntry entry in lValidArguments)
			{
				// Valid argument?
				if (entry.Argument.Trim().ToLower() == Argument.Trim().ToLower())
				{
					// Switch?
					if (entry.Switch == true)
					{
						// Check
						if (Value == null || Value.Trim() == "")
						{
							// Valid
							bValidArgument = true;
						}
					}
					else
					{
						// Valid values given?
						if (entry.ValidValues.Length > 0)
						{
							// Validate value
							foreach (String ValidValue in entry.ValidValues)
							{
								// Valid?
								if (Value != null && ValidValue.Trim().ToLower() == Value.Trim().ToLower())
								{
									// Valid
									bValidArgument = true;

									// Done
									break;
								}
							}
						}
						else
						{
							// No validation
							bValidArgument = true;
						}
					}

					// Done
					break;
				}
			}

			// Return the result
			return bValidArgument;
		}

		// Private method to check if all mandatory arguments are set
		private Boolean CheckIfMandatoryArgumentsAreSet(Dictionary<String, String> Arguments)
		{
			// Default
			Boolean bAllSet = true;

			// Get the mandatory argument list
			List<String> lArguments = new List<String>();
			// Mandatory names are trimmed and lowercased so they match the provided keys
			// regardless of case.
			foreach (ArgumentEntry entry in lValidArguments)
			{
				// Mandatory
				if (entry.Mandatory)
				{
					lArguments.Add(entry.Argument.Trim().ToLower());
				}
			}

			// Ok
			List<String> lProvidedArguments = new List<String>();
			foreach (String Argument in Arguments.Keys)
			{
				lProvidedArguments.Add(Argument.Trim().ToLower());
			}

			// Get
			foreach (String Argument in lArguments)
			{
				// Ok?
				if (lProvidedArguments.Contains(Argument) == false)
				{
					// Not all arguments set
					bAllSet = false;

					// Done
					break;
				}
			}

			// Return
			return bAllSet;
		}

		// Private method to check if the argument is a help argument
		private Boolean IsHelpArgument(String Argument)
		{
			// Default
			Boolean bHelp = false;

			// Check all help arguments
			foreach (String HelpArgument in sHelpArgument)
			{
				// Compare
				if (Argument.Trim().ToLower() == HelpArgument.Trim().ToLower())
				{
					// Help
					bHelp = true;

					// Done
					break;
				}
			}
			
			// Return the result
			return bHelp;
		}

		// Public method to add an argument
		public Boolean AddArgument(String ArgumentName)
		{
			// Add
			return AddArgument(ArgumentName, false, "", false, "", "");
		}

		/// <summary>
		/// HasValue false registers a switch.
		/// </summary>
		public Boolean AddArgument(String ArgumentName, Boolean HasValue)
		{
			// Add
			return AddArgument(ArgumentName, HasValue, "", false, "", "");
		}

		public Boolean AddArgument(String ArgumentName, Boolean HasValue, String ValidValues)
		{
			// Add
			return AddArgument(ArgumentName, HasValue, ValidValues, false, "", "");
		}

		public Boolean AddArgument(String ArgumentName, String ValidValues)
		{
			// Add
			Boolean HasValue = ((ValidValues.Trim() == "") ? false : true);
			return AddArgument(ArgumentName, HasValue, ValidValues, false, "", "");
		}

		public Boolean AddArgument(String ArgumentName, Boolean HasValue, String ValidValues, Boolean Mandatory)
		{
			// Add
			return AddArgument(ArgumentName, HasValue, ValidValues, Mandatory, "", "");
		}

		public Boolean AddArgument(String ArgumentName, String ValidValues, Boolean Mandatory)
		{
			// Add
			Boolean HasValue = ((ValidValues.Trim() == "") ? false : true);
			return AddArgument(ArgumentName, HasValue, ValidValues, Mandatory, "", "");
		}
		
		/// <summary>
		/// Returns false and keeps the first definition when the name is already registered,
		/// ignoring case.
		/// </summary>
		public Boolean AddArgument(String ArgumentName, Boolean HasValue, String ValidValues, Boolean Mandatory, String HelpMessage, String HelpHint)
		{
			// Default
			Boolean Exists = false;
			Boolean Added = false;

			// Exists?
			foreach (ArgumentEntry Entry in lValidArguments)
			{
				// Same?
				if (Entry.Argument.ToLower() == ArgumentName.ToLower())
				{
					// Already there
					Exists = true;

					// Done
					break;
				}
			}

			// Add?
			if (Exists == false)
			{
				// Create new entry
				ArgumentEntry Arg;

				// Settings
				Arg.Argument = ArgumentName;
				Arg.HelpMessage = HelpMessage;
				Arg.HelpHint = HelpHint;
				Arg.Mandatory = Mandatory;
				// Switch is the inverse of HasValue.
				Arg.Switch = ((HasValue == true) ? false : true);
				if (ValidValues == null || ValidValues.Trim() == "")
				{
					Arg.ValidValues = new String[] { };
				}
				else
				{
					// "a|b|c" gives three allowed values. Empty pieces are kept as allowed values.
					Arg.ValidValues = ValidValues.Split(new String[] { "|" }, StringSplitOptions.None);
				}

				// Add to list
				this.lValidArguments.Add(Arg);

				// Done
				Added = true;
			}

			// Return the result
			return Added;
		}

		// Public method to display help
		public void Help()
		{
			// Screen width
			Int32 ScreenSize = Console.BufferWidth - 1;

			// Padding
			List<ArgumentEntry> Mandatory = new List<ArgumentEntry>();
			List<ArgumentEntry> Optional = new List<ArgumentEntry>();
			Int32 iHintPadding = 0;
			List<String> usage = new List<String>();

			// Default split char?
			if (sValidSplitChar.Length == 0)
			{
				// Guarantees that index 0 exists for the prefix used throughout the help text.
				sValidSplitChar = new String[] { "" };
			}

			// Add application name
			usage.Add(AppDomain.CurrentDomain.FriendlyName);

			// Create padding
			foreach (ArgumentEntry arg in lValidArguments)
			{
				// Mandatory
				if (arg.Mandatory)
				{
					// Build
					String argstr = sValidSplitChar[0] + arg.Argument;
					if (arg.Switch == false)
					{
						if (arg.ValidValues.Length > 0)
						{
							// Valid values
							String sValidVal = "";
							foreach (String val in arg.ValidValues)
							{
								sValidVal += "|" + val;
							}
							// Drops the leading "|", so "|a|b" becomes "a|b".
							argstr += " " + sValidVal.Substring(1);
						}
						else
						{
							// Hint
							argstr += " " + arg.HelpHint;
						}
					}

					// Add
					usage.Add(argstr);

					// Padding
					Int32 Padding = arg.Argument.Length + arg.HelpHint.Length + 1 + sValidSplitChar[0].Length;
					// Tracks the widest "prefix+name hint" so that all help messages start in the
					// same column.
					if (Padding > iHintPadding)
					{
						// Set
						iHintPadding = Padding;
					}

					// Mandatory
					Mandatory.Add(arg);
				}
			}

			// Create padding
			foreach (ArgumentEntry arg in lValidArguments)
			{
				// Optional
				if (arg.Mandatory == false)
				{
					// Build
					String argstr = "[" + sValidSplitChar[0] + arg.Argument;
					if (arg.Switch == false)
					{
						if (arg.ValidValues.Length > 0)
						{
							// Valid values
							String sValidVal = "";
							foreach (String val in arg.ValidValues)
							{
								sValidVal += "|" + val;
							}
							argstr += " " + sValidVal.Substring(1);
						}
						else
						{
							// Hint
							argstr += " " + arg.HelpHint;
						}
					}
					argstr += "]";

					// Add
					usage.Add(argstr);

					// Padding
					Int32 Padding = arg.Argument.Length + 1 + sValidSplitChar[0].Length;
					// The hint may be null here, so it is only counted when set.
					if (arg.HelpHint != null) { Padding += arg.HelpHint.Length; }
					if (Padding > iHintPadding)
					{
						// Set
						iHintPadding = Padding;
					}

					// Optional
					Optional.Add(arg);
				}
			}

			// Display
			String DisUse = "";
			String SubDisUse = "";
			foreach (String Argument in usage)
			{
				// Wraps the usage line at the buffer width. Continuation lines are indented by two
				// spaces.
				if ((SubDisUse.Length + Argument.Length + 1) <= ScreenSize)
				{
					// Fits on line
					if (SubDisUse.Trim() == "")
					{
						SubDisUse += Argument;
					}
					else
					{
						SubDisUse += " " + Argument;
					}
				}
				else
				{
					// Next line
					DisUse += SubDisUse + "\r\n";
					SubDisUse = "  " + Argument;
				}
			}
			if (SubDisUse.Trim() != "") { DisUse += SubDisUse; }
			Console.WriteLine("Usage:");
			Console.WriteLine(DisUse);
			// Three extra columns of gap between the argument column and its message.
			iHintPadding += 3;

			// Pad
			String Pad = "";
			for (Int32 i = 0; i < iHintPadding; i++)
			{
				Pad += " ";
			}

			// Help
			String sMessage = "";
			for (Int32 i = 0; i < 2; i++)
			{
				List<ArgumentEntry> display = new List<ArgumentEntry>();
				String sType = "";
				switch (i)
				{
					case 0:
						{
							// Mandatory
							sType = "Mandatory";
							display = Mandatory;
							break;
						}
					case 1:
						{
							// Optional
							sType = "Optional";
							display = Optional;
							break;
						}
				}

				// Display
				if (display.Count > 0)
				{
					Console.WriteLine();
					Console.WriteLine(sType + " arguments:");
					foreach (ArgumentEntry arg in display)
					{
						// Default display
						String sHelp = String.Format("  {0}{1} {2}", sValidSplitChar[0], arg.Argument, arg.HelpHint);
						// Pads the argument column to the common width before the message words
						// are appended.
						sHelp = sHelp.PadRight(iHintPadding);

						// Valid values
						String sMsg = arg.HelpMessage;
						if (arg.ValidValues.Length > 0)
						{
							sMsg += " (valid values:";
							String valmsg = "";
							foreach (String val in arg.ValidValues)
							{
								valmsg += ", " + val;
							}
							// valmsg starts with ", ", so dropping one character leaves " a, b",
							// which gives "(valid values: a, b)".
							sMsg += valmsg.Substring(1) + ")";
						}

						// Words
						String[] lWords = { };
						// A null help message with no valid values prints only the argument
						// column.
						if (sMsg != null)
						{
							lWords = sMsg.Split(new Char[] { ' ' });
						}

						// Parse
						sMessage = "";
						Boolean sDone = false;
						foreach (String Word in lWords)
						{
							// Word-wraps the message at the buffer width.
							if ((sHelp.Length + Word.Length + 1) <= ScreenSize)
							{
								if (sDone == false)
								{
									sHelp += Word;
									sDone = true;
								}
								else
								{
									sHelp += " " + Word;
								}
							}
							else
							{
								sMessage += sHelp + "\r\n";
								// Continuation lines are indented by Pad so they line up under the
								// message column.
								sHelp = Pad + Word;
							}
						}
						if (sHelp.Trim() != "") { sMessage += sHelp; }
						Console.WriteLine(sMessage);
					}
				}
			}
		}

		// Public method to parse arguments
		public ArgumentParseResult ParseArguments(String[] Args)
		{
			// Default split char?
			if (sValidSplitChar.Length == 0)
			{
				// Same fallback as in Help, so an empty prefix list never reaches the regex.
				sValidSplitChar = new String[] { "" };
			}

			// Create return argument
			ArgumentParseResult Result = new ArgumentParseResult();
			Result.Arguments = new Dictionary<String, String>(StringComparer.InvariantCultureIgnoreCase);
			Result.Status = ArgumentError.OK;

			// Regular expression
			String Regex = "";
			if (sValidSplitChar.Length > 0)
			{
				// Argument split characters, the longest first, so that "--" is tried before "-"
				foreach (String SplitChar in sValidSplitChar.OrderByDescending(c => c.Length))
				{
					// Produces for example "|^--|^/|^-". The leading "|" is removed before the
					// Regex is built.
					Regex += "|^" + SplitChar;
				}

				// Value seperator
				if (sValueSeperator.Length > 0)
				{
					foreach (String ValueSeperator in sValueSeperator)
					{
						// Add
						if (ValueSeperator.Trim() != "") { Regex += "|" + ValueSeperator; }
					}

					// Correct input?
					if (Regex.Trim() != "")
					{
						// Parse arguments
						Regex = Regex.Substring(1);
						// IgnoreCase makes prefix and separator matching case-insensitive.
						Regex rx = new Regex(Regex, RegexOptions.IgnoreCase | RegexOptions.Compiled);

						// Find all matches in ever input args
						String CurrentArg = null;
						// CurrentArg holds a name that is still waiting for its value from the
						// next token.
						foreach (String arg in Args)
						{
							// Split using the regular expressions
							String[] Split = rx.Split(arg);

							// Number of parts
							switch (Split.Length)
							{
								// No prefix or separator, so the token is a value. It is bound to
								// the pending name, or counts as an error in strict mode.
								case 1:
									{
										// Single value
										if (CurrentArg != null)
										{
											// Add
											ArgumentError Status = AddArgumentValue(CurrentArg, Split[0]);

											// Valid?
											if (Status != ArgumentError.OK)
											{
												// Status
												Result.Status = Status;
											}
										}
										else if (this.bStrict)
										{
											// Invalid value, stop parsing
											Result.Status = ArgumentError.InvalidArguments;
										}

										// Reset
										CurrentArg = null;
										break;
									}

								// "/name" splits into "" and "name". The new name becomes pending.
								case 2:
									{
										// ArgumentName & ArgumentValue
										if (CurrentArg != null)
										{
											// The previous name got no value, so it is stored as a
											// switch with a null value.
											ArgumentError Status = AddArgumentValue(CurrentArg, null);

											// Valid?
											if (Status != ArgumentError.OK)
											{
												// Status
												Result.Status = Status;
											}
										}

										// Help output?
										if (IsHelpArgument(Split[1]))
										{
											// Set
											bDisplayHelp = true;
										}
										else
										{
											// Current
											CurrentArg = Split[1];
										}
										break;
									}

								// "/name value" in a single token splits into "", "name" and
								// "value", and is stored at once.
								case 3:
									{
										// Same args
										if (CurrentArg != null)
										{
											// Add
											ArgumentError Status = AddArgumentValue(CurrentArg, Split[0]);

											// Valid?
											if (Status != ArgumentError.OK)
											{
												// Status
												Result.Status = Status;
											}

											// Done
											CurrentArg = null;
										}

										// Help output?
										if (IsHelpArgument(Split[1]))
										{
											// Set
											bDisplayHelp = true;
										}
										else 
										{
											// Current
											ArgumentError Status = AddArgumentValue(Split[1], Split[2]);

											// Valid?
											if (Status != ArgumentError.OK)
											{
												// Status
												Result.Status = Status;
											}

											// Done
											CurrentArg = null;
										}
										break;
									}
							}
						}

						// Left over?
						if (CurrentArg != null)
						{
							// Add
							ArgumentError Status = AddArgumentValue(CurrentArg, null);

							// Valid?
							if (Status != ArgumentError.OK)
							{
								// Status
								Result.Status = Status;
							}
						}

						// Check existence of mandatory arguments
						Result.Arguments = dArgumentValues;
						// Checked against everything collected so far, including earlier calls,
						// because the dictionary is shared.
						if (CheckIfMandatoryArgumentsAreSet(dArgumentValues) == false && Result.Status == ArgumentError.OK)
						{
							// Status
							Result.Status = ArgumentError.NotEnoughArguments;
						}
					}
					else
					{
						// Invalid value seperator
						Result.Status = ArgumentError.InvalidConfiguration;
					}
				}
				else
				{
					// Invalid value seperator
					Result.Status = ArgumentError.InvalidConfiguration;
					
				}
			}
			else
			{
				// Invalid split
				Result.Status = ArgumentError.InvalidConfiguration;
			}
			
			// Return the result
			return Result;
		}
	}
}
