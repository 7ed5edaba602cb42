/*
 * Declares callback signatures for socket events, pathfinding results, asset and file loads,
 * sounds and UI pointer actions, followed by two logging interfaces. A delegate type only fixes
 * the shape of a call; which code raises each one is not decided here. Delegates with identical
 * parameters stay separate types, so a ClickHandler variable cannot hold a HoverHandler instance
 * without wrapping it.
 */
namespace Callbacks
{
	public delegate void CallBackHandler();

	public delegate void PlayerActionHandler(int playerId, UnityEngine.Vector3 position);

	public delegate void ClickHandler(object sender, System.EventArgs e);

	public delegate void HoverHandler(object sender, System.EventArgs e);

	public delegate void ChangeHandler(object sender, System.EventArgs e);

	public delegate void LogHandler(object sender, App.LogReceivedEventArgs e);

	public delegate void EventCallback(object state);

	public delegate void PacketReceivedHandler(App.SocketChannel channel, Effects.PacketData packet);

	public delegate void ConnectedHandler(App.SocketChannel channel);

	public delegate void ErrorHandler(App.SocketChannel channel, System.Exception exception);

	/// <summary>
	/// ErrorHandler2 repeats the parameters of ErrorHandler, yet the two types are not
	/// interchangeable: assigning one to the other fails to compile, though a method group fits
	/// either.
	/// </summary>
	public delegate void ErrorHandler2(App.SocketChannel channel, System.Exception exception);

	public delegate void ProgressHandler(App.SocketChannel channel, App.SegmentSendRequest request);

	public delegate void SendCompleteHandler(System.ArraySegment<byte> segment, int sentBytes);

	public delegate void PacketSentHandler(App.SocketChannel channel, App.PacketStatus status);

	/// <summary>
	/// SpawnFilter returns a bool, so with several subscribers only the last one's result comes
	/// back to the caller.
	/// </summary>
	public delegate bool SpawnFilter(object item, uint id);

	public delegate void AssetCallback(UnityEngine.Object asset, Effects.SpawnData data);

	public delegate void PathHandler(Pathfinding.Path path);

	/// <summary>
	/// A PathPointsHandler returns the point array; as with SpawnFilter, only the last of several
	/// subscribers decides it.
	/// </summary>
	public delegate UnityEngine.Vector3[] PathPointsHandler(Pathfinding.Path path, UnityEngine.Vector3 origin);

	public delegate void NodeHandler(Pathfinding.GraphNode node);

	public delegate void GraphHandler(Pathfinding.NavGraph graph);

	public delegate void PathfinderHandler(AstarPath pathfinder);

	public delegate void ProgressReporter(Pathfinding.Progress progress);

	public delegate void AssetLoadCallback(UnityEngine.Object asset, object userData);

	public delegate void FileCallback(string path, byte[] data, object userData);

	public delegate void ObjectCallback(string name, object userData);

	public delegate void ObjectNotifyHandler(UnityEngine.Object target, object userData);

	public delegate void WriteDataHandler(string path, byte[] data, object userData);

	public delegate void ClipLengthCallback(SoundClass sound, float length);

	public delegate void ReleaseCallback(SoundClass sound);

	public delegate void GameObjectAction(UnityEngine.GameObject gameObject);

	/// <summary>
	/// Adds Unity's PointerEventData, which carries the pointer position and button for the event.
	/// </summary>
	public delegate void GameObjectPointerEventAction(UnityEngine.GameObject gameObject, UnityEngine.EventSystems.PointerEventData eventData);

	public delegate void IntAction(int value);
}

namespace Effects
{
	/// <summary>
	/// Decide judges one log entry and returns a Rotation; LevelRangeFilter.Decide in this program
	/// returns Deny outside its level range and Accept or Neutral inside it. GetNext and SetNext
	/// read and replace the node that follows, linking nodes into a chain.
	/// </summary>
	public interface ILayoutNode : ConfigTables.IActivatable
	{
		ConfigTables.Rotation Decide(ConfigTables.LogEntry loggingEvent);
		[System.Runtime.CompilerServices.SpecialName]
		ILayoutNode GetNext();
		[System.Runtime.CompilerServices.SpecialName]
		void SetNext(ILayoutNode value);
	}

	/// <summary>
	/// Each of the five levels, Debug to Fatal, has the same seven overloads; the Format forms that
	/// take one, two or three fixed arguments let callers skip the array that a params call
	/// allocates.
	/// </summary>
	public interface ILogger : ConfigTables.ILoggerProvider
	{
		void Debug(object message);
		void Debug(object message, System.Exception exception);
		void DebugFormat(string format, params object[] args);
		void DebugFormat(string format, object arg0);
		void DebugFormat(string format, object arg0, object arg1);
		void DebugFormat(string format, object arg0, object arg1, object arg2);
		void DebugFormat(System.IFormatProvider provider, string format, params object[] args);
		void Info(object message);
		void Info(object message, System.Exception exception);
		void InfoFormat(string format, params object[] args);
		void InfoFormat(string format, object arg0);
		void InfoFormat(string format, object arg0, object arg1);
		void InfoFormat(string format, object arg0, object arg1, object arg2);
		void InfoFormat(System.IFormatProvider provider, string format, params object[] args);
		void Warn(object message);
		void Warn(object message, System.Exception exception);
		void WarnFormat(string format, params object[] args);
		void WarnFormat(string format, object arg0);
		void WarnFormat(string format, object arg0, object arg1);
		void WarnFormat(string format, object arg0, object arg1, object arg2);
		void WarnFormat(System.IFormatProvider provider, string format, params object[] args);
		void Error(object message);
		void Error(object message, System.Exception exception);
		void ErrorFormat(string format, params object[] args);
		void ErrorFormat(string format, object arg0);
		void ErrorFormat(string format, object arg0, object arg1);
		void ErrorFormat(string format, object arg0, object arg1, object arg2);
		void ErrorFormat(System.IFormatProvider provider, string format, params object[] args);
		void Fatal(object message);
		void Fatal(object message, System.Exception exception);
		void FatalFormat(string format, params object[] args);
		void FatalFormat(string format, object arg0);
		void FatalFormat(string format, object arg0, object arg1);
		void FatalFormat(string format, object arg0, object arg1, object arg2);
		void FatalFormat(System.IFormatProvider provider, string format, params object[] args);
		/// <summary>
		/// IsDebugEnabled and the three methods after it report per level, while IsEnabled names no
		/// level.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		bool IsDebugEnabled();
		[System.Runtime.CompilerServices.SpecialName]
		bool IsInfoEnabled();
		[System.Runtime.CompilerServices.SpecialName]
		bool IsWarnEnabled();
		[System.Runtime.CompilerServices.SpecialName]
		bool IsErrorEnabled();
		[System.Runtime.CompilerServices.SpecialName]
		bool IsEnabled();
	}
}
