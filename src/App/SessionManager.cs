/*
 * Owns four SocketChannel instances indexed by ChannelId and collects their callbacks in one
 * place. Initialize must run before any other per-channel call, because Connect, Disconnect and
 * the state queries index the array without null checks. Outgoing data is wrapped in a pooled
 * PacketCursor and handed to the channel, and send results come back through OnPacketSent, where
 * failures are logged. Received packets arrive on socket callback threads and wait under a lock
 * until DrainReceived moves them to the caller. Shutdown closes every channel, waits briefly for
 * each to disconnect, then detaches the handlers and disposes the channels.
 */
using System;
using System.Net;
using System.Threading;
using UnityEngine;
using System.Collections.Generic;

namespace App
{
	/// <summary>
	/// 网络管理器，管理多个tcp连接进行网络消息传输
	/// </summary>
	public class SessionManager
	{
		/// <summary>
		/// tcp连接
		/// </summary>
		private readonly SocketChannel[] channels;
		/// <summary>
		/// 消息表
		/// </summary>
		private readonly List<Effects.PacketData> received;
		/// <summary>
		/// Applied by each channel as the socket's send and receive buffer size.
		/// </summary>
		private readonly int socketBufferSize;

		/// <summary>
		/// Size of each channel's SocketAsyncEventArgs buffers, which caps how many bytes one send
		/// call carries.
		/// </summary>
		private readonly int bufferSize;

		public SessionManager() : this(8192, 8192)
		{
		}

		public SessionManager(int socketBufferSize, int bufferSize)
		{
			this.channels = new SocketChannel[4];
			this.received = new List<Effects.PacketData>();
			// Both sizes have a floor of 8192: new SessionManager(4096, 16384) keeps 8192 and
			// 16384.
			this.socketBufferSize = Math.Max(socketBufferSize, 8192);
			this.bufferSize = Math.Max(bufferSize, 8192);
		}
		private void OnConnected(SocketChannel channel)
		{
			if (channel.IsConnected())
			{
				return;
			}
		}
		/// <summary>
		/// Runs on the channel's send path; Sent goes to OnSendSucceeded and every other outcome
		/// goes to OnSendFailed.
		/// </summary>
		private void OnPacketSent(SocketChannel channel, PacketStatus status)
		{
			Effects.PacketCursor cursor = status.Packet;
			if (status.Result == SendOutcome.Sent)
			{
				this.OnSendSucceeded(channel, cursor);
			}
			else
			{
				this.OnSendFailed(channel, cursor);
			}
		}
		private void OnError(SocketChannel channel, Exception error)
		{
		}
		private void OnSendSucceeded(SocketChannel channel, Effects.PacketCursor cursor)
		{
		}
		private void OnSendFailed(SocketChannel channel, Effects.PacketCursor cursor)
		{
			// A null channel means SendCursor found no channel for the id, so the log leaves out
			// the service type.
			if (channel == null)
			{
				Debug.LogErrorFormat(Localization.StringTable.GetSendFailedNoChannelFormat(), new object[]
				{
					cursor.GetChannel(),
					cursor.GetPosition(),
					cursor.GetBuffer().GetLength()
				});
				return;
			}
			Debug.LogErrorFormat(Localization.StringTable.GetSendFailedFormat(), new object[]
			{
				channel.GetServiceType(),
				cursor.GetChannel(),
				cursor.GetPosition(),
				cursor.GetBuffer().GetLength()
			});
		}
		private void OnPacketReceived(SocketChannel channel, Effects.PacketData packet)
		{
			// Raised on socket callback threads, so the list is guarded by the same lock
			// DrainReceived takes.
			lock (this.received)
			{
				this.received.Add(packet);
			}
		}
		private void SendCursor(ChannelId channelId, Effects.PacketCursor cursor)
		{
			// channelId is used directly as an array index; values outside 0..3 throw
			// IndexOutOfRangeException.
			SocketChannel channel = this.channels[(int)channelId];
			if (channel == null)
			{
				this.OnSendFailed(null, cursor);
				return;
			}
			channel.Send(cursor);
		}
		internal void Send(ChannelId channelId, Effects.PacketCursor cursor)
		{
			this.SendCursor(channelId, cursor);
		}
		public void Connect(ChannelId channelId, EndPoint endPoint)
		{
			this.channels[(int)channelId].Connect(endPoint);
		}
		public void Disconnect(ChannelId channelId)
		{
			this.channels[(int)channelId].Close2(null);
		}
		public void SendBytes(ChannelId channelId, int id, Game.Core.PooledByteBuffer data)
		{
			// The cursor is spawned from the object pool and wraps the id and data for the
			// channel's chunked send.
			Effects.PacketCursor cursor = Game.Core.ObjectPool<Effects.PacketCursor>.Spawn();
			cursor.Initialize(id, data);
			this.SendCursor(channelId, cursor);
		}
		public void DrainReceived(List<Effects.PacketData> target)
		{
			lock (this.received)
			{
				// Copies and empties in one locked step, so no packet is returned twice or lost
				// between the copy and the clear.
				target.Clear();
				target.AddRange(this.received);
				this.received.Clear();
			}
		}

		public bool IsConnected(ChannelId channelId)
		{
			return this.channels[(int)channelId].IsConnected();
		}

		public bool IsConnecting(ChannelId channelId)
		{
			return this.channels[(int)channelId].IsConnecting();
		}

		public bool IsClosing(ChannelId channelId)
		{
			return this.channels[(int)channelId].IsClosing();
		}
		public void Initialize()
		{
			// Creates one channel for each index from First up to 3, each with all four handlers
			// attached.
			for (ChannelId channel = ChannelId.First; (int)channel < 4; channel++)
			{
				this.channels[(int)channel] = new SocketChannel(channel, this.socketBufferSize, this.bufferSize);
				this.channels[(int)channel].AddPacketSent(new Callbacks.PacketSentHandler(this.OnPacketSent));
				this.channels[(int)channel].AddPacketReceived(new Callbacks.PacketReceivedHandler(this.OnPacketReceived));
				this.channels[(int)channel].AddConnected(new Callbacks.ConnectedHandler(this.OnConnected));
				this.channels[(int)channel].AddError(new Callbacks.ErrorHandler(this.OnError));
			}
		}
		public void Shutdown()
		{
			// Close2 only starts the disconnect; isConnected is cleared later in the channel's
			// OnDisconnected.
			for (int num = 0; num < this.channels.Length; num++)
			{
				if (this.channels[num] != null)
				{
					this.channels[num].Close2(null);
				}
			}
			int num2 = 0;
			float num3 = Time.realtimeSinceStartup;
			while (true)
			{
				bool flag = false;
				for (int num4 = 0; num4 < this.channels.Length; num4++)
				{
					if (this.channels[num4] != null && this.channels[num4].IsConnected())
					{
						flag = true;
					}
				}
				// Stops after 2000 one-millisecond sleeps; Sleep may last longer than 1 ms, so the
				// wait can exceed two seconds and blocks the calling thread.
				if (!flag || ++num2 >= 2000)
				{
					break;
				}
				Thread.Sleep(1);
			}
			Debug.Log(string.Format(Localization.StringTable.GetShutdownLogFormat(), num2, Time.realtimeSinceStartup - num3));
			for (int num5 = 0; num5 < this.channels.Length; num5++)
			{
				// Removing with fresh delegate instances works because delegates compare equal by
				// target and method; this loop expects Initialize to have filled every slot.
				this.channels[num5].RemovePacketSent(new Callbacks.PacketSentHandler(this.OnPacketSent));
				this.channels[num5].RemovePacketReceived(new Callbacks.PacketReceivedHandler(this.OnPacketReceived));
				this.channels[num5].RemoveConnected(new Callbacks.ConnectedHandler(this.OnConnected));
				this.channels[num5].RemoveError(new Callbacks.ErrorHandler(this.OnError));
				this.channels[num5].Dispose();
			}
		}
	}
}
