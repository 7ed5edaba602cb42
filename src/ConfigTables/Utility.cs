/*
 * Static helpers exposed to Lua. They extract bits and 16-bit words from an int, toggle the
 * blur-behind effect, and find, call into and release Lua table handles by prefab name. They also
 * read the current local date and time; DateParts carries the fields GetDateNow fills, including
 * the day count of the current month.
 */
using System;
using UnityEngine;

namespace ConfigTables
{
    [SLua.CustomLuaClass]
    public class DateParts
    {
        public int Year, Month, Day, Hour, MaxDay;
    }

    // /////////////////////////////////////////////////////
    // 功能：工具类
    // /////////////////////////////////////////////////////
    [SLua.CustomLuaClass]
    public class MiscUtil
    {
        public static Action Callback;

        /// <summary>
        /// Days per month from January, for a non-leap year; GetDateNow indexes it with Month - 1.
        /// </summary>
        static int[] daysInMonth = new int[] { 31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 };
        /// <summary>
        /// Bit b counts from zero at the lowest bit; for example, a = 5 (binary 101) with b = 2
        /// gives true, and with b = 1 gives false.
        /// </summary>
        static public bool IsBitSet(int a, int b)
        {
            if ((a & (1 << b)) == 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// For a = 0x12345678 this gives 0x1234, and GetLowWord gives 0x5678. The mask after the
        /// shift keeps the result in 0 to 0xffff even when a is negative.
        /// </summary>
        static public int GetHighWord(int a)
        {
            return ((a >> 16) & 0xffff);
        }

        static public int GetLowWord(int a)
        {
            return (a & 0xffff);
        }

        // 开启或关闭模糊全屏滤镜
        static public void SetBlurEnabled(bool a)
        {
            // Does nothing when no BlurBehind instance exists.
            if (BlurBehind.Instance != null)
            {
                BlurBehind.Instance.enabled = a;
            }
        }

        #region 虚拟界面
        
        static public App.LuaTableHandle FindNode(string prefab)
        {
            App.LuaTableHandle uiForm = null;

            // Passes on the handle as loaded, null included, so callers must check for null.
            uiForm = App.LuaTableHandle.LoadExistingHandle(prefab);

            if (uiForm == null)
            {
                return null;
            }
            else
            {
                return uiForm;
            }
        }

        static public void InvokeNode(App.LuaTableHandle a, string b, params System.Object[] args)
        {
            if (a == null)
            {
                return;
            }
            // A null handle is ignored, so a FindNode result can be passed straight in.
            a.CallFunction(b, args);
        }

        static public void ReleaseNode(App.LuaTableHandle a)
        {
            if (a == null)
            {
                return;
            }

            App.LuaTableHandle.ReleaseHandle(a);
        }

        #endregion

        static public uint InvalidHandle { get { return uint.MaxValue; } }

        static public DateParts GetDateNow()
        {
            DateTime dt = DateTime.Now;

            // MaxDay is 29 for February in a leap year and the table value otherwise; for example,
            // April gives 30.
            return new DateParts()
            {
                Year = dt.Year,
                Month = dt.Month,
                Day = dt.Day,
                Hour = dt.Hour,
                MaxDay = (dt.Month == 2 && DateTime.IsLeapYear(dt.Year)) ? 29 : daysInMonth[dt.Month - 1],
            };
        }

        static public Vector3 GetPosition(int a)
        {
            Vector3 retVec = Vector3.zero;
            return retVec;
        }

        static public void NoOp(int a)
        {

        }

        static public long GetSecondsOfDay
        {
            get
            {
                DateTime now = System.DateTime.Now;
                // Seconds since local midnight, 0 to 86399; for example, 01:02:03 gives 3723.
                return now.Hour * 3600 + now.Minute * 60 + now.Second;
            }
        }

        static public long GetEpochSeconds
        {
            get
            {
                // Shifts local now back 1969 years and forward 16 hours, then counts whole seconds
                // from DateTime.MinValue to that shifted time.
                DateTime useTime = DateTime.Now.AddYears(-1969).AddHours(16.0f);

                long ret = (long)new TimeSpan(useTime.Ticks).TotalSeconds;

                return ret;
            }
        }
    }
}
