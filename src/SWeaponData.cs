/*
 * Row type built empty by DataTables.CreateWrapper. It holds a weapon's prefabs, icons, skill ids,
 * unlock costs and several named strings.
 */
using UnityEngine;
using System;

public class SWeaponData 
{   
    public Int32 IDWeapon{get;private set;}
	public string  RightPrefab{get;private set;}
	public string  LeftPrefab{get;private set;}
	public Int32 IDName{get;private set;}
	public string  Icon1{get;private set;}
	public UInt16 LockRange{get;private set;}
	/// <summary>
	/// Four numbered skill slots, 1 to 4, plus a separate IDSkillSpecial.
	/// </summary>
	public Int32 IDSkill1{get;private set;}
	public Int32 IDSkill2{get;private set;}
	public Int32 IDSkill3{get;private set;}
	public Int32 IDSkill4{get;private set;}
	public Int32 IDSkillSpecial{get;private set;}
	public Int32 UnLockLv{get;private set;}
	/// <summary>
	/// Four numbered pairs, 1 to 4; each UnLockItem goes with the UnLockNum of the same number.
	/// </summary>
	public Int32 UnLockItem1{get;private set;}
	public Int32 UnLockNum1{get;private set;}
	public Int32 UnLockItem2{get;private set;}
	public Int32 UnLockNum2{get;private set;}
	public Int32 UnLockItem3{get;private set;}
	public Int32 UnLockNum3{get;private set;}
	public Int32 UnLockItem4{get;private set;}
	public Int32 UnLockNum4{get;private set;}
	public string  IdleName{get;private set;}
	public string  RunName{get;private set;}
	public string  BeHitName{get;private set;}
	public string  DeathName{get;private set;}
	public string  FrzName{get;private set;}
	public string  Icon2{get;private set;}
}
