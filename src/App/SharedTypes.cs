/*
 * Declares plain data shared across the game: a message struct and a packed 4-byte payload header,
 * enums for scenes, UI anchors, tweens, input events and guides, a pooling contract, an agent
 * motion interface with a bit-flag layer type, and small structs for pathfinding nodes, meshes and
 * 2D bounds. None of these types holds behaviour; every method shown is an interface member left
 * to implementers. Several enums give two names to one number, so those names compare equal and
 * only one of each pair can label a switch case.
 */
namespace App
{
	public struct ParsedMessage
	{
		private MessageHeader header;
		private byte[] data;
	}

	/// <summary>
	/// Sequential with Pack = 1, the struct is exactly 4 bytes: Length, then Type, with no
	/// padding. Reordering the fields changes the byte layout.
	/// </summary>
	[System.Serializable]
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
	public struct PayloadHeader
	{
		/// <summary>
		/// Pack = 1 places Length at bytes 0-1 and Type at bytes 2-3; as a ushort each holds 0 to
		/// 65535.
		/// </summary>
		public ushort Length;
		public ushort Type;
	}
}

namespace Game.Core
{
	internal enum SideKind
	{
		Self = 0,
		Other = 1,
	}

	public enum ModeKind
	{
		None = 0,
		Single = 1,
		Multiple = 2,
	}

	[System.Serializable]
	public enum SceneDirectionController
	{
		[Label("左边")]
		Left = 0,
		[Label("右边")]
		Right = 1,
	}

	public enum Priority
	{
		Low = 0,
		Normal = 1,
		High = 2,
	}

	public struct TargetInfo
	{
		public bool isUsed;
		public UnityEngine.GameObject target;
	}

	[System.Serializable]
	public enum PlayType
	{
		Sequence = 0,
		/// <summary>
		/// List repeats Sequence's value 0, so the two compare equal, only one of them may appear
		/// as a switch case, and ToString on 0 may give either name.
		/// </summary>
		List = 0,
		Random = 1,
	}

	[SLua.CustomLuaClass]
	public static class UIPrefabLoad
	{
		public static bool ShowGrid;
		public static bool ShowBounds;
	}

	/// <summary>
	/// None sits at -1, outside the real scenes, which run from Launch = 0 upward. The scene
	/// types double as the back-key navigation states.
	/// </summary>
	public enum SceneType
	{
		None = -1,
		Launch = 0,
		Login = 1,
		/// <summary>
		/// Paired names share a value (Login and InitScene are both 1, Main and GameScene are 3,
		/// World and WorldMap are 4), so a stored 3 cannot tell Main from GameScene.
		/// </summary>
		InitScene = 1,
		Guide = 2,
		Main = 3,
		GameScene = 3,
		World = 4,
		WorldMap = 4,
		Popup = 5,
	}

	[SLua.CustomLuaClass]
	public enum GuideType
	{
		GUIDE_DRAG = 0,
		/// <summary>
		/// left is a second name for 0 and equals GUIDE_DRAG.
		/// </summary>
		left = 0,
		GUIDE_SWITCH = 1,
		GUIDE_DICESCROLL = 2,
		GUIDE_SHAKE = 3,
		GUIDE_2DCAMERA = 4,
		GUIDE_3DCAMERA = 5,
		GUIDE_RECTMASK = 6,
		GUIDE_DIRMASK = 7,
		/// <summary>
		/// GUIDE_MAX jumps to 20, so the values 8 through 19, cast to GuideType, are valid values
		/// that have no name.
		/// </summary>
		GUIDE_MAX = 20,
	}

	public enum Toggle
	{
		Asc = 0,
		Desc = 1,
	}

	public enum Quality
	{
		UGUIBeHit = 0,
		UGUICriticalBeHit = 1,
		UGUIBeHeal = 2,
		UGUIGainExp = 3,
		/// <summary>
		/// Max is 4, the number of kinds before it, so any value below Max indexes a four-slot
		/// array.
		/// </summary>
		Max = 4,
	}

	[System.Serializable]
	public enum AnchorsPreset
	{
		锚点位置leftTop = 0,
		锚点位置middleTop = 1,
		锚点位置rightTop = 2,
		锚点位置left = 3,
		锚点位置middle = 4,
		锚点位置right = 5,
		锚点位置leftBottom = 6,
		锚点位置middleBottom = 7,
		锚点位置rightBottom = 8,
		靠上下Left不拉伸 = 9,
		靠上下Right不拉伸 = 10,
		靠上下拉伸 = 11,
		靠左右Top不拉伸 = 12,
		靠左右拉伸 = 13,
		靠左右Bottom不拉伸 = 14,
		锚点位置拉伸 = 15,
		/// <summary>
		/// None takes 16, right after the sixteen presets numbered 0 to 15.
		/// </summary>
		None = 16,
	}

	[System.Serializable]
	public enum TriggerEventType
	{
		PointerEnter = 0,
		PointerExit = 1,
		PointerDown = 2,
		PointerUp = 3,
		OneClick = 4,
		DoubleClick = 5,
		Enable = 6,
	}

	[System.Serializable]
	public enum DragEventType
	{
		BeginDrag = 0,
		Drag = 1,
		EndDrag = 2,
		Drop = 3,
		Scroll = 4,
		LongPress = 5,
		LongContinuousPress = 6,
	}

	public enum ButtonSize
	{
		Small = 0,
		Medium = 1,
		Big = 2,
	}

	/// <summary>
	/// Restart, Yoyo and Incremental are cast straight to DOTween's LoopType, so they keep its
	/// numbers; the values from Once up do not loop.
	/// </summary>
	[System.Serializable]
	public enum LoopType
	{
		Restart = 0,
		Yoyo = 1,
		Incremental = 2,
		Once = 3,
		Flash = 4,
		None = 5,
	}

	[System.Serializable]
	public enum UITweenType
	{
		[Label("隐藏")]
		SetActive = 0,
		[Label("透明度")]
		SetAlpha = 1,
		[Label("填充")]
		SetFillAmount = 2,
		[Label("移动位置")]
		SetMovePosition = 3,
		[Label("冲压移动（类似果冻）")]
		SetPunchPosition = 4,
		[Label("冲压旋转（类似果冻）")]
		SetPunchRotation = 5,
		[Label("冲压比例（类似果冻）")]
		SetPunchScale = 6,
		[Label("旋转")]
		SetRotation = 7,
		[Label("比例缩放")]
		SetScale = 8,
		[Label("宽高")]
		SetSizeDelta = 9,
		[Label("进度条")]
		SetSlider = 10,
		[Label("文本")]
		SetText = 11,
		[Label("销毁")]
		SetDestroy = 12,
		[Label("X 轴上移动")]
		SetMoveX = 13,
		[Label("Y 轴上移动")]
		SetMoveY = 14,
		[Label("选择动画类型")]
		None = 15,
		Default = None,
		// UITweenCurve names the same kinds after the DOTween calls it makes.
		Hide = SetActive,
		DOFade = SetAlpha,
		DOMove = SetMovePosition,
		DORotate = SetRotation,
		DOScale = SetScale,
		Destroy = SetDestroy,
		DOMoveX = SetMoveX,
		DOMoveY = SetMoveY,
	}

	/// <summary>
	/// ObjectPool calls ResetState on every object it hands out and Reset on every object given
	/// back.
	/// </summary>
	public interface PoolableBase
	{
		void ResetState();
		void Reset();
	}
}

namespace Game.Util
{
	public enum RouteMode
	{
		Default = 0,
	}

	public interface IMotionSource
	{
		UnityEngine.Vector3 SnapshotPosition { get; }
		UnityEngine.Vector3 DisplayPosition { get; }
		UnityEngine.Vector3 PreferredVelocity { get; set; }
		void Teleport(UnityEngine.Vector3 position);
		void SetElevation(float elevation);
		/// <summary>
		/// Layer and CollisionMask are FlagSet values, so each may hold several bits at once.
		/// </summary>
		FlagSet Layer { get; set; }
		FlagSet CollisionMask { get; set; }
		bool IsFrozen { get; set; }
		float Radius { get; set; }
		float Height { get; set; }
		float MaxSpeed { get; set; }
		float NeighborRange { get; set; }
		float TimeHorizon { get; set; }
		float ReactionTime { get; set; }
		UnityEngine.Vector3 Destination { get; set; }
		bool DrawDebug { get; set; }
		int MaxNeighbors { get; set; }
		System.Collections.Generic.List<RopeNode> EdgeList { get; }
	}

	/// <summary>
	/// Each BitN is 1 &lt;&lt; N, running from Bit0 = 1 to Bit30 = 1073741824; bit 31, the sign bit
	/// of int, has no name. Values combine with |, so Bit0 | Bit2 = 5.
	/// </summary>
	[System.Flags]
	public enum FlagSet
	{
		Bit0 = 1,
		/// <summary>
		/// DefaultAgent is Bit0 under another name, as ACConst below is Bit1, so DefaultAgent |
		/// ACConst = 3.
		/// </summary>
		DefaultAgent = Bit0,
		Bit1 = 2,
		ACConst = Bit1,
		Bit2 = 4,
		Bit3 = 8,
		Bit4 = 16,
		Bit5 = 32,
		Bit6 = 64,
		Bit7 = 128,
		Bit8 = 256,
		Bit9 = 512,
		Bit10 = 1024,
		Bit11 = 2048,
		Bit12 = 4096,
		Bit13 = 8192,
		Bit14 = 16384,
		Bit15 = 32768,
		Bit16 = 65536,
		Bit17 = 131072,
		Bit18 = 262144,
		Bit19 = 524288,
		Bit20 = 1048576,
		Bit21 = 2097152,
		Bit22 = 4194304,
		Bit23 = 8388608,
		Bit24 = 16777216,
		Bit25 = 33554432,
		Bit26 = 67108864,
		Bit27 = 134217728,
		Bit28 = 268435456,
		Bit29 = 536870912,
		Bit30 = 1073741824,
	}

	public enum Alignment
	{
		Left = 0,
		Center = 1,
		Right = 2,
	}

	public enum Shape
	{
		Rectangle = 0,
		Circle = 1,
		Triangle = 2,
		Hexagon = 3,
		Custom = 4,
	}

	public enum Orientation
	{
		Up = 0,
		Right = 1,
		Down = 2,
		Left = 3,
	}

	public enum Density
	{
		None = 0,
		VeryLow = 1,
		Low = 2,
		Medium = 3,
		High = 4,
		VeryHigh = 5,
		Max = 6,
	}

	public enum Visibility
	{
		Hidden = 0,
		Visible = 1,
	}

	public enum Spacing
	{
		None = 0,
		Small = 1,
		Large = 2,
	}

	public enum Wrap
	{
		None = 0,
		Clamp = 1,
		Repeat = 2,
	}

	[System.Serializable]
	public enum ImageSource
	{
		[Game.Core.Label("己方工作图")]
		OwnWork = 0,
		[Game.Core.Label("己方位置图")]
		OwnPosition = 1,
		[Game.Core.Label("对方工作图")]
		OtherWork = 2,
		[Game.Core.Label("对方位置图")]
		OtherPosition = 3,
	}

	public delegate void ActorHandler(object sender, ConfigTables.RepositoryCreatedEventArgs e);

	/// <summary>
	/// TransformHandler maps a ConfigTables.ILogger to an ILoggerProvider, unlike the two void
	/// delegates beside it.
	/// </summary>
	public delegate ConfigTables.ILoggerProvider TransformHandler(ConfigTables.ILogger logger);

	public delegate void SceneEventHandler(object sender, App.LoggerCreatedEventArgs e);

	public struct Bounds2
	{
		/// <summary>
		/// Nothing here keeps Min at or below Max; a default Bounds2 has both at (0,0).
		/// </summary>
		public UnityEngine.Vector2 Min;
		public UnityEngine.Vector2 Max;
	}

	public enum Marker
	{
		/// <summary>
		/// Unset (-1) and Invalid (-2) sit below zero, so a test of value &gt;= 0 separates them
		/// from Marker0 to Marker8.
		/// </summary>
		Unset = -1,
		Invalid = -2,
		Marker0 = 0,
		Marker1 = 1,
		Marker2 = 2,
		Marker3 = 3,
		Marker4 = 4,
		Marker5 = 5,
		Marker6 = 6,
		Marker7 = 7,
		Marker8 = 8,
	}

	public enum Corner
	{
		TopLeft = 0,
		TopRight = 1,
		BottomLeft = 2,
		BottomRight = 3,
	}

	public enum Edge
	{
		None = 0,
		Top = 1,
		Right = 2,
		Bottom = 3,
		Left = 4,
	}

	public struct NodeData
	{
		/// <summary>
		/// default(NodeData) leaves Neighbors and Links null and Index, Tag and Weight at 0.
		/// </summary>
		public int Index;
		public int[] Neighbors;
		public int[] Links;
		public int Tag;
		public int Weight;
	}

	public struct MeshData
	{
		public Pathfinding.Int3[] Vertices;
		public int[] Triangles;
	}

	public enum Sector
	{
		North = 0,
		East = 1,
		South = 2,
		West = 3,
	}

	public struct MeshPart
	{
		public UnityEngine.Mesh section;
		public UnityEngine.Vector3 center;
	}
}
