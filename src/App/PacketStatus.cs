/*
 * Immutable pair of a packet cursor and its send outcome, handed to packet-sent handlers.
 */
namespace App
{
	public sealed class PacketStatus
	{
		public readonly Effects.PacketCursor Packet;
		public readonly SendOutcome Result;
		public PacketStatus(Effects.PacketCursor packet, SendOutcome result)
		{
			this.Packet = packet;
			this.Result = result;
		}
	}
}
