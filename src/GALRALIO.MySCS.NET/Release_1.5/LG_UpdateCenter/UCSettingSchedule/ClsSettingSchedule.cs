/*
 * Keeps an automatic update schedule (on/off flag, interval in days, hour) as strings under a
 * registry key and mirrors it into a Windows scheduled task by running schtasks. SetSchedule
 * writes the values, then UpdateSchedule rereads them to build the task.
 */
using System;
using Microsoft.Win32;
using System.Diagnostics;

namespace LibGlobal
{
	/// <summary>
	///  Automatic update schedule, kept in the registry and registered with the Windows Task Scheduler.
	/// </summary>
	public class ClsSettingSchedule
	{
		static Random _rnd = new Random();

		public static string RESET_SCHEDULE
		{
			get { return Read("ResetSchedule", ""); }
			set { Key().SetValue("ResetSchedule", value); }
		}

		public static int RandomInt(int iMin, int iMax)
		{
			// The upper bound iMax is exclusive.
			return _rnd.Next(iMin, iMax);
		}

		static RegistryKey Key()
		{
			// CreateSubKey creates the key if absent, so reads before any write return their
			// defaults.
			return Registry.Users.CreateSubKey(@".DEFAULT\Software\GALRALIO\SELSALIO Update Center\Parameters");
		}

		static string Read(string sName, string sDefault)
		{
			return Key().GetValue(sName, sDefault).ToString();
		}

		public string[] GetSchedule()
		{
			return new string[] { Read("ScheduleUpdate", "True"), Read("ScheduleDay", "7"), Read("ScheduleHour", "12") };
		}

		public void SetSchedule(bool bUpdate, int iDay, int iHour)
		{
			RegistryKey rk = Key();
			rk.SetValue("ScheduleUpdate", bUpdate.ToString());
			rk.SetValue("ScheduleDay", iDay.ToString());
			rk.SetValue("ScheduleHour", iHour.ToString());
			UpdateSchedule();
		}

		public void UpdateSchedule()
		{
			string[] ssSc = GetSchedule();
			// Stored values True, 7, 9 give "/SC DAILY /MO 7 /ST 09:00": every seven days at
			// 09:00. False deletes the task instead.
			string sArgs = !bool.Parse(ssSc[0]) ? "/Delete /F /TN \"SELSALIO Update Center\"" : string.Format("/Create /F /TN \"SELSALIO Update Center\" /TR \"{0}UpdateCenter.exe\" /SC DAILY /MO {1} /ST {2:00}:00", AppDomain.CurrentDomain.BaseDirectory, ssSc[1], int.Parse(ssSc[2]));
			Process.Start("schtasks", sArgs).WaitForExit();
		}
	}
}
