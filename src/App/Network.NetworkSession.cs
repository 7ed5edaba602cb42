/*
 * Runs four socket channels (game TCP, game UDP, account TCP, account UDP) through one
 * SessionManager from a single shared instance, and relays their state changes and messages to Lua
 * handler tables. The ConnectChannel methods close a channel and store its endpoint. Each frame,
 * Update calls UpdateConnections, which opens idle channels from the stored endpoints and reports
 * connects, failures and losses. It then drains received packets and strips their headers. Payload
 * types 128 to 154 are reassembled across packets in pendingFragment, and finished bodies go to
 * Lua. SendMessage serializes a message into packets and picks the channel from the message id.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using SLua;
using System.Net;

namespace App
{
    [CustomLuaClass()]
    public sealed class NetworkSession
    {
        /// <summary>
        /// Owns the sockets; this class keeps its own flags and compares them with the manager's
        /// state every frame to detect changes.
        /// </summary>
        private readonly SessionManager sessionManager;
        /// <summary>
        /// Reused list that DrainReceived fills each frame. The second loop of ProcessReceived
        /// pools and clears it.
        /// </summary>
        private readonly List<Effects.PacketData> receivedPackets;
        private readonly PacketSerializer serializer;
        // 是否等待TCP重连成功
        private bool tcpConnecting;
        // 是否等待UDP重连成功
        private bool udpConnecting;
        // 是否等待AccountTCP重连成功
        private bool accountTcpConnecting;
        // 是否等待AccountUDP重连成功
        private bool accountUdpConnecting;
        // 是否等待TCP连接成功
        private bool tcpConnected;
        // 是否等待UDP连接成功
        private bool udpConnected;
        // 是否等待AccountTCP连接成功
        private bool accountTcpConnected;
        // 是否等待AccountUDP连接成功
        private bool accountUdpConnected;
        // TCP地址
        private IPEndPoint tcpEndPoint;
        // UDP地址
        private IPEndPoint udpEndPoint;
        // AccountTCP地址
        private IPEndPoint accountTcpEndPoint;
        // AccountUDP地址
        private IPEndPoint accountUdpEndPoint;
        // 事件处理
        private LuaTableHandle eventHandler;
        /// <summary>
        /// Lua table told the id of every outgoing message before its bytes are sent.
        /// </summary>
        private LuaTableHandle sendHandler;

        /// <summary>
        /// Bytes of a fragmented message gathered so far, kept across packets and frames; null
        /// means no reassembly is in progress.
        /// </summary>
        private Game.Core.PooledByteBuffer pendingFragment;
        /// <summary>
        /// Scratch list that SerializeMessage fills and ClearOutgoing empties after every send.
        /// </summary>
        private List<Game.Core.PooledByteBuffer> outgoingBuffers;
        // Default Constructor
        private NetworkSession()
        {
            // The constructor is private, so Instance is the only session. All flags start false
            // and all endpoints null, so nothing connects until a ConnectChannel method stores an
            // address.
            sessionManager = new SessionManager();
            receivedPackets = new List<Effects.PacketData>();
            serializer = new PacketSerializer();
            // 重连状态
            tcpConnecting = false;
            udpConnecting = false;
            accountTcpConnecting = false;
            accountUdpConnecting = false;
            // 连接状态
            tcpConnected = false;
            udpConnected = false;
            accountTcpConnected = false;
            accountUdpConnected = false;
            // 地址
            tcpEndPoint = null;
            udpEndPoint = null;
            accountTcpEndPoint = null;
            accountUdpEndPoint = null;

            pendingFragment = null;
            outgoingBuffers = new List<Game.Core.PooledByteBuffer>();
        }
        // Property: Instance
        public static readonly NetworkSession Instance = new NetworkSession();
        // Function: Start Work
        internal void Start()
        {
            // The session manager is initialized before the Lua handles are loaded.
            // DispatchMessage and the On* notifiers skip their calls while eventHandler is null.
            UnityEngine.Debug.Log(Localization.StringTable.ibt());
            sessionManager.Initialize();

            eventHandler = LuaTableHandle.LoadExistingHandle(Localization.StringTable.ibu());
            sendHandler = LuaTableHandle.LoadExistingHandle(Localization.StringTable.ibv());
        }
        // Function: End Work
        internal void Stop()
        {
            UnityEngine.Debug.Log(Localization.StringTable.ibw());
            // Sockets are shut down first, then the event handle is released and nulled, so later
            // notifications through the null-checked methods do nothing.
            sessionManager.Shutdown();
            if (eventHandler != null)
            {
                LuaTableHandle.ReleaseHandle(eventHandler);
                eventHandler = null;
            }
        }
        // Function: Per Frame Run
        internal void Update()
        {
            // Connection state is advanced before packets are drained, so Lua hears of a connect
            // or disconnect before the messages of the same frame.
            UpdateConnections();

            sessionManager.DrainReceived(receivedPackets);
            ProcessReceived();
        }
        private void UpdateConnections()
        {
            #region TCP
            // First pass: a channel flagged as connecting is settled once the manager stops
            // reporting it as connecting. Connected means success and anything else means failure.
            // The flag is cleared first, so each attempt is reported once.
            if (tcpConnecting && !sessionManager.IsConnecting(ChannelId.CT_TCP))
            {
                tcpConnecting = false;
                // 连接上
                if (sessionManager.IsConnected(ChannelId.CT_TCP))
                {
                    tcpConnected = true;
                    OnTcpConnected();
                }
                // 没有连接上
                else
                {
                    OnTcpConnectFailed();
                }
            }
            if (udpConnecting && !sessionManager.IsConnecting(ChannelId.CT_UDP))
            {
                udpConnecting = false;
                // 连接上
                if (sessionManager.IsConnected(ChannelId.CT_UDP))
                {
                    udpConnected = true;
                    OnUdpConnected();
                }
                // 没有连接上
                else
                {
                    OnUdpConnectFailed();
                }
            }
            if (accountTcpConnecting && !sessionManager.IsConnecting(ChannelId.CT_AccountTCP))
            {
                accountTcpConnecting = false;
                // 连接上
                if (sessionManager.IsConnected(ChannelId.CT_AccountTCP))
                {
                    accountTcpConnected = true;
                    OnAccountTcpConnected();
                }
                // 没有连接上
                else
                {
                    OnAccountTcpConnectFailed();
                }
            }
            if (accountUdpConnecting && !sessionManager.IsConnecting(ChannelId.CT_AccountUDP))
            {
                accountUdpConnecting = false;
                // 连接上
                if (sessionManager.IsConnected(ChannelId.CT_AccountUDP))
                {
                    accountUdpConnected = true;
                    OnAccountUdpConnected();
                }
                // 没有连接上
                else
                {
                    OnAccountUdpConnectFailed();
                }
            }

            //-------------------------------------------------------

            if (tcpConnected && !sessionManager.IsConnected(ChannelId.CT_TCP))
            {
                // Second pass: a channel this class saw connected that the manager no longer
                // reports as connected raises one disconnect, because the flag is cleared here.
                tcpConnected = false;
                OnTcpDisconnected();
            }
            if (udpConnected && !sessionManager.IsConnected(ChannelId.CT_UDP))
            {
                udpConnected = false;
                OnUdpDisconnected();
            }
            if (accountTcpConnected && !sessionManager.IsConnected(ChannelId.CT_AccountTCP))
            {
                accountTcpConnected = false;
                OnAccountTcpDisconnected();
            }
            if (accountUdpConnected && !sessionManager.IsConnected(ChannelId.CT_AccountUDP))
            {
                accountUdpConnected = false;
                OnAccountUdpDisconnected();
            }

            //-------------------------------------------------------
            if (tcpEndPoint != null && !tcpConnecting && !tcpConnected && !sessionManager.IsConnected(ChannelId.CT_TCP) && !sessionManager.IsConnecting(ChannelId.CT_TCP) && !sessionManager.IsClosing(ChannelId.CT_TCP))
            {
                // Third pass: a stored endpoint is used only when the channel is fully idle,
                // meaning not flagged, not connected, not connecting and not closing. A connect
                // asked for right after a disconnect therefore waits for closing to finish.
                // Clearing the endpoint makes the connect happen once.
                sessionManager.Connect(ChannelId.CT_TCP, tcpEndPoint);
                tcpEndPoint = null;
                tcpConnecting = true;
            }
            if (udpEndPoint != null && !udpConnecting && !udpConnected && !sessionManager.IsConnected(ChannelId.CT_UDP) && !sessionManager.IsConnecting(ChannelId.CT_UDP) && !sessionManager.IsClosing(ChannelId.CT_UDP))
            {
                sessionManager.Connect(ChannelId.CT_UDP, udpEndPoint);
                udpEndPoint = null;
                udpConnecting = true;
            }
            if (accountTcpEndPoint != null && !accountTcpConnecting && !accountTcpConnected && !sessionManager.IsConnected(ChannelId.CT_AccountTCP) && !sessionManager.IsConnecting(ChannelId.CT_AccountTCP) && !sessionManager.IsClosing(ChannelId.CT_AccountTCP))
            {
                sessionManager.Connect(ChannelId.CT_AccountTCP, accountTcpEndPoint);
                accountTcpEndPoint = null;
                accountTcpConnecting = true;
            }
            if (accountUdpEndPoint != null && !accountUdpConnecting && !accountUdpConnected && !sessionManager.IsConnected(ChannelId.CT_AccountUDP) && !sessionManager.IsConnecting(ChannelId.CT_AccountUDP) && !sessionManager.IsClosing(ChannelId.CT_AccountUDP))
            {
                sessionManager.Connect(ChannelId.CT_AccountUDP, accountUdpEndPoint);
                accountUdpEndPoint = null;
                accountUdpConnecting = true;
            }
            #endregion
        }
        private void ProcessReceived()
        {
            for (int index = 0; index < receivedPackets.Count; index++)
            {
                // Combined header is the 4-byte packet header plus the 10-byte message header, 14
                // bytes. Shorter packets are skipped without dispatch but are still pooled by the
                // second loop.
                int headerLength = PacketHeader.HeaderSize + MessageHeader.HeaderSize;
                int dataLength = receivedPackets[index].GetData().GetLength();
                if (dataLength < headerLength)
                {
                    continue;
                }

                PacketEnvelope envelope;
                envelope = new PacketEnvelope();
                // BytesToStruct reads the envelope from the start of the buffer. Its Packet and
                // Message fields supply the total length, the payload type and the message id used
                // below.
                envelope = (PacketEnvelope)serializer.BytesToStruct((byte[])receivedPackets[index].GetData(), envelope.GetType());

                // Body length is TotalLength minus 14, so a TotalLength of 112 gives a 98-byte
                // body. A TotalLength under 14, or larger than the bytes actually received, drops
                // the packet.
                int bodyLength = envelope.Packet.TotalLength - headerLength;
                if (bodyLength < 0 || envelope.Packet.TotalLength > dataLength)
                {
                    continue;
                }

                // 取出UMessage::semsg里的数据
                Game.Core.PooledByteBuffer body = Game.Core.PooledByteBuffer.Rent(bodyLength);
                // Body bytes start right after the 14 header bytes.
                global::System.Array.Copy((byte[])receivedPackets[index].GetData(), headerLength, (byte[])body, 0, body.GetLength());

                // 如果是算法分片的包
                if (envelope.Message.Payload.Type >= 128 && envelope.Message.Payload.Type <= 154)
                {
                    // Payload types 128 to 154 mark a fragment chunk, whose body begins with a
                    // FragmentHeader. A body too short to hold that header is dropped.
                    if (body.GetLength() < FragmentHeader.HeaderSize)
                    {
                        Game.Core.PooledByteBuffer.Return(ref body);
                        continue;
                    }

                    FragmentHeader fragment;
                    fragment = new FragmentHeader();
                    fragment = (FragmentHeader)serializer.BytesToStruct((byte[])body, fragment.GetType());

                    // Length is this chunk's length; it must fit in the body after the 12-byte
                    // header.
                    if (fragment.Length > body.GetLength() - FragmentHeader.HeaderSize)
                    {
                        Game.Core.PooledByteBuffer.Return(ref body);
                        continue;
                    }

                    // Size of the reassembly so far plus this chunk.
                    int length = fragment.Length;
                    if (pendingFragment != null)
                    {
                        length += pendingFragment.GetLength();
                    }

                    // When the joined length passes the declared TotalLength, the partial message
                    // and this chunk are both dropped.
                    if (length > fragment.TotalLength)
                    {
                        Game.Core.PooledByteBuffer.Return(ref body);
                        if (pendingFragment != null)
                        {
                            Game.Core.PooledByteBuffer.Return(ref pendingFragment);
                        }
                        continue;
                    }

                    // New buffer holds the earlier bytes followed by this chunk's data, and the
                    // old pending buffer is returned. For example, 400 pending bytes and a
                    // 300-byte chunk give a 700-byte merged buffer.
                    Game.Core.PooledByteBuffer merged = Game.Core.PooledByteBuffer.Rent(length);
                    if (pendingFragment != null)
                    {
                        global::System.Array.Copy((byte[])pendingFragment, 0, (byte[])merged, 0, pendingFragment.GetLength());
                        global::System.Array.Copy((byte[])body, FragmentHeader.HeaderSize, (byte[])merged, pendingFragment.GetLength(), fragment.Length);
                        Game.Core.PooledByteBuffer.Return(ref pendingFragment);
                    }
                    else
                    {
                        global::System.Array.Copy((byte[])body, FragmentHeader.HeaderSize, (byte[])merged, 0, fragment.Length);
                    }

                    Game.Core.PooledByteBuffer.Return(ref body);
                    // Merged bytes become the pending reassembly, even for a final chunk, until
                    // the completion check below.
                    pendingFragment = merged;

                    // 分片包接受完毕
                    if (fragment.TotalLength == fragment.Length + fragment.Offset)
                    {
                        // Completion is decided from the chunk itself, when Offset + Length
                        // reaches TotalLength: for example TotalLength 1200 and a last chunk at
                        // Offset 800 with Length 400. The pending slot is emptied, and the whole
                        // message takes the place of body for dispatch and return.
                        pendingFragment = null;
                        body = merged;
                    }
                }
                // Dispatches plain messages, and fragments only when the check above just cleared
                // pendingFragment. An unfinished reassembly leaves pendingFragment set and
                // dispatches nothing.
                if (!(envelope.Message.Payload.Type >= 128 && envelope.Message.Payload.Type <= 154) || pendingFragment == null)
                {
                    // Body is copied into a PooledByteBuffer for the Lua handler, and that copy is
                    // released right after DispatchMessage returns.
                    PooledByteBuffer message = PooledByteBuffer.FromBytes((byte[])body, 0, body.GetLength());
                    DispatchMessage(envelope.Message.MessageId, message);
                    PooledByteBuffer.Release(message);
                    message = null;
                }

                // Returns the body, which after a completed reassembly is the merged buffer that
                // pendingFragment no longer refers to.
                Game.Core.PooledByteBuffer.Return(ref body);
            }

            // Once every packet is handled, each PacketData goes back to its object pool and the
            // list is emptied for the next frame.
            for (int index = 0; index < receivedPackets.Count; index++)
            {
                Effects.PacketData packet = receivedPackets[index];
                Game.Core.ObjectPool<Effects.PacketData>.Release(packet);
                packet = null;
            }
            receivedPackets.Clear();
        }
        #region Network Handler
        /// <summary>
        /// Passes the message id and body to a Lua function on eventHandler; nothing is called
        /// before Start or after Stop.
        /// </summary>
        internal void DispatchMessage(int messageId, PooledByteBuffer message)
        {
            if (eventHandler != null)
            {
                eventHandler.CallFunction(Localization.StringTable.ibx(), new object[] { messageId, message });
            }
        }
        private void OnTcpConnected()
        {
            if (eventHandler != null)
            {
                eventHandler.CallFunction(Localization.StringTable.iby(), new object[0]);
            }
        }
        private void OnTcpConnectFailed()
        {
            if (eventHandler != null)
            {
                eventHandler.CallFunction(Localization.StringTable.ibz(), new object[0]);
            }
        }
        private void OnTcpDisconnected()
        {
            if (eventHandler != null)
            {
                eventHandler.CallFunction(Localization.StringTable.ica(), new object[0]);
            }
        }
        private void OnUdpConnected()
        {
            if (eventHandler != null)
            {
                eventHandler.CallFunction(Localization.StringTable.icb(), new object[0]);
            }
        }
        private void OnUdpConnectFailed()
        {
            if (eventHandler != null)
            {
                eventHandler.CallFunction(Localization.StringTable.icc(), new object[0]);
            }
        }
        private void OnUdpDisconnected()
        {
            if (eventHandler != null)
            {
                eventHandler.CallFunction(Localization.StringTable.icd(), new object[0]);
            }
        }
        private void OnAccountTcpConnected()
        {
            // An account TCP connect also closes the game UDP channel and drops its stored
            // endpoint, and enables NetworkMonitor, before Lua is told.
            DisconnectChannel1();
            NetworkMonitor.SetEnabled(true);
            if (eventHandler != null)
            {
                eventHandler.CallFunction(Localization.StringTable.ice(), new object[0]);
            }
        }
        private void OnAccountTcpConnectFailed()
        {
            if (eventHandler != null)
            {
                eventHandler.CallFunction(Localization.StringTable.icf(), new object[0]);
            }
        }
        private void OnAccountTcpDisconnected()
        {

            if (eventHandler != null)
            {
                eventHandler.CallFunction(Localization.StringTable.icg(), new object[0]);
            }
        }
        private void OnAccountUdpConnected()
        {
            if (eventHandler != null)
            {
                eventHandler.CallFunction(Localization.StringTable.ich(), new object[0]);
            }
        }
        private void OnAccountUdpConnectFailed()
        {
            if (eventHandler != null)
            {
                eventHandler.CallFunction(Localization.StringTable.ici(), new object[0]);
            }
        }
        private void OnAccountUdpDisconnected()
        {

        }
        #endregion
        #region Network Handler
        internal void NotifyReset()
        {
            if (eventHandler != null)
            {
                eventHandler.CallFunction(Localization.StringTable.icj(), new object[0]);
            }
        }
        internal void HandleChannelState(SocketChannel channel, Effects.PacketCursor cursor)
        {
            // Maps the channel's service type to a Lua notification. For account UDP the cursor is
            // first queued on ChannelRouter. Any other service type does nothing.
            ChannelId channelId = channel.GetServiceType();

            if (channelId == ChannelId.CT_TCP)
            {
                eventHandler.CallFunction(Localization.StringTable.ick(), new object[0]);
            }
            else if (channelId == ChannelId.CT_UDP)
            {
                eventHandler.CallFunction(Localization.StringTable.icl(), new object[0]);
            }
            else if (channelId == ChannelId.CT_AccountTCP)
            {
                eventHandler.CallFunction(Localization.StringTable.icm(), new object[0]);
            }
            else if (channelId == ChannelId.CT_AccountUDP)
            {
                ConfigTables.PlayerProfile.ChannelRouter.Enqueue(cursor);
                eventHandler.CallFunction(Localization.StringTable.icn(), new object[0]);
            }
        }
        #endregion
        // Function: Set TCP Address
        public void ConnectChannel0(string address, int port)
        {
            // Closes the current game TCP connection and stores the new endpoint. The connect
            // happens in a later UpdateConnections once the channel is idle. IPAddress.Parse
            // throws FormatException on a malformed address, and the channel is then left closed
            // with no endpoint.
            UnityEngine.Debug.LogFormat(Localization.StringTable.ico(), address, port);
            DisconnectChannel0();
            tcpEndPoint = new IPEndPoint(IPAddress.Parse(address), port);
        }
        // Function: Set UDP Address
        public void ConnectChannel1(string address, int port)
        {
            UnityEngine.Debug.LogFormat(Localization.StringTable.icp(), address, port);
            DisconnectChannel1();
            udpEndPoint = new IPEndPoint(IPAddress.Parse(address), port);
        }
        // Function: Set AccountTCP Address
        public void ConnectChannel2(string address, int port)
        {
            UnityEngine.Debug.LogFormat(Localization.StringTable.icq(), address, port);
            DisconnectChannel2();
            accountTcpEndPoint = new IPEndPoint(IPAddress.Parse(address), port);
        }
        // Function: Set AccountUDP Address
        public void ConnectChannel3(string address, int port)
        {
            UnityEngine.Debug.LogFormat(Localization.StringTable.icr(), address, port);
            DisconnectChannel3();
            accountUdpEndPoint = new IPEndPoint(IPAddress.Parse(address), port);
        }
        // Function: Close TCP
        public void DisconnectChannel0()
        {
            // Clearing the endpoint cancels a queued connect. The flags are left alone, so
            // UpdateConnections later reports the close as a failed connect or as a disconnect.
            sessionManager.Disconnect(ChannelId.CT_TCP);
            tcpEndPoint = null;
        }
        // Function: Close UCP
        public void DisconnectChannel1()
        {
            sessionManager.Disconnect(ChannelId.CT_UDP);
            udpEndPoint = null;
        }
        // Function: Close AccountTCP
        public void DisconnectChannel2()
        {
            sessionManager.Disconnect(ChannelId.CT_AccountTCP);
            accountTcpEndPoint = null;
        }
        // Function: Close AccountUCP
        public void DisconnectChannel3()
        {
            sessionManager.Disconnect(ChannelId.CT_AccountUDP);
            accountUdpEndPoint = null;
        }
        // Function: UCP/UDP是否连接好
        public bool IsConnected1()
        {
            // Asks the manager directly rather than reading the cached flag, so the answer can
            // change before UpdateConnections runs.
            return sessionManager.IsConnected(ChannelId.CT_UDP);
        }
        // Function: AccountTCP是否连接好
        public bool IsConnected2()
        {
            return sessionManager.IsConnected(ChannelId.CT_AccountTCP);
        }
        public bool IsConnected3()
        {
            return sessionManager.IsConnected(ChannelId.CT_AccountUDP);
        }
        // Function: Send Msut
        public void SendMessage(PooledByteBuffer message)
        {
            // First unsigned 16-bit value of the message is its id, and the rest is the body.
            // Lua's sendHandler sees the id before any bytes go out.
            int messageId = message.ReadUShort();
            if (sendHandler != null)
            {
                sendHandler.CallFunction(Localization.StringTable.ics(), new object[] { messageId });
            }
            Game.Core.PooledByteBuffer body = message.ReadRemainingBuffer();
            // For each packet, outgoingBuffers holds its packet-header buffer followed by its
            // message buffer. Every buffer is sent in order as a separate SendBytes call on the
            // one channel chosen by the id.
            serializer.SerializeMessage(messageId, body, outgoingBuffers);
            Game.Core.PooledByteBuffer.Return(ref body);
            ChannelId channel = GetChannelForMessage(messageId);
            for (int index = 0; index < outgoingBuffers.Count; index++)
            {
                Game.Core.PooledByteBuffer buffer = outgoingBuffers[index];
                sessionManager.SendBytes(channel, messageId, buffer);
            }
            // Called without release, so the list is emptied but its buffers are not returned to
            // the pool here.
            ClearOutgoing();
        }
        private void ClearOutgoing(bool release = false)
        {
            if (release)
            {
                for (int index = 0; index < outgoingBuffers.Count; index++)
                {
                    Game.Core.PooledByteBuffer buffer = outgoingBuffers[index];
                    Game.Core.PooledByteBuffer.Return(ref buffer);
                }
            }

            outgoingBuffers.Clear();
        }
        // Function: 根据MSGID划分的段，获取传输协议
        private ChannelId GetChannelForMessage(int messageId)
        {
            // Ids 30100–30199 go to game TCP, 32000–32999 to game UDP, 20000–24999 to account TCP
            // and 10000–14999 to account UDP. Any other id, such as 15000, falls through to
            // account TCP.
            if (messageId >= 30100 && messageId < 30200)
            {
                return ChannelId.CT_TCP;
            }
            else if (messageId >= 32000 && messageId < 33000)
            {
                return ChannelId.CT_UDP;

            }
            else if (messageId >= 20000 && messageId < 25000) // 帐号TCP
            {
                return ChannelId.CT_AccountTCP;
            }
            else if (messageId >= 10000 && messageId < 15000)
            {
                return ChannelId.CT_AccountUDP;
            }
            return ChannelId.CT_AccountTCP;
        }
        // Function: Send Ack Msg
        internal void HandleCursor(Effects.PacketCursor cursor)
        {
            // ACK包只在UDP中发送
            sessionManager.Send(ChannelId.CT_AccountUDP, cursor);
        }

        // Property: Account TCP断线重连中
        public bool IsChannel2Available()
        {
            // True only when this class's own flags show account TCP neither connected nor
            // connecting. An endpoint stored but not yet used still counts as available.
            if (accountTcpConnected || accountTcpConnecting)
            {
                return false;
            }
            return true;
        }
        // Property: Account UDP断线重连中
        public bool IsChannel3Available()
        {
            // Same test for account UDP, using only this class's flags.
            if (accountUdpConnected || accountUdpConnecting)
            {
                return false;
            }
            return true;
        }
    };
}
