  /*
   * Binds a PlayerProfile object to Lua through SLua, so scripts can read and change its values
   * and subscribe to its change events. Each function follows the same path. checkSelf takes the
   * PlayerProfile from Lua stack slot 1, checkType reads any further arguments from slots 2 and 3,
   * the matching PlayerProfile method runs, and pushValue hands back any result. The int each
   * function returns is the count of values it pushed: 1 for getters and queries, and 0 otherwise.
   * reg must run on a Lua state before scripts use these names, because it builds the table that
   * maps each Lua-visible name to its function.
   */
  using System;
using SLua;
using LuaInterface;
using ConfigTables;
/// <summary>
/// Declares no fields. Every function works either on the PlayerProfile passed in from Lua or on
/// the static ChannelRouter.
/// </summary>
public class Lua_Client : LuaObject {
	/// <summary>
	/// Empty constructor. All bindings below are static and use no Lua_Client instance.
	/// </summary>
	public Lua_Client()
	{
	}

	/// <summary>
	/// Lua calls this as a method on a PlayerProfile. It runs Reset and pushes nothing, so the
	/// script gets no return value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Initialize(IntPtr l) {
		try {
			PlayerProfile self=(PlayerProfile)checkSelf(l);
			self.Reset();
			return 0;
		}
		catch(Exception e) {
			// luaL_error reports the exception's ToString text, including its stack trace, as a
			// Lua error. The return that follows only satisfies the C# return type, and every
			// binding below repeats this pattern.
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Reads argument 2 as a Byte index and pushes what GetSlot returns for it. For example,
	/// profile:TechCost(3) passes 3 to GetSlot and returns 1, so Lua receives exactly one value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int TechCost(IntPtr l) {
		try {
			PlayerProfile self=(PlayerProfile)checkSelf(l);
			Byte a1;
			checkType(l,2,out a1);
			var ret=self.GetSlot(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Reads a Byte index from slot 2 and an Int32 from slot 3, in that order, and passes both to
	/// SetSlot. Swapping the Lua arguments would change which slot is written and with what.
	/// Nothing is pushed back.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SetTechCost(IntPtr l) {
		try {
			PlayerProfile self=(PlayerProfile)checkSelf(l);
			Byte a1;
			checkType(l,2,out a1);
			Int32 a2;
			checkType(l,3,out a2);
			self.SetSlot(a1,a2);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Passes argument 2, read as Int64, to AddPrimaryValue instead of setting the value. set_Gold
	/// is the path that calls SetPrimaryValue. A negative argument is forwarded unchanged.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int ChangeGold(IntPtr l) {
		try {
			PlayerProfile self=(PlayerProfile)checkSelf(l);
			Int64 a1;
			checkType(l,2,out a1);
			self.AddPrimaryValue(a1);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Same shape as ChangeGold, but the Int64 amount goes to AddSecondaryValue. set_Diamond calls
	/// SetSecondaryValue instead.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int ChangeDiamond(IntPtr l) {
		try {
			PlayerProfile self=(PlayerProfile)checkSelf(l);
			Int64 a1;
			checkType(l,2,out a1);
			self.AddSecondaryValue(a1);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Same shape as ChangeGold, but the Int64 amount goes to AddTertiaryValue.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int ChangeWood(IntPtr l) {
		try {
			PlayerProfile self=(PlayerProfile)checkSelf(l);
			Int64 a1;
			checkType(l,2,out a1);
			self.AddTertiaryValue(a1);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Same shape as ChangeGold, but the Int64 amount goes to AddQuaternaryValue.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int ChangeVigour(IntPtr l) {
		try {
			PlayerProfile self=(PlayerProfile)checkSelf(l);
			Int64 a1;
			checkType(l,2,out a1);
			self.AddQuaternaryValue(a1);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Exposed to Lua under this name, but it only calls Flush on the profile. It takes no
	/// arguments beyond the object itself.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SendFailedMsg(IntPtr l) {
		try {
			PlayerProfile self=(PlayerProfile)checkSelf(l);
			self.Flush();
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Calls Discard on the profile. It is the counterpart that scripts reach next to
	/// SendFailedMsg, which calls Flush on the same object.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int ClearSendFailedMsg(IntPtr l) {
		try {
			PlayerProfile self=(PlayerProfile)checkSelf(l);
			self.Discard();
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Reads no self argument, so it works without a PlayerProfile on the stack. It pushes the
	/// static PlayerProfile.ChannelRouter, which reg exposes as the read-only Instance member.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Instance(IntPtr l) {
		try {
			pushValue(l,PlayerProfile.ChannelRouter);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Sets OnPrimaryChanged from Lua. There is no getter, so a script can assign or adjust this
	/// handler but cannot read it back.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_ChangeGoldHandler(IntPtr l) {
		try {
			PlayerProfile self=(PlayerProfile)checkSelf(l);
			System.Action v;
			// checkDelegate turns the Lua value at slot 2 into an Action and returns an op code.
			// Code 0 replaces the handler with v, 1 appends v, and 2 removes v. Any other code
			// leaves the handler untouched and still returns 0 to Lua.
			int op=LuaDelegation.checkDelegate(l,2,out v);
			if(op==0) self.OnPrimaryChanged=v;
			else if(op==1) self.OnPrimaryChanged+=v;
			else if(op==2) self.OnPrimaryChanged-=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Same assign, append and remove logic as set_ChangeGoldHandler, applied to
	/// OnSecondaryChanged.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_ChangeDiamondHandler(IntPtr l) {
		try {
			PlayerProfile self=(PlayerProfile)checkSelf(l);
			System.Action v;
			int op=LuaDelegation.checkDelegate(l,2,out v);
			if(op==0) self.OnSecondaryChanged=v;
			else if(op==1) self.OnSecondaryChanged+=v;
			else if(op==2) self.OnSecondaryChanged-=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_ChangeWoodHandler(IntPtr l) {
		try {
			PlayerProfile self=(PlayerProfile)checkSelf(l);
			System.Action v;
			int op=LuaDelegation.checkDelegate(l,2,out v);
			if(op==0) self.OnTertiaryChanged=v;
			else if(op==1) self.OnTertiaryChanged+=v;
			else if(op==2) self.OnTertiaryChanged-=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_ChangeVigourHandler(IntPtr l) {
		try {
			PlayerProfile self=(PlayerProfile)checkSelf(l);
			System.Action v;
			int op=LuaDelegation.checkDelegate(l,2,out v);
			if(op==0) self.OnQuaternaryChanged=v;
			else if(op==1) self.OnQuaternaryChanged+=v;
			else if(op==2) self.OnQuaternaryChanged-=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// The Lua name ChangeExpHandler targets OnMainChanged, the event paired with the Exp property,
	/// whose getter and setter use GetMainValue and SetMainValue.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_ChangeExpHandler(IntPtr l) {
		try {
			PlayerProfile self=(PlayerProfile)checkSelf(l);
			System.Action v;
			int op=LuaDelegation.checkDelegate(l,2,out v);
			if(op==0) self.OnMainChanged=v;
			else if(op==1) self.OnMainChanged+=v;
			else if(op==2) self.OnMainChanged-=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// The Lua name ChangeLevelHandler targets OnStageChanged, which pairs with the Level property
	/// because that property reads GetStage.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_ChangeLevelHandler(IntPtr l) {
		try {
			PlayerProfile self=(PlayerProfile)checkSelf(l);
			System.Action v;
			int op=LuaDelegation.checkDelegate(l,2,out v);
			if(op==0) self.OnStageChanged=v;
			else if(op==1) self.OnStageChanged+=v;
			else if(op==2) self.OnStageChanged-=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Unlike the other handler setters, this one expects a delegate that takes one Int32, because
	/// OnSlotChanged is an Action&lt;Int32&gt;. A Lua function bound here receives that integer.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_ChangeTechCostHandler(IntPtr l) {
		try {
			PlayerProfile self=(PlayerProfile)checkSelf(l);
			System.Action<Int32> v;
			int op=LuaDelegation.checkDelegate(l,2,out v);
			if(op==0) self.OnSlotChanged=v;
			else if(op==1) self.OnSlotChanged+=v;
			else if(op==2) self.OnSlotChanged-=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// The Lua property IsInited maps to IsLocked here and to SetLocked in set_IsInited. Renaming
	/// either side also requires updating the matching reg entry.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_IsInited(IntPtr l) {
		try {
			PlayerProfile self=(PlayerProfile)checkSelf(l);
			pushValue(l,self.IsLocked());
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_IsInited(IntPtr l) {
		try {
			PlayerProfile self=(PlayerProfile)checkSelf(l);
			Boolean v;
			checkType(l,2,out v);
			self.SetLocked(v);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// The Lua property GlobalId reads GetGroup, and its setter passes an Int32 from slot 2 to
	/// SetGroup.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_GlobalId(IntPtr l) {
		try {
			PlayerProfile self=(PlayerProfile)checkSelf(l);
			pushValue(l,self.GetGroup());
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_GlobalId(IntPtr l) {
		try {
			PlayerProfile self=(PlayerProfile)checkSelf(l);
			Int32 v;
			checkType(l,2,out v);
			self.SetGroup(v);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// The Lua property UserId reads GetPlayerChNo, and its setter writes an Int32 through
	/// SetPlayerChNo.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_UserId(IntPtr l) {
		try {
			PlayerProfile self=(PlayerProfile)checkSelf(l);
			pushValue(l,self.GetPlayerChNo());
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_UserId(IntPtr l) {
		try {
			PlayerProfile self=(PlayerProfile)checkSelf(l);
			Int32 v;
			checkType(l,2,out v);
			self.SetPlayerChNo(v);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// The Lua property Name reads GetOpenId. set_Name reads slot 2 as a string and passes it to
	/// SetOpenId.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Name(IntPtr l) {
		try {
			PlayerProfile self=(PlayerProfile)checkSelf(l);
			pushValue(l,self.GetOpenId());
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_Name(IntPtr l) {
		try {
			PlayerProfile self=(PlayerProfile)checkSelf(l);
			string v;
			checkType(l,2,out v);
			self.SetOpenId(v);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// The Lua property Level reads GetStage, while the Lua property Rights reads GetLevel. A
	/// script asking for Level therefore never reaches GetLevel.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Level(IntPtr l) {
		try {
			PlayerProfile self=(PlayerProfile)checkSelf(l);
			pushValue(l,self.GetStage());
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_Level(IntPtr l) {
		try {
			PlayerProfile self=(PlayerProfile)checkSelf(l);
			Int32 v;
			checkType(l,2,out v);
			self.SetStage(v);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// The Lua property Rights maps to GetLevel and SetLevel, both with Int32 values.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Rights(IntPtr l) {
		try {
			PlayerProfile self=(PlayerProfile)checkSelf(l);
			pushValue(l,self.GetLevel());
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_Rights(IntPtr l) {
		try {
			PlayerProfile self=(PlayerProfile)checkSelf(l);
			Int32 v;
			checkType(l,2,out v);
			self.SetLevel(v);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// The Lua property Exp reads GetMainValue. set_Exp reads an Int64 and replaces the value
	/// through SetMainValue; no add binding for it exists here.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Exp(IntPtr l) {
		try {
			PlayerProfile self=(PlayerProfile)checkSelf(l);
			pushValue(l,self.GetMainValue());
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_Exp(IntPtr l) {
		try {
			PlayerProfile self=(PlayerProfile)checkSelf(l);
			Int64 v;
			checkType(l,2,out v);
			self.SetMainValue(v);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// The Lua property Gold reads GetPrimaryValue. Assigning Gold replaces the value, while
	/// ChangeGold adds to it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Gold(IntPtr l) {
		try {
			PlayerProfile self=(PlayerProfile)checkSelf(l);
			pushValue(l,self.GetPrimaryValue());
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_Gold(IntPtr l) {
		try {
			PlayerProfile self=(PlayerProfile)checkSelf(l);
			Int64 v;
			checkType(l,2,out v);
			self.SetPrimaryValue(v);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Diamond(IntPtr l) {
		try {
			PlayerProfile self=(PlayerProfile)checkSelf(l);
			pushValue(l,self.GetSecondaryValue());
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_Diamond(IntPtr l) {
		try {
			PlayerProfile self=(PlayerProfile)checkSelf(l);
			Int64 v;
			checkType(l,2,out v);
			self.SetSecondaryValue(v);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// The Lua property Wood maps to GetTertiaryValue and SetTertiaryValue; ChangeWood is the
	/// adding path.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Wood(IntPtr l) {
		try {
			PlayerProfile self=(PlayerProfile)checkSelf(l);
			pushValue(l,self.GetTertiaryValue());
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_Wood(IntPtr l) {
		try {
			PlayerProfile self=(PlayerProfile)checkSelf(l);
			Int64 v;
			checkType(l,2,out v);
			self.SetTertiaryValue(v);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// The Lua property Vigour maps to GetQuaternaryValue and SetQuaternaryValue; ChangeVigour is
	/// the adding path.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Vigour(IntPtr l) {
		try {
			PlayerProfile self=(PlayerProfile)checkSelf(l);
			pushValue(l,self.GetQuaternaryValue());
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_Vigour(IntPtr l) {
		try {
			PlayerProfile self=(PlayerProfile)checkSelf(l);
			Int64 v;
			checkType(l,2,out v);
			self.SetQuaternaryValue(v);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// The Lua property GuideId reads GetMode, and its setter writes an Int32 through SetMode.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_GuideId(IntPtr l) {
		try {
			PlayerProfile self=(PlayerProfile)checkSelf(l);
			pushValue(l,self.GetMode());
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_GuideId(IntPtr l) {
		try {
			PlayerProfile self=(PlayerProfile)checkSelf(l);
			Int32 v;
			checkType(l,2,out v);
			self.SetMode(v);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Registers the functions above into one type table. Plain methods are added under their C#
	/// names. Properties get an explicit Lua name, a getter or null, a setter or null, and a flag
	/// marking them as static or instance members.
	/// </summary>
	static public void reg(IntPtr l) {
		// Opens the type table under this name. Every addMember call after it fills that table, so
		// the calls must come after this line and before createTypeMetatable.
		getTypeTable(l,"u.bh");
		addMember(l,Initialize);
		addMember(l,TechCost);
		addMember(l,SetTechCost);
		addMember(l,ChangeGold);
		addMember(l,ChangeDiamond);
		addMember(l,ChangeWood);
		addMember(l,ChangeVigour);
		addMember(l,SendFailedMsg);
		addMember(l,ClearSendFailedMsg);
		// The false flag registers Instance as static, matching get_Instance, which never calls
		// checkSelf. The null setter makes it read-only.
		addMember(l,"Instance",get_Instance,null,false);
		// Handler members pass a null getter, so they are write-only. The true flag marks them as
		// instance members that need a PlayerProfile as self.
		addMember(l,"ChangeGoldHandler",null,set_ChangeGoldHandler,true);
		addMember(l,"ChangeDiamondHandler",null,set_ChangeDiamondHandler,true);
		addMember(l,"ChangeWoodHandler",null,set_ChangeWoodHandler,true);
		addMember(l,"ChangeVigourHandler",null,set_ChangeVigourHandler,true);
		addMember(l,"ChangeExpHandler",null,set_ChangeExpHandler,true);
		addMember(l,"ChangeLevelHandler",null,set_ChangeLevelHandler,true);
		addMember(l,"ChangeTechCostHandler",null,set_ChangeTechCostHandler,true);
		// Each of these properties has both a getter and a setter, so scripts can read and assign
		// them on a PlayerProfile object.
		addMember(l,"IsInited",get_IsInited,set_IsInited,true);
		addMember(l,"GlobalId",get_GlobalId,set_GlobalId,true);
		addMember(l,"UserId",get_UserId,set_UserId,true);
		addMember(l,"Name",get_Name,set_Name,true);
		addMember(l,"Level",get_Level,set_Level,true);
		addMember(l,"Rights",get_Rights,set_Rights,true);
		addMember(l,"Exp",get_Exp,set_Exp,true);
		addMember(l,"Gold",get_Gold,set_Gold,true);
		addMember(l,"Diamond",get_Diamond,set_Diamond,true);
		addMember(l,"Wood",get_Wood,set_Wood,true);
		addMember(l,"Vigour",get_Vigour,set_Vigour,true);
		addMember(l,"GuideId",get_GuideId,set_GuideId,true);
		// Closes the table and ties it to the PlayerProfile type, with null passed in the
		// constructor position. It must stay last, after every member has been added.
		createTypeMetatable(l,null, typeof(PlayerProfile));
	}
}
