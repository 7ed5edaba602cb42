/*
 * Pairs an array segment with a completion handler; Complete passes that segment and the given
 * result code to the handler.
 */
using System;

namespace App
{
	public sealed class SegmentSendRequest
	{
		private readonly Callbacks.SendCompleteHandler handler;

		public readonly ArraySegment<byte> Segment;
		public SegmentSendRequest(ArraySegment<byte> segment, Callbacks.SendCompleteHandler handler)
		{
			this.Segment = segment;
			this.handler = handler;
		}
		public void Complete(int result)
		{
			this.handler(this.Segment, result);
		}
	}
}
