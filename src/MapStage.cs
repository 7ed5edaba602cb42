/*
 * Serializable map data exposed to Lua: a MapLib asset holds a map name, a count and a list of
 * stages, each with an index and a 2D position.
 */
using SLua;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
[CustomLuaClass]
public class MapStage
{
    //关卡索信
    public int index;
    public Vector2 position = Vector2.zero;
}

[System.Serializable]
[CustomLuaClass]
public class MapLib : ScriptableObject
{
    public int count;
    public List<MapStage> mapStageList = new List<MapStage>();
    public string mapName = string.Empty;

    public List<MapStage> MapStageList()
    {
        // Returns the live list, so changes made by the caller alter the asset's data.
        return mapStageList;
    }
}
