/*
 * Configures an update schedule through ClsSettingSchedule, picked by the first command-line
 * argument. "start" sets RESET_SCHEDULE to "1" and writes true, 7 and a random value from
 * RandomInt(8, 21). "update" either sets ScheduleUpdate in the default user's registry parameters
 * and calls UpdateSchedule, or replaces a stored true/7/12 schedule's third value with a random
 * one. Exceptions are printed and swallowed.
 */
using System;
using System.Linq;
using LibGlobal;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Diagnostics;

namespace UCSettingSchedule
{
	static class Program
	{
		/// <summary>
		///  애플리케이션의 주 진입점입니다.
		/// </summary>
		[STAThread]
		static void Main()
		{
			try
			{
				string sMode = "";
				string[] sCommandArgs = System.Environment.GetCommandLineArgs();
				// Index 0 is the program itself, so no arguments means nothing is done.
				if ((sCommandArgs.Count() > 1))
				{
					if (!string.IsNullOrWhiteSpace(sCommandArgs[1]))
						sMode = sCommandArgs[1];

					ClsSettingSchedule _cs = new ClsSettingSchedule();
					// Both mode tests ignore case, and any other mode does nothing.
					if (sMode.ToLowerInvariant() == "start")
					{
						ClsSettingSchedule.RESET_SCHEDULE = "1";
						_cs.SetSchedule(true, 7, ClsSettingSchedule.RandomInt(8, 21));
					}
					else if (sMode.ToLowerInvariant() == "update")
					{
						if (ClsSettingSchedule.RESET_SCHEDULE == "1")
						{
							try
							{
								string sPath = @".DEFAULT\Software\GALRALIO\SELSALIO Update Center\Parameters";
								// OpenSubKey returns null for a missing key, so the flag is
								// written only when the key already exists.
								RegistryKey rk = Registry.Users.OpenSubKey(sPath, true);
								if (rk != null)
									rk.SetValue("ScheduleUpdate", "true");
							}
							catch (Exception ex)
							{
								Debug.Print("Exception : {0}", Environment.TickCount, ex);
							}
							_cs.UpdateSchedule();
						}
						else
						{
							ClsSettingSchedule.RESET_SCHEDULE = "1";
							string[] ssTestSc = _cs.GetSchedule();
							// GetSchedule's result needs at least three entries here, and any
							// schedule other than exactly TRUE, 7, 12 goes on to UpdateSchedule.
							if (ssTestSc[0].ToUpperInvariant() == "TRUE" && ssTestSc[1] == "7" && ssTestSc[2] == "12")
							{
								_cs.SetSchedule(bool.Parse(ssTestSc[0]), int.Parse(ssTestSc[1]), ClsSettingSchedule.RandomInt(8, 21));
							}
							else
							{
								try
								{
									string sPath = @".DEFAULT\Software\GALRALIO\SELSALIO Update Center\Parameters";
									RegistryKey rk = Registry.Users.OpenSubKey(sPath, true);
									if (rk != null)
										rk.SetValue("ScheduleUpdate", "true");
								}
								catch (Exception ex)
								{
									Debug.Print("Exception : {0}", Environment.TickCount, ex);
								}
								_cs.UpdateSchedule();
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				Debug.Print("Exception : {0}", Environment.TickCount, ex);
			}
		}
	}
}
