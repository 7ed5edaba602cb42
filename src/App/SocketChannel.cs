/*
 * Drives one TCP connection with asynchronous socket calls and reports results through four
 * handler lists. Sends are serialized: SendQueue allows one PacketCursor in flight while the rest
 * wait, and each cursor is copied into the fixed sendArgs buffer in chunks of at most bufferSize
 * bytes until it is fully sent. Received bytes are appended to receiveStream, which
 * PacketParser.ParseSegment splits into whole packets, keeping any partial tail for the next read.
 * Connecting runs BeginConnect, OnConnected and OnConnectFinished, which starts the receive loop;
 * closing runs BeginClose and OnDisconnected, which fails every pending and current send and
 * clears received data. Completions run on socket threads, so the state flags are volatile and the
 * queue is locked.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

namespace App
{
	public sealed class SocketChannel
	{
		/// <summary>
		/// Result of TryBeginSend: Start means the caller must send the cursor now, and Queued
		/// means the send in flight will pick it up later.
		/// </summary>
		private enum SendDecision
		{
			Start,
			Queued
		}
		/// <summary>
		/// Tracks whether a send is in flight; SocketChannel calls each method only under
		/// lock(sendQueue).
		/// </summary>
		private sealed class SendQueue
		{
			private bool sending;

			private readonly Queue<Effects.PacketCursor> pending = new Queue<Effects.PacketCursor>();
			public SendQueue()
			{
			}

			public SocketChannel.SendDecision TryBeginSend(Effects.PacketCursor cursor)
			{
				if (this.sending)
				{
					this.pending.Enqueue(cursor);
					return SocketChannel.SendDecision.Queued;
				}
				this.sending = true;
				return SocketChannel.SendDecision.Start;
			}

			/// <summary>
			/// Called when a send finishes: it hands over the next waiting cursor and keeps sending
			/// true, or clears sending when none wait, so the next EnqueueSend starts directly.
			/// </summary>
			public Effects.PacketCursor DequeueNext()
			{
				if (this.pending.Count == 0)
				{
					this.sending = false;
					return null;
				}
				this.sending = true;
				return this.pending.Dequeue();
			}

			/// <summary>
			/// Used on disconnect to take every waiting cursor and return to idle.
			/// </summary>
			public Effects.PacketCursor[] TakeAll()
			{
				Effects.PacketCursor[] result = this.pending.ToArray();
				this.pending.Clear();
				this.sending = false;
				return result;
			}
		}
		private readonly ChannelId channelId;
		private readonly int socketBufferSize;
		private readonly int bufferSize;
		private Socket socket;

		/// <summary>
		/// Reused for every send chunk; its buffer is allocated once at bufferSize bytes.
		/// </summary>
		private readonly SocketAsyncEventArgs sendArgs;

		private readonly SocketAsyncEventArgs receiveArgs;

		private readonly SocketChannel.SendQueue sendQueue;
		/// <summary>
		/// Cursor whose bytes are being sent; OnSendCompleted reads it to learn which send
		/// finished.
		/// </summary>
		private Effects.PacketCursor currentSend;
		/// <summary>
		/// Collects received bytes until they form whole packets, starting with room for two
		/// receive buffers.
		/// </summary>
		private readonly MemoryStream receiveStream;
		/// <summary>
		/// These flags are written on callback threads and read from other threads, so they are
		/// volatile.
		/// </summary>
		private volatile bool isConnected;
		/// <summary>
		/// Set when a close is requested during a connect and acted on by OnConnectFinished.
		/// </summary>
		private volatile bool closePending;
		private volatile bool isConnecting;
		private volatile bool isClosing;
		private Callbacks.PacketSentHandler packetSent;
		private Callbacks.PacketReceivedHandler packetReceived;
		private Callbacks.ConnectedHandler connected;
		private Callbacks.ErrorHandler errorOccurred;

		public SocketChannel(ChannelId channelId, int socketBufferSize, int bufferSize)
		{
			this.channelId = channelId;
			this.socketBufferSize = socketBufferSize;
			this.bufferSize = bufferSize;
			this.sendArgs = new SocketAsyncEventArgs();
			this.sendArgs.SetBuffer(new byte[this.bufferSize], 0, this.bufferSize);
			this.sendArgs.Completed += new EventHandler<SocketAsyncEventArgs>(this.OnSendCompleted);
			this.receiveArgs = new SocketAsyncEventArgs();
			this.receiveArgs.SetBuffer(new byte[this.bufferSize], 0, this.bufferSize);
			this.receiveArgs.Completed += new EventHandler<SocketAsyncEventArgs>(this.OnReceiveCompleted);
			this.sendQueue = new SocketChannel.SendQueue();
			this.receiveStream = new MemoryStream(this.bufferSize * 2);
			this.socket = null;
			this.currentSend = null;
			this.isConnected = false;
			this.closePending = false;
			this.isConnecting = false;
			this.isClosing = false;
		}

		/// <summary>
		/// Synchronized locks on this instance, so handler changes made from different threads do
		/// not overwrite each other.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void AddPacketSent(Callbacks.PacketSentHandler handler)
		{
			this.packetSent += handler;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void RemovePacketSent(Callbacks.PacketSentHandler handler)
		{
			this.packetSent -= handler;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void AddPacketReceived(Callbacks.PacketReceivedHandler handler)
		{
			this.packetReceived += handler;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void RemovePacketReceived(Callbacks.PacketReceivedHandler handler)
		{
			this.packetReceived -= handler;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void AddConnected(Callbacks.ConnectedHandler handler)
		{
			this.connected += handler;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void RemoveConnected(Callbacks.ConnectedHandler handler)
		{
			this.connected -= handler;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void AddError(Callbacks.ErrorHandler handler)
		{
			this.errorOccurred += handler;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void RemoveError(Callbacks.ErrorHandler handler)
		{
			this.errorOccurred -= handler;
		}

		public ChannelId GetServiceType()
		{
			return this.channelId;
		}

		public string GetStatusMessage()
		{
			// Ids outside the four known values fall back to a separate text.
			switch (this.channelId)
			{
			case ChannelId.First:
				return Localization.StringTable.GetFirstChannelStatus();
			case ChannelId.Second:
				return Localization.StringTable.GetSecondChannelStatus();
			case ChannelId.Third:
				return Localization.StringTable.GetThirdChannelStatus();
			case ChannelId.Fourth:
				return Localization.StringTable.GetFourthChannelStatus();
			default:
				return Localization.StringTable.GetText297();
			}
		}
		private IntPtr GetHandle()
		{
			try
			{
				if(this.socket != null)
				 return this.socket.Handle;
				 return IntPtr.Zero;
			}
			catch (Exception)
			{
				return IntPtr.Zero;
			}
		}
		/// <summary>
		/// Detaches completion handlers and disposes both event args and the receive stream; the
		/// socket is not touched here, only by the close path.
		/// </summary>
		public void Dispose()
		{
			this.sendArgs.Completed -= new EventHandler<SocketAsyncEventArgs>(this.OnSendCompleted);
			this.sendArgs.UserToken = null;
			this.sendArgs.Dispose();
			this.receiveArgs.Completed -= new EventHandler<SocketAsyncEventArgs>(this.OnReceiveCompleted);
			this.receiveArgs.UserToken = null;
			this.receiveArgs.Dispose();
			this.receiveStream.Close();
		}

		public bool IsConnected()
		{
			return this.isConnected;
		}

		public bool IsConnecting()
		{
			return this.isConnecting;
		}

		public bool IsClosing()
		{
			return this.isClosing;
		}
		public void Send(Effects.PacketCursor cursor)
		{
			this.EnqueueSend(cursor);
		}

		public void Receive()
		{
			this.BeginReceive();
		}

		public void Connect(EndPoint endPoint)
		{
			this.BeginConnect(endPoint);
		}

		public void Close2(Exception error)
		{
			this.BeginClose(error);
		}
		/// <summary>
		/// A send that failed closes the channel and reports its cursor once: currentSend is cleared
		/// first, so the close path does not report it again; then the cursor goes back to the pool.
		/// </summary>
		private void FailSend(Effects.PacketCursor cursor, Exception error)
		{
			this.currentSend = null;
			this.Close2(error);
			this.RaisePacketSent(new PacketStatus(cursor, SendOutcome.Failed));
			Game.Core.ObjectPool<Effects.PacketCursor>.Release(cursor);
		}
		private void RaisePacketSent(PacketStatus status)
		{
			// A failed cursor is rewound to position 0 before handlers see it.
			if (status.Result != SendOutcome.Sent)
			{
				status.Packet.SetPosition(0);
			}
			if (this.packetSent != null)
			{
				this.packetSent(this, status);
			}
		}
		private void RaisePacketReceived(Effects.PacketData packet)
		{
			if (this.packetReceived != null)
			{
				this.packetReceived(this, packet);
			}
		}
		private void RaiseConnected()
		{
			if (this.connected != null)
			{
				this.connected(this);
			}
		}
		private void RaiseError(Exception error)
		{
			if (this.errorOccurred != null)
			{
				this.errorOccurred(this, error);
			}
		}
		private void EnqueueSend(Effects.PacketCursor cursor)
		{
			// When not connected or already closing, the cursor fails at once and is not queued.
			if (!this.isConnected || this.isClosing)
			{
				this.RaisePacketSent(new PacketStatus(cursor, SendOutcome.Failed));
				return;
			}
			SocketChannel.SendDecision result;
			// The lock makes the check and set of sending atomic, so only one caller gets Start
			// while a send is in flight.
			lock (this.sendQueue)
			{
				result = this.sendQueue.TryBeginSend(cursor);
			}
			switch (result)
			{
			case SocketChannel.SendDecision.Start:
				this.SendCursor(cursor, this.sendArgs);
				break;
			case SocketChannel.SendDecision.Queued:
				break;
			}
		}
		private void SendCursor(Effects.PacketCursor cursor, SocketAsyncEventArgs args)
		{
			if (!this.isConnected || this.isClosing)
			{
				this.RaisePacketSent(new PacketStatus(cursor, SendOutcome.Failed));
				return;
			}
			// Any different cursor still recorded as current is returned to the pool before the
			// new one replaces it.
			if (this.currentSend != null && this.currentSend != cursor)
			{
				Game.Core.ObjectPool<Effects.PacketCursor>.Release(this.currentSend);
				this.currentSend = null;
			}
			this.currentSend = cursor;
			// Chunk size is what remains of the cursor, capped at bufferSize: a 20000-byte packet
			// with bufferSize 8192 goes out as chunks of 8192, 8192 and 3616 bytes.
			int val = Math.Min(cursor.GetBuffer().GetLength() - cursor.GetPosition(), this.bufferSize);
			// flag starts true, so after an exception has already run FailSend, the completion
			// handler is not called.
			bool flag = true;
            try
            {
                Buffer.BlockCopy((byte[])cursor.GetBuffer(), cursor.GetPosition(), args.Buffer, 0, val);
                args.SetBuffer(0, val);
                flag = this.socket.SendAsync(args);
            }
            catch (Exception ex)
            {
                this.FailSend(cursor, ex);
            }
			// SendAsync returns false when it finished synchronously; Completed is not raised in
			// that case, so the handler is called directly.
			if (!flag)
			{
				this.OnSendCompleted(this, args);
			}
		}
		private void OnSendCompleted(object sender, SocketAsyncEventArgs args)
		{
			// A null currentSend means the send already failed or finished, so this completion is
			// ignored.
			Effects.PacketCursor cursor = this.currentSend;
			if (cursor == null)
			{
				return;
			}
			if (args.SocketError != SocketError.Success)
			{
				this.FailSend(cursor, new SocketException((int)args.SocketError));
				return;
			}
			// Position advances by the bytes actually sent, even when only part of the chunk went
			// out.
			cursor.SetPosition(cursor.GetPosition() + args.BytesTransferred);
			if (args.BytesTransferred < args.Count)
			{
				bool flag = true;
                try
                {
                    // Resends the rest of the same chunk from the send buffer: with Count 8192 and
                    // 5000 bytes transferred, the next call uses Offset 5000 and Count 3192.
                    args.SetBuffer(args.Offset + args.BytesTransferred, args.Count - args.BytesTransferred);
                    flag = this.socket.SendAsync(args);
                }
                catch (Exception ex)
                {
                    this.FailSend(cursor, ex);
                }
				if (!flag)
				{
					this.OnSendCompleted(sender, args);
				}
				return;
			}
			// The whole chunk went out; either the packet is finished or SendCursor copies its
			// next chunk.
			if (cursor.IsAtEnd())
			{
				this.RaisePacketSent(new PacketStatus(cursor, SendOutcome.Sent));
				Game.Core.ObjectPool<Effects.PacketCursor>.Release(cursor);
				cursor = null;
				// currentSend is cleared before the next cursor starts, so SendCursor does not
				// release the finished cursor a second time.
				this.currentSend = null;
				Effects.PacketCursor next;
				lock (this.sendQueue)
				{
					next = this.sendQueue.DequeueNext();
				}
				// With no next cursor, DequeueNext has cleared sending, so the next EnqueueSend
				// starts a send itself.
				if (next != null)
				{
					this.SendCursor(next, args);
					return;
				}
			}
			else
			{
				this.SendCursor(cursor, args);
			}
		}
		private void BeginReceive()
		{
			// Receiving stops quietly once disconnected or closing.
			if (!this.isConnected || this.isClosing)
			{
				return;
			}
			bool flag = true;
            try
            {
                flag = this.socket.ReceiveAsync(this.receiveArgs);
            }
            catch (Exception ex)
            {
                this.Close2(ex);
            }
			if (!flag)
			{
				this.OnReceiveCompleted(this, this.receiveArgs);
			}
		}
		private void OnReceiveCompleted(object sender, SocketAsyncEventArgs args)
		{
			if (args.SocketError != SocketError.Success)
			{
				this.Close2(new SocketException((int)args.SocketError));
				return;
			}
			// Zero bytes means the peer closed the connection, so the channel closes without an
			// error.
			if (args.BytesTransferred < 1)
			{
				this.Close2(null);
				return;
			}
			this.receiveStream.Write(args.Buffer, 0, args.BytesTransferred);
			// GetBuffer exposes the stream's array without copying; only the first Length bytes
			// are valid.
			ArraySegment<byte> received = new ArraySegment<byte>(this.receiveStream.GetBuffer(), 0, (int)this.receiveStream.Length);
			int offset = 0;
			int remaining = received.Count;
			while (true)
			{
				if (remaining < 0)
				{
					Debug.LogErrorFormat(Localization.StringTable.GetInvalidPacketLengthFormat(), new object[]
					{
						remaining
					});
					break;
				}
				if (remaining == 0)
				{
					break;
				}
				ArraySegment<byte> segment = new ArraySegment<byte>(received.Array, offset, remaining);
				// ParseSegment returns null when the remaining bytes do not yet hold a whole
				// packet; the loop then stops and keeps those bytes.
				Effects.PacketData packet = PacketParser.ParseSegment(segment);
				if (packet == null)
				{
					break;
				}
				// The packet's data length counts as the bytes it consumed: with 100 bytes
				// buffered and packets of 30 and 50, offset ends at 80 and remaining at 20.
				offset += packet.GetData().GetLength();
				remaining -= packet.GetData().GetLength();
				this.RaisePacketReceived(packet);
			}
			// The tail moves to the front only when something was consumed: bytes 80..99 become
			// the whole stream and Position stays at 20, so the next Write appends after them. If
			// nothing was consumed, Position is already at the end.
			if (remaining < received.Count)
			{
				this.receiveStream.Position = 0L;
				this.receiveStream.Write(received.Array, offset, remaining);
				this.receiveStream.SetLength(remaining);
			}
			// Starts the next receive; a synchronous completion re-enters OnReceiveCompleted
			// directly from BeginReceive.
			this.BeginReceive();
			// A leftover tail of 65535 bytes or more that still forms no packet closes the
			// channel.
			if (this.receiveStream.Length >= 65535L)
			{
				Debug.LogErrorFormat(Localization.StringTable.GetReceiveBufferOverflowFormat(), new object[]
				{
					this.receiveStream.Length
				});
				this.Close2(null);
			}
		}
		private void BeginConnect(EndPoint endPoint)
		{
			// Ignored while connected or already connecting.
			if (this.isConnected || this.isConnecting)
			{
				return;
			}
			this.isConnecting = true;
            try
            {
                // The socket uses the endpoint's address family, so it matches both IPv4 and IPv6
                // endpoints.
                this.socket = new Socket(endPoint.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
                this.socket.BeginConnect(endPoint, new AsyncCallback(this.OnConnected), null);
                return;
            }
            catch (Exception)
            {
                // Any failure to create the socket or start the connect closes the partial socket
                // and reports failure through OnConnectFinished.
                try
                {
                    if (this.socket != null)
                    {
                        this.socket.Close();
                    }
                }
                finally
                {
                    this.socket = null;
                    this.OnConnectFinished(false);
                }
            }
		}
		private void OnConnected(IAsyncResult result)
		{
            try
            {
                // Connected is checked before EndConnect; a socket that did not connect is closed
                // and reported as failed.
                if (this.socket.Connected)
                {
                    this.socket.EndConnect(result);
                    // NoDelay turns off Nagle's algorithm so small packets are sent at once.
                    this.socket.NoDelay = true;
                    this.socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.DontLinger, true);
                    this.socket.ReceiveBufferSize = this.socketBufferSize;
                    this.socket.SendBufferSize = this.socketBufferSize;
                    this.OnConnectFinished(true);
                }
                else
                {
                    this.socket.Close();
                    this.socket = null;
                    this.OnConnectFinished(false);
                }
                return;
            }
            catch (Exception)
            {
                try
                {
                    if (this.socket != null)
                    {
                        this.socket.Close();
                    }
                }
                finally
                {
                    this.socket = null;
                    this.OnConnectFinished(false);
                }
            }
		}
		private void OnConnectFinished(bool succeeded)
		{
			this.isConnecting = false;
			// succeeded becomes the connected state, so a failed attempt leaves isConnected false.
			this.isConnected = succeeded;
			// A close requested during the connect takes priority: the socket is closed, and
			// neither the receive loop nor Connected starts.
			if (this.closePending)
			{
				this.Close2(null);
				this.closePending = false;
				return;
			}
			// This also runs after failed attempts: BeginReceive returns at once when not
			// connected, and Connected handlers then see IsConnected() false.
			this.Receive();
			this.RaiseConnected();
		}

		private void BeginClose(Exception error)
		{
			// Closing during a connect is deferred until OnConnectFinished.
			if (this.isConnecting)
			{
				this.closePending = true;
				return;
			}
			if (!this.isConnected || this.isClosing)
			{
				return;
			}
			this.isClosing = true;
            try
            {
                if (this.socket.Connected)
                {
                    this.socket.Shutdown(SocketShutdown.Both);
                    // error travels as AsyncState and reaches OnDisconnected through result, where
                    // it is passed to RaiseError.
                    this.socket.BeginDisconnect(false, new AsyncCallback(this.OnDisconnected), error);
                }
                else
                {
                    // Without an async result, RaiseError later receives null.
                    this.OnDisconnected(null);
                }
            }
            catch (Exception)
            {
                this.OnDisconnected(null);
            }
		}
		private void OnDisconnected(IAsyncResult result)
		{
			if (result != null)
			{
				try
				{
					// Disconnect errors are ignored; the socket is closed regardless.
					this.socket.EndDisconnect(result);
				}
				catch (Exception)
				{
				}
			}
			try
			{
				this.socket.Close();
				this.socket = null;
			}
			catch (Exception)
			{
			}
			// The flags are cleared before sends are failed, so any Send made from a handler fails
			// at once instead of being queued.
			this.isClosing = false;
			this.isConnected = false;
			Effects.PacketCursor[] array;
			lock (this.sendQueue)
			{
				array = this.sendQueue.TakeAll();
			}
			// Every queued cursor is reported as failed first and only afterwards returned to the
			// pool.
			for (int num = 0; num < array.Length; num++)
			{
				this.RaisePacketSent(new PacketStatus(array[num], SendOutcome.Failed));
			}
			for (int num2 = 0; num2 < array.Length; num2++)
			{
				Game.Core.ObjectPool<Effects.PacketCursor>.Release(array[num2]);
			}
			// The in-flight cursor, if there is one, is failed and released last.
			if (this.currentSend != null)
			{
				this.RaisePacketSent(new PacketStatus(this.currentSend, SendOutcome.Failed));
				Game.Core.ObjectPool<Effects.PacketCursor>.Release(this.currentSend);
				this.currentSend = null;
			}
			// Drops any partial packet so a later connection starts with an empty stream.
			this.receiveStream.SetLength(0L);
			this.RaiseError((result == null) ? null : (result.AsyncState as Exception));
		}
	}
}
