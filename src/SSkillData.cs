/*
 * Row type built empty by DataTables.CreateWrapper. Beside IDSkill it holds ten sub-skill ids,
 * IDSkillSub0 to IDSkillSub9, settable only inside the class.
 */
using UnityEngine;
using System;

public class SSkillData 
{   
    public Int32 IDSkill{get;private set;}
	public Int32 IDSkillSub0{get;private set;}
	public Int32 IDSkillSub1{get;private set;}
	public Int32 IDSkillSub2{get;private set;}
	public Int32 IDSkillSub3{get;private set;}
	public Int32 IDSkillSub4{get;private set;}
	public Int32 IDSkillSub5{get;private set;}
	public Int32 IDSkillSub6{get;private set;}
	public Int32 IDSkillSub7{get;private set;}
	public Int32 IDSkillSub8{get;private set;}
	public Int32 IDSkillSub9{get;private set;}
}
