/*
 * Holds the current player's profile values in one shared object. Most setters and adders raise a
 * matching change callback after storing. The object also queues outgoing packet cursors and one
 * pending byte buffer. Flush hands the cursors to NetworkSession in order and then sends the
 * buffer. A cursor enqueued while Flush is running waits in a deferred list for the next Flush.
 * Discard drops everything that is queued.
 */
using System;
using System.Collections.Generic;
using App;
using Effects;
using Localization;
using SLua;

namespace ConfigTables
{
    /// <summary>
    /// 保存当前用户信息
    /// </summary>
    [CustomLuaClass]
    public sealed class PlayerProfile
    {
        /// <summary>
        /// The constructor is private, so this is the only instance and every caller reads and
        /// writes the same values through it.
        /// </summary>
        public static readonly PlayerProfile ChannelRouter = new PlayerProfile();

        /// <summary>
        /// Each callback is raised only by its own setter and adder, after the new value is stored;
        /// OnSlotChanged receives the slot index. SetLocked, SetGroup, SetPlayerChNo, SetOpenId,
        /// SetLevel and SetMode raise none.
        /// </summary>
        public Action OnPrimaryChanged;
        public Action OnSecondaryChanged;
        public Action OnTertiaryChanged;
        public Action OnQuaternaryChanged;
        public Action OnMainChanged;
        public Action OnStageChanged;
        public Action<Int32> OnSlotChanged;

        private PlayerProfile()
        {
            // Starts unlocked; the other fields keep their initializers, such as -1 for group,
            // channel number and mode and 1 for stage.
            SetLocked(false);
        }

        protected bool isPaid;
        protected Int32 gmLv = -1;
        protected Int32 vipLv = -1;
        protected String name = String.Empty;
        protected Int32 head = 1;
        protected Int32 level;
        protected Int64 mainValue;
        protected Int64 gold;
        protected Int64 crystal;
        protected Int64 shard;
        protected Int64 money;
        protected Int32 mode = -1;
        protected PooledByteBuffer buffer;

        /// <summary>
        /// Four slots indexed 0 to 3 by GetSlot and SetSlot; an index of 4 or more reads as 0 and
        /// is ignored on write, with no callback.
        /// </summary>
        protected Int32[] equipedId = new int[4];

        /// <summary>
        /// True only while Flush walks sendList; Enqueue checks it so a cursor added from inside
        /// HandleCursor goes to deferredList instead of growing the list being walked.
        /// </summary>
        private bool isSending;
        private readonly List<PacketCursor> sendList = new List<PacketCursor>();
        private readonly List<PacketCursor> deferredList = new List<PacketCursor>();

        public void Reset()
        {
        }

        public Boolean IsLocked()
        {
            return isPaid;
        }

        public void SetLocked(Boolean value)
        {
            isPaid = value;
        }

        public Int32 GetGroup()
        {
            return gmLv;
        }

        public void SetGroup(Int32 value)
        {
            gmLv = value;
        }

        public Int32 GetPlayerChNo()
        {
            return vipLv;
        }

        public void SetPlayerChNo(Int32 value)
        {
            vipLv = value;
        }

        public String GetOpenId()
        {
            return name;
        }

        public void SetOpenId(String value)
        {
            name = value;
        }

        public Int32 GetStage()
        {
            return head;
        }

        public void SetStage(Int32 value)
        {
            head = value;
            if (OnStageChanged != null)
                OnStageChanged();
        }

        public Int32 GetLevel()
        {
            return level;
        }

        public void SetLevel(Int32 value)
        {
            level = value;
        }

        public Int64 GetMainValue()
        {
            return mainValue;
        }

        public void SetMainValue(Int64 value)
        {
            mainValue = value;
            if (OnMainChanged != null)
                OnMainChanged();
        }

        public Int32 GetSlot(Byte slot)
        {
            if (slot < 0 || slot >= 4)
                return 0;

            return equipedId[slot];
        }

        public void SetSlot(Byte slot, Int32 value)
        {
            if (slot < 0 || slot >= 4)
                return;

            equipedId[slot] = value;

            if (OnSlotChanged != null)
                OnSlotChanged(slot);
        }

        public Int64 GetPrimaryValue()
        {
            return gold;
        }

        public void SetPrimaryValue(Int64 value)
        {
            gold = value;
            if (OnPrimaryChanged != null)
                OnPrimaryChanged();
        }

        /// <summary>
        /// The amount is added to the current value, so a negative amount lowers it; a message is
        /// logged before OnPrimaryChanged is raised.
        /// </summary>
        public void AddPrimaryValue(Int64 amount)
        {
            gold += amount;
            GameLog.Info(StringTable.GetText19());

            if (OnPrimaryChanged != null)
                OnPrimaryChanged();
        }

        public Int64 GetSecondaryValue()
        {
            return crystal;
        }

        public void SetSecondaryValue(Int64 value)
        {
            crystal = value;
            if (OnSecondaryChanged != null)
                OnSecondaryChanged();
        }

        public void AddSecondaryValue(Int64 amount)
        {
            crystal += amount;
            if (OnSecondaryChanged != null)
                OnSecondaryChanged();
        }

        public Int64 GetTertiaryValue()
        {
            return shard;
        }

        public void SetTertiaryValue(Int64 value)
        {
            shard = value;
            if (OnTertiaryChanged != null)
                OnTertiaryChanged();
        }

        public void AddTertiaryValue(Int64 amount)
        {
            shard += amount;
            if (OnTertiaryChanged != null)
                OnTertiaryChanged();
        }

        public Int64 GetQuaternaryValue()
        {
            return money;
        }

        public void SetQuaternaryValue(Int64 value)
        {
            money = value;
            if (OnQuaternaryChanged != null)
                OnQuaternaryChanged();
        }

        public void AddQuaternaryValue(Int64 amount)
        {
            money += amount;
            if (OnQuaternaryChanged != null)
                OnQuaternaryChanged();
        }

        public Int32 GetMode()
        {
            return mode;
        }

        public void SetMode(Int32 value)
        {
            mode = value;
        }

        /// <summary>
        /// Null releases the held buffer and clears the reference. Otherwise the held buffer is
        /// acquired with Acquire(16) on first use or cleared for reuse, then Append is called with
        /// source, and source is moved back to position 0 with Seek(0).
        /// </summary>
        internal void SetBuffer(PooledByteBuffer source)
        {
            GameLog.Info(StringTable.GetText20());

            if (source == null)
            {
                if (buffer != null)
                {
                    PooledByteBuffer.Release(buffer);
                    buffer = null;
                }

                return;
            }

            if (buffer == null)
                buffer = PooledByteBuffer.Acquire(16);
            else
                buffer.Clear();

            buffer.Append(source);

            source.Seek(0);
        }

        /// <summary>
        /// Outside a Flush, any deferred cursors move onto sendList before the new one, so they
        /// keep their place ahead of it.
        /// </summary>
        internal void Enqueue(PacketCursor cursor)
        {
            if (isSending)
                deferredList.Add(cursor);
            else
            {
                if (deferredList.Count > 0)
                {
                    sendList.AddRange(deferredList);

                    deferredList.Clear();
                }

                sendList.Add(cursor);
            }
        }

        /// <summary>
        /// Deferred cursors are inserted at the front of sendList, then each queued cursor goes to
        /// HandleCursor in order. Cursors enqueued during that loop wait in deferredList for the
        /// next Flush. After the loop the pending buffer, if any, is sent and the reference is
        /// dropped.
        /// </summary>
        public void Flush()
        {
            if (deferredList.Count > 0)
            {
                sendList.InsertRange(0, deferredList);
                deferredList.Clear();
            }

            isSending = true;

            for (Int32 i = 0; i < sendList.Count; i++)
                NetworkSession.Instance.HandleCursor(sendList[i]);

            sendList.Clear();
            isSending = false;

            if (buffer != null)
            {
                GameLog.Info(StringTable.GetText21());
                NetworkSession.Instance.SendMessage(buffer);
                buffer = null;
            }
        }

        /// <summary>
        /// Clears both queues and the pending buffer reference without sending, and resets
        /// isSending so the next Enqueue goes straight to sendList.
        /// </summary>
        public void Discard()
        {
            sendList.Clear();
            deferredList.Clear();
            isSending = false;
            buffer = null;
        }
    }
}
