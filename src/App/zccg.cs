namespace App
{
	public struct PackedData
	{
		private MessageHeader header;
		private byte[] data;
	}

	/// <summary>
	/// Sequential with Pack = 1, the struct is exactly 4 bytes: First, then Second, with no
	/// padding. Reordering the fields changes the byte layout.
	/// </summary>
	[System.Serializable]
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
	public struct ShortPair
	{
		public ushort First;
		public ushort Second;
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

	/// <summary>
	/// Unity stores serialized enum fields by numeric value, so renumbering a member changes saved
	/// data while renaming does not. The same holds for the other serializable enums here.
	/// </summary>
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
		public bool Enabled;
		public UnityEngine.GameObject Target;
	}

	[System.Serializable]
	public enum PlayType
	{
		Once = 0,
		Loop = 1,
	}

	/// <summary>
	/// Exposed to Lua through SLua, so these static flags can be read and set from scripts.
	/// </summary>
	[SLua.CustomLuaClass]
	public static class UIPrefabLoad
	{
		public static bool ShowGrid;
		public static bool ShowBounds;
	}

	/// <summary>
	/// None sits at -1, outside the real scenes, which run from Launch = 0 upward.
	/// </summary>
	public enum SceneType
	{
		None = -1,
		Launch = 0,
		Login = 1,
		Loading = 2,
		Main = 3,
		Battle = 4,
		Replay = 5,
	}

	/// <summary>
	/// Exposed to Lua through SLua, so scripts see these names and numbers. Values 8 to 19 are
	/// unused; Finish stays at 20.
	/// </summary>
	[SLua.CustomLuaClass]
	public enum GuideType
	{
		None = 0,
		Click = 1,
		Drag = 2,
		Dialog = 3,
		Highlight = 4,
		Arrow = 5,
		Wait = 6,
		Custom = 7,
		Finish = 20,
	}

	public enum Toggle
	{
		Off = 0,
		On = 1,
	}

	public enum Quality
	{
		Lowest = 0,
		Low = 1,
		Medium = 2,
		High = 3,
		Highest = 4,
	}

	[System.Serializable]
	public enum AnchorsPreset
	{
		TopLeft = 0,
		TopCenter = 1,
		TopRight = 2,
		MiddleLeft = 3,
		MiddleCenter = 4,
		MiddleRight = 5,
		BottomLeft = 6,
		BottomCenter = 7,
		BottomRight = 8,
		VertStretchLeft = 9,
		VertStretchRight = 10,
		VertStretchCenter = 11,
		HorStretchTop = 12,
		HorStretchMiddle = 13,
		HorStretchBottom = 14,
		StretchAll = 15,
		/// <summary>
		/// None is 16, after all real presets, not 0. A zeroed field therefore means TopLeft.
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
		PointerClick = 4,
		Select = 5,
		Deselect = 6,
	}

	[System.Serializable]
	public enum DragEventType
	{
		BeginDrag = 0,
		Drag = 1,
		EndDrag = 2,
		Drop = 3,
		Scroll = 4,
		InitializePotentialDrag = 5,
		Cancel = 6,
	}

	public enum ButtonSize
	{
		Small = 0,
		Medium = 1,
		Large = 2,
	}

	[System.Serializable]
	public enum LoopType
	{
		None = 0,
		Restart = 1,
		Yoyo = 2,
		/// <summary>
		/// Incremental is 5, leaving 3 and 4 unused. default(LoopType) is None.
		/// </summary>
		Incremental = 5,
	}

	[System.Serializable]
	public enum UITweenType
	{
		[Label("隐藏")]
		Hide = 0,
		[Label("透明度")]
		Alpha = 1,
		[Label("填充")]
		Fill = 2,
		[Label("移动位置")]
		Move = 3,
		[Label("冲压移动（类似果冻）")]
		PunchPosition = 4,
		[Label("冲压旋转（类似果冻）")]
		PunchRotation = 5,
		[Label("冲压比例（类似果冻）")]
		PunchScale = 6,
		[Label("旋转")]
		Rotate = 7,
		[Label("比例缩放")]
		Scale = 8,
		[Label("宽高")]
		Size = 9,
		[Label("进度条")]
		Progress = 10,
		[Label("文本")]
		Text = 11,
		[Label("销毁")]
		Destroy = 12,
		[Label("X 轴上移动")]
		MoveX = 13,
		[Label("Y 轴上移动")]
		MoveY = 14,
		[Label("选择动画类型")]
		Select = 15,
	}

	public interface PoolableBase
	{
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
		[System.Runtime.CompilerServices.SpecialName]
		UnityEngine.Vector3 GetPosition();
		[System.Runtime.CompilerServices.SpecialName]
		UnityEngine.Vector3 GetVelocity();
		void UpdateMotion(float deltaTime);
		[System.Runtime.CompilerServices.SpecialName]
		UnityEngine.Vector3 GetDestination();
		[System.Runtime.CompilerServices.SpecialName]
		void SetPosition(UnityEngine.Vector3 value);
		[System.Runtime.CompilerServices.SpecialName]
		void SetVelocity(UnityEngine.Vector3 value);
		[System.Runtime.CompilerServices.SpecialName]
		bool IsActive();
		[System.Runtime.CompilerServices.SpecialName]
		void SetActive(bool value);
		[System.Runtime.CompilerServices.SpecialName]
		float GetSpeed();
		[System.Runtime.CompilerServices.SpecialName]
		void SetSpeed(float value);
		[System.Runtime.CompilerServices.SpecialName]
		float GetAcceleration();
		[System.Runtime.CompilerServices.SpecialName]
		void SetAcceleration(float value);
		[System.Runtime.CompilerServices.SpecialName]
		float GetRemainingDistance();
		[System.Runtime.CompilerServices.SpecialName]
		float GetRadius();
		[System.Runtime.CompilerServices.SpecialName]
		void SetRadius(float value);
		[System.Runtime.CompilerServices.SpecialName]
		float GetHeight();
		[System.Runtime.CompilerServices.SpecialName]
		void SetHeight(float value);
		[System.Runtime.CompilerServices.SpecialName]
		float GetRotationSpeed();
		[System.Runtime.CompilerServices.SpecialName]
		void SetRotationSpeed(float value);
		[System.Runtime.CompilerServices.SpecialName]
		FlagSet GetFlags();
		[System.Runtime.CompilerServices.SpecialName]
		void SetFlags(FlagSet value);
		[System.Runtime.CompilerServices.SpecialName]
		FlagSet GetMask();
		[System.Runtime.CompilerServices.SpecialName]
		void SetMask(FlagSet value);
		[System.Runtime.CompilerServices.SpecialName]
		bool IsLocked();
		[System.Runtime.CompilerServices.SpecialName]
		void SetLocked(bool value);
		[System.Runtime.CompilerServices.SpecialName]
		int GetPriority();
		[System.Runtime.CompilerServices.SpecialName]
		void SetPriority(int value);
		[System.Runtime.CompilerServices.SpecialName]
		System.Collections.Generic.List<Waypoint> GetWaypoints();
		void Teleport(UnityEngine.Vector3 position);
	}

	/// <summary>
	/// Each member is a single bit, combined with |. Example: Bit0 | Bit3 = 9. There is no named
	/// zero member, and no member uses bit 31, the sign bit of int.
	/// </summary>
	[System.Flags]
	public enum FlagSet
	{
		Bit0 = 1,
		Bit1 = 2,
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

	public delegate ConfigTables.ILoggerProvider TransformHandler(ConfigTables.ILogger logger);

	public delegate void SceneEventHandler(object sender, App.LoggerCreatedEventArgs e);

	public struct Bounds2
	{
		public UnityEngine.Vector2 Min;
		public UnityEngine.Vector2 Max;
	}

	public enum Marker
	{
		/// <summary>
		/// Both sentinels are negative and real markers run from 0 to 8, so value &gt;= 0
		/// identifies a real marker. default(Marker) is Marker0, not Unset.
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
		public UnityEngine.Mesh Mesh;
		public UnityEngine.Vector3 Offset;
	}
}
