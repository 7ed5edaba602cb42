/*
 * Row type visible to Lua and built empty by DataTables.CreateWrapper. It holds one stage's files,
 * text ids, difficulty and rewards, all settable only inside the class.
 */
using UnityEngine;

[SLua.CustomLuaClass]
public class SStageData
{   
    public System.Int32 StageId{get;private set;}
    public System.Int32 StageType{get;private set;}
    public string  SceneFile{get;private set;}
    public string  DataFile{get;private set;}
    public string  ScriptFile{get;private set;}
    public System.Int32 NameId{get;private set;}
    public System.Int32 DescId{get;private set;}
    public System.Int32 TipsId{get;private set;}
    public System.Int32 RuleId{get;private set;}
    public System.Int32 Difficulty{get;private set;}
    public System.Int32 MiniLevel{get;private set;}
    /// <summary>
    /// The three exp fields split the reward by outcome: win, failed and draw.
    /// </summary>
    public System.Int32 WinRewardExp{get;private set;}
    public System.Int32 FailedRewardExp{get;private set;}
    public System.Int32 DrawRewardExp{get;private set;}
    public System.Int32 RewardCardId{get;private set;}
    public System.Int32 RewardCard{get;private set;}
    public System.Int32 RewardGold{get;private set;}
    public System.Int32 RewardMedalType{get;private set;}
    public System.Int32 RewardMedalCount{get;private set;}
    /// <summary>
    /// Holds another stage's StageId, so stages can be chained through this field.
    /// </summary>
    public System.Int32 PrevStage{get;private set;}
    public string  BGImage{get;private set;}
}
