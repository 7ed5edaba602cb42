/*
 * Binds PoolRouter to Lua under the type name ab.ObjectCreator, mostly as static functions that
 * forward spawn, preload and asset-bundle requests. These functions have no self, so their
 * arguments start at stack slot 1, unlike instance bindings that read self from slot 1. A
 * constructor binding also lets Lua create a PoolRouter, although every other member bound here is
 * static.
 */
using System;
using LuaInterface;
using UnityEngine;
using SLua;
using Game.Core;
using App.Clicks;

public class Lua_ObjectCreator : LuaObject
{
	public Lua_ObjectCreator()
	{
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int constructor(IntPtr l)
	{
		try
		{
			// Each call builds a new PoolRouter and pushes it, returning 1 for the one result.
			PoolRouter o = new PoolRouter();
			LuaObject.pushValue(l, o);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
		}
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int Create_s(IntPtr l)
	{
		try
		{
			SpawnRequest notify;
			// Slot 1 holds the SpawnRequest and slot 2 an integer priority, both handed straight
			// to PoolRouter.Spawn.
			LuaObject.checkType<SpawnRequest>(l, 1, out notify);
			int priority;
			LuaObject.checkType(l, 2, out priority);
			PoolRouter.Spawn(notify, priority);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
		}
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int LoadAsset_s(IntPtr l)
	{
		try
		{
			TaggedSpawnRequest notify;
			// Takes a TaggedSpawnRequest rather than the plain SpawnRequest used by Create_s and
			// PreLoad_s.
			LuaObject.checkType<TaggedSpawnRequest>(l, 1, out notify);
			PoolRouter.LoadAsset(notify);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
		}
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int PreLoad_s(IntPtr l)
	{
		try
		{
			SpawnRequest notify;
			LuaObject.checkType<SpawnRequest>(l, 1, out notify);
			PoolRouter.PreLoad(notify);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
		}
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int AddExtraLoadingSceneAssetBundleNames_s(IntPtr l)
	{
		try
		{
			string assetBundleName;
			LuaObject.checkType(l, 1, out assetBundleName);
			PoolRouter.AddExtraLoadingSceneAssetBundleNames(assetBundleName);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
		}
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int SetUiSpritePersistent_s(IntPtr l)
	{
		try
		{
			string resPath;
			LuaObject.checkType(l, 1, out resPath);
			bool isPersistent;
			// Slot 1 is the resource path and slot 2 the flag; both go to SetUiSpritePersistent
			// unchanged.
			LuaObject.checkType(l, 2, out isPersistent);
			PoolRouter.SetUiSpritePersistent(resPath, isPersistent);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
		}
		return 0;
	}

	public static void reg(IntPtr l)
	{
		LuaObject.getTypeTable(l, "ab.ObjectCreator");
		LuaObject.addMember(l, Create_s);
		LuaObject.addMember(l, LoadAsset_s);
		LuaObject.addMember(l, PreLoad_s);
		LuaObject.addMember(l, AddExtraLoadingSceneAssetBundleNames_s);
		LuaObject.addMember(l, SetUiSpritePersistent_s);
		// Passing constructor here is what lets Lua create a PoolRouter through this type.
		LuaObject.createTypeMetatable(l, constructor, typeof(PoolRouter));
	}
}
