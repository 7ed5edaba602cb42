/*
 * Watches the client's network health and exposes it to Lua through the SLua class attribute. It
 * records internet reachability and reports each change to a Lua script handle. While enabled, it
 * sends a heartbeat every 5 seconds and tracks each by sequence number until RemovePing clears it.
 * A heartbeat left pending for over 3 seconds triggers a timeout call into the same script. It
 * also holds the client state, a retry counter checked against 10 and a throttle flag that
 * ToggleThrottle flips.
 */
namespace App
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    [SLua.CustomLuaClass]
    public static class NetworkMonitor
    {
        private static ClientState state;
        private static bool isThrottled = false;
        private static int retryCount = 0;
        public static Action<float> OnTick;
        private static LuaTableHandle script;
        private static uint pingSequence = 0;
        /// <summary>
        /// Set when the class is first used, so the first heartbeat goes out once more than 5
        /// seconds have passed since then.
        /// </summary>
        private static float lastPingTime = Time.realtimeSinceStartup;
        /// <summary>
        /// Maps heartbeat sequence numbers to the real time each was sent.
        /// </summary>
        private static Dictionary<uint, float> pendingPings = new Dictionary<uint, float>();
        private static bool isEnabled = false;
        public static UnityEngine.NetworkReachability LastReachability;

        internal static void Initialize()
        {
            Application.targetFrameRate = 30;
            isThrottled = false;
            retryCount = 0;
            if (script == null)
            {
                script = LuaTableHandle.LoadExistingHandle(Localization.StringTable.hxo());
            }
            SetState(ClientState.BATTLE_NET);
            if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
            {
                // -1 is Unity's never-sleep value, which keeps the screen on; the app also keeps
                // running in the background.
                Screen.sleepTimeout = -1;
                Application.runInBackground = true;
                Environment.SetEnvironmentVariable(Localization.StringTable.hxp(), Localization.StringTable.hxq());
            }
            // Baseline for CheckReachability, so only later changes are reported.
            LastReachability = Application.internetReachability;
        }

        internal static void EnsureScript()
        {
            if (script == null)
            {
                script = LuaTableHandle.LoadExistingHandle(Localization.StringTable.hxo());
            }
        }

        internal static void CheckReachability()
        {
            UnityEngine.NetworkReachability internetReachability = Application.internetReachability;
            if (internetReachability != LastReachability)
            {
                // Logs the new and old reachability as integers before the stored value is
                // overwritten.
                Debug.LogFormat(Localization.StringTable.hxr(), new object[] { (int) internetReachability, (int) LastReachability });
                LastReachability = internetReachability;
                if (script != null)
                {
                    script.CallFunction(Localization.StringTable.hxs(), new object[0]);
                }
            }
            if (GetEnabled())
            {
                UpdatePing();
            }
        }

        public static void UpdatePing()
        {
            // Sends at most one heartbeat per 5 seconds of real time; the buffer goes back to its
            // pool right after sending.
            if ((Time.realtimeSinceStartup - lastPingTime) > 5f)
            {
                lastPingTime = Time.realtimeSinceStartup;
                pingSequence++;
                pendingPings.Add(pingSequence, lastPingTime);
                PooledByteBuffer buffer = PooledByteBuffer.Acquire(6);
                buffer.Write(20050);
                buffer.Write(pingSequence);
                NetworkSession.Instance.SendMessage(buffer);
                PooledByteBuffer.Release(buffer);
                buffer = null;
            }
            bool flag = false;
            // Timeout check. Example: a heartbeat sent at 10.0 s and still pending at 13.1 s trips
            // it, and one stale entry is enough.
            foreach (KeyValuePair<uint, float> pair in pendingPings)
            {
                if ((Time.realtimeSinceStartup - pair.Value) > 3f)
                {
                    flag = true;
                    break;
                }
            }
            if (flag)
            {
                // Every pending entry is dropped, so one timeout is reported once rather than on
                // every later frame.
                pendingPings.Clear();
                Debug.Log(Localization.StringTable.hxt());
                if (script != null)
                {
                    script.CallFunction(Localization.StringTable.hxu(), new object[0]);
                }
            }
        }

        public static bool GetEnabled()
        {
            return isEnabled;
        }

        public static void SetEnabled(bool enabled)
        {
            isEnabled = enabled;
            // Clearing on each toggle stops heartbeats from an earlier enabled period from timing
            // out later.
            pendingPings.Clear();
        }

        public static void RemovePing(uint sequence)
        {
            float num = 0f;
            // Unknown or already removed sequence numbers are ignored.
            if (pendingPings.TryGetValue(sequence, out num))
            {
                pendingPings.Remove(sequence);
            }
        }

        internal static void ResetNetwork()
        {
            Debug.Log(Localization.StringTable.hxv());
            if (script != null)
            {
                script.CallFunction(Localization.StringTable.hxw(), new object[0]);
            }
        }

        public static ClientState GetState()
        {
            return state;
        }

        public static void SetState(ClientState value)
        {
            state = value;
        }

        public static bool GetIsThrottled()
        {
            return isThrottled;
        }

        public static bool HasRetriesLeft()
        {
            // Example: counts 0 to 9 leave retries; 10 or more do not.
            return (retryCount < 10);
        }

        public static int GetRetryCount()
        {
            return retryCount;
        }

        public static void SetRetryCount(int count)
        {
            retryCount = count;
        }

        public static void ToggleThrottle()
        {
            // Acts only when the state's numeric value is above 1 and the session reports a
            // connection; otherwise the flag stays as it is.
            if (((int)GetState() > 1) && NetworkSession.Instance.IsConnected2())
            {
                // Each accepted call flips the flag and passes the new value to the Lua function.
                if (!isThrottled)
                {
                    if (script != null)
                    {
                        script.CallFunction(Localization.StringTable.hxx(), new object[] { true });
                    }
                    isThrottled = true;
                }
                else
                {
                    if (script != null)
                    {
                        script.CallFunction(Localization.StringTable.hxx(), new object[] { false });
                    }
                    isThrottled = false;
                }
            }
        }

        public static void OnFocusChanged()
        {
        }

        public static bool IsOnline()
        {
            // Any reachability other than NotReachable, whether carrier data or local network,
            // counts as online.
            return (Application.internetReachability != NetworkReachability.NotReachable);
        }
    }
}
