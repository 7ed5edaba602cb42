/*
 * Binds a sharing manager to Lua as ScriptMain.SnsShareManager, and several Lua names reach C#
 * calls with different names. Startup runs Initialize, Initialize runs Authorize, Shutdown runs
 * ClearQrCache, and each ShowShareContentEditor variant reaches its own editor method. Methods
 * take the manager from stack slot 1 and string arguments from slot 2 onward, then return at most
 * one Lua value. Five write-only event properties attach Lua functions as response handlers, and
 * read-only properties report readiness flags and a numeric initialize state. Every wrapper
 * converts an exception into a Lua error with the exception's text.
 */
using System;
using SLua;
using LuaInterface;
using Game.Core;
public class Lua_SnsShareManager : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Startup(IntPtr l) {
		try {
			// The manager comes from stack slot 1, so Lua must call with colon syntax or pass the
			// instance first.
			ShareManager self=(ShareManager)checkSelf(l);
			// The Lua member Startup runs the manager's Initialize step, not a method named
			// Startup.
			self.Initialize();
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Initialize(IntPtr l) {
		try {
			ShareManager self=(ShareManager)checkSelf(l);
			// The Lua member Initialize reaches Authorize. Scripts that need the manager's
			// Initialize step call Startup instead.
			self.Authorize();
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Shutdown(IntPtr l) {
		try {
			ShareManager self=(ShareManager)checkSelf(l);
			// Within this wrapper, Shutdown does nothing but clear the QR cache.
			self.ClearQrCache();
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetQrCodeTextureByContent(IntPtr l) {
		try {
			ShareManager self=(ShareManager)checkSelf(l);
			System.String a1;
			checkType(l,2,out a1);
			UnityEngine.Texture2D v;
			// The content string from slot 2 becomes a Texture2D, which is handed back to Lua as
			// one object.
			v=self.CreateQrTexture(a1);
			pushValue(l,v);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetQrCodeSpriteByContent(IntPtr l) {
		try {
			ShareManager self=(ShareManager)checkSelf(l);
			System.String a1;
			checkType(l,2,out a1);
			UnityEngine.Sprite v;
			// Same input as the texture wrapper, but the result is a Sprite built by a separate
			// manager method.
			v=self.CreateQrSprite(a1);
			pushValue(l,v);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int ShowShareMenu(IntPtr l) {
		try {
			ShareManager self=(ShareManager)checkSelf(l);
			System.String a1;
			checkType(l,2,out a1);
			System.String a2;
			checkType(l,3,out a2);
			System.String a3;
			checkType(l,4,out a3);
			System.String a4;
			checkType(l,5,out a4);
			System.Boolean v;
			// Slots 2 to 5 map in order onto the four string parameters, and the boolean result is
			// the single Lua return value.
			v=self.ShareWithPlatformList(a1,a2,a3,a4);
			pushValue(l,v);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int ShowShareContentEditorSinaWeibo(IntPtr l) {
		try {
			ShareManager self=(ShareManager)checkSelf(l);
			System.String a1;
			checkType(l,2,out a1);
			System.String a2;
			checkType(l,3,out a2);
			System.String a3;
			checkType(l,4,out a3);
			System.String a4;
			checkType(l,5,out a4);
			System.Boolean v;
			// This wrapper and the three after it share the four-string signature. Each calls a
			// different manager method (Primary, Secondary, Tertiary, Quaternary), so the Lua name
			// alone chooses which editor opens.
			v=self.ShowShareEditorPrimary(a1,a2,a3,a4);
			pushValue(l,v);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int ShowShareContentEditorWeChat(IntPtr l) {
		try {
			ShareManager self=(ShareManager)checkSelf(l);
			System.String a1;
			checkType(l,2,out a1);
			System.String a2;
			checkType(l,3,out a2);
			System.String a3;
			checkType(l,4,out a3);
			System.String a4;
			checkType(l,5,out a4);
			System.Boolean v;
			v=self.ShowLinkEditorSecondary(a1,a2,a3,a4);
			pushValue(l,v);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int ShowShareContentEditorWeChatMovements(IntPtr l) {
		try {
			ShareManager self=(ShareManager)checkSelf(l);
			System.String a1;
			checkType(l,2,out a1);
			System.String a2;
			checkType(l,3,out a2);
			System.String a3;
			checkType(l,4,out a3);
			System.String a4;
			checkType(l,5,out a4);
			System.Boolean v;
			v=self.ShowLinkEditorTertiary(a1,a2,a3,a4);
			pushValue(l,v);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int ShowShareContentEditorWeChatFavorites(IntPtr l) {
		try {
			ShareManager self=(ShareManager)checkSelf(l);
			System.String a1;
			checkType(l,2,out a1);
			System.String a2;
			checkType(l,3,out a2);
			System.String a3;
			checkType(l,4,out a3);
			System.String a4;
			checkType(l,5,out a4);
			System.Boolean v;
			v=self.ShowLinkEditorQuaternary(a1,a2,a3,a4);
			pushValue(l,v);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int EscapeURL(IntPtr l) {
		try {
			ShareManager self=(ShareManager)checkSelf(l);
			System.String a1;
			checkType(l,2,out a1);
			System.String v;
			// The slot-2 string is escaped by the manager and returned to Lua as a string.
			// UnEscapeURL below applies the reverse call.
			v=self.EscapeUrl(a1);
			pushValue(l,v);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int UnEscapeURL(IntPtr l) {
		try {
			ShareManager self=(ShareManager)checkSelf(l);
			System.String a1;
			checkType(l,2,out a1);
			System.String v;
			v=self.UnescapeUrl(a1);
			pushValue(l,v);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_OnAuthResultEvent(IntPtr l) {
		try {
			ShareManager self=(ShareManager)checkSelf(l);
			ShareManager.ShareResponseHandler v;
			// op says how the Lua assignment applies: 0 replaces the whole handler, 1 appends v to
			// the invocation list, and 2 removes v. Any other value leaves AuthCallback untouched.
			int op=LuaDelegation.checkDelegate(l,2,out v);
			if(op==0) self.AuthCallback=v;
			else if(op==1) self.AuthCallback+=v;
			else if(op==2) self.AuthCallback-=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_OnShareResultEvent(IntPtr l) {
		try {
			ShareManager self=(ShareManager)checkSelf(l);
			ShareManager.ShareResponseHandler v;
			// The remaining event setters repeat this three-way op handling, each against its own
			// callback field.
			int op=LuaDelegation.checkDelegate(l,2,out v);
			if(op==0) self.ShareCallback=v;
			else if(op==1) self.ShareCallback+=v;
			else if(op==2) self.ShareCallback-=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_OnGetUserInfoResultEvent(IntPtr l) {
		try {
			ShareManager self=(ShareManager)checkSelf(l);
			ShareManager.ShareResponseHandler v;
			int op=LuaDelegation.checkDelegate(l,2,out v);
			// The Lua name OnGetUserInfoResultEvent writes to the ShowUserCallback field.
			if(op==0) self.ShowUserCallback=v;
			else if(op==1) self.ShowUserCallback+=v;
			else if(op==2) self.ShowUserCallback-=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_OnGetFriendsResultEvent(IntPtr l) {
		try {
			ShareManager self=(ShareManager)checkSelf(l);
			ShareManager.ShareResponseHandler v;
			int op=LuaDelegation.checkDelegate(l,2,out v);
			if(op==0) self.GetFriendsCallback=v;
			else if(op==1) self.GetFriendsCallback+=v;
			else if(op==2) self.GetFriendsCallback-=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_OnFollowFriendResultEvent(IntPtr l) {
		try {
			ShareManager self=(ShareManager)checkSelf(l);
			ShareManager.ShareResponseHandler v;
			int op=LuaDelegation.checkDelegate(l,2,out v);
			if(op==0) self.FollowFriendCallback=v;
			else if(op==1) self.FollowFriendCallback+=v;
			else if(op==2) self.FollowFriendCallback-=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Instance(IntPtr l) {
		try {
			// Instance is obtained by calling ShareManager.Instance() on every read from Lua, not
			// by reading a stored property.
			pushValue(l,ShareManager.Instance());
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_PlatformOk(IntPtr l) {
		try {
			ShareManager self=(ShareManager)checkSelf(l);
			// PlatformOk reports CanShare(), and InternalNetwork below reports CanAuthorize(). The
			// Lua names do not mirror the C# ones.
			pushValue(l,self.CanShare());
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_InternalNetwork(IntPtr l) {
		try {
			ShareManager self=(ShareManager)checkSelf(l);
			pushValue(l,self.CanAuthorize());
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_CurrentInitializeState(IntPtr l) {
		try {
			ShareManager self=(ShareManager)checkSelf(l);
			// The status enum is cast to int and pushed as a plain number, so Lua compares it
			// against numeric constants such as those in the InitializeState table.
			pushEnum(l,(int)self.GetStatus());
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_InitializedOk(IntPtr l) {
		try {
			ShareManager self=(ShareManager)checkSelf(l);
			pushValue(l,self.IsReady());
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_StoreShareImageOk(IntPtr l) {
		try {
			ShareManager self=(ShareManager)checkSelf(l);
			// StoreShareImageOk reads IsPlatformReady(), and LoadIconImageOk below reads
			// IsLogoShown().
			pushValue(l,self.IsPlatformReady());
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_LoadIconImageOk(IntPtr l) {
		try {
			ShareManager self=(ShareManager)checkSelf(l);
			pushValue(l,self.IsLogoShown());
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_CanUseNow(IntPtr l) {
		try {
			ShareManager self=(ShareManager)checkSelf(l);
			// CanUseNow forwards CanShareNow(), a separate check from CanShare() behind
			// PlatformOk.
			pushValue(l,self.CanShareNow());
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}
	static public void reg(IntPtr l) {
		// getTypeTable must run first because it pushes the table that the following addMember
		// calls fill and createTypeMetatable finishes.
		getTypeTable(l,"ScriptMain.SnsShareManager");
		addMember(l,Startup);
		addMember(l,Initialize);
		addMember(l,Shutdown);
		addMember(l,GetQrCodeTextureByContent);
		addMember(l,GetQrCodeSpriteByContent);
		addMember(l,ShowShareMenu);
		addMember(l,ShowShareContentEditorSinaWeibo);
		addMember(l,ShowShareContentEditorWeChat);
		addMember(l,ShowShareContentEditorWeChatMovements);
		addMember(l,ShowShareContentEditorWeChatFavorites);
		addMember(l,EscapeURL);
		addMember(l,UnEscapeURL);
		// Each event member has a null getter, so Lua can only assign handlers. The true flag
		// attaches it to instances.
		addMember(l,"OnAuthResultEvent",null,set_OnAuthResultEvent,true);
		addMember(l,"OnShareResultEvent",null,set_OnShareResultEvent,true);
		addMember(l,"OnGetUserInfoResultEvent",null,set_OnGetUserInfoResultEvent,true);
		addMember(l,"OnGetFriendsResultEvent",null,set_OnGetFriendsResultEvent,true);
		addMember(l,"OnFollowFriendResultEvent",null,set_OnFollowFriendResultEvent,true);
		// Instance is the only member registered with the false flag, making it reachable on the
		// type itself.
		addMember(l,"Instance",get_Instance,null,false);
		addMember(l,"PlatformOk",get_PlatformOk,null,true);
		addMember(l,"InternalNetwork",get_InternalNetwork,null,true);
		addMember(l,"CurrentInitializeState",get_CurrentInitializeState,null,true);
		addMember(l,"InitializedOk",get_InitializedOk,null,true);
		addMember(l,"StoreShareImageOk",get_StoreShareImageOk,null,true);
		addMember(l,"LoadIconImageOk",get_LoadIconImageOk,null,true);
		addMember(l,"CanUseNow",get_CanUseNow,null,true);
		// No parent type is passed here, unlike the trigger binding, and the null argument leaves
		// Lua without a constructor.
		createTypeMetatable(l,null, typeof(ShareManager));
	}
}
