/*
 * Decides whether levels from DataManager.Instance.LevelData are open to the player. It also
 * answers related questions for the UI: which level is next, which big map unlocks next, how many
 * levels are cleared, how many attempts remain, and display names. A level is either a big map
 * (BaseMapID 0) or a small map grouped under a big map through BaseMapID, and each has a
 * MapTypeSub: Normal, Hard, Event, LostIsLand, Guild or Nightmare. IsUnlockMap dispatches on those
 * two facts, and most paths compare the player's progress ID for that type against the target and
 * then apply the level's Opentype requirements. Every method is static and reads the shared
 * DataManager and PlayerInfomation singletons; only the two Reset methods write to them.
 */
#pragma warning restore 219
using UnityEngine;
using System.Collections.Generic;

//1.11章节通用
public class MapTool {
    //地图解锁协议判定
    public static bool IsUnlockMap(int _MapID) {
        bool _returnValue = false;
        // The guard must come first because the dictionary indexer on the next line would throw
        // for an ID that is not a key.
        if(!IsValidMapID(_MapID)) {
            return _returnValue;
        }
        LevelData _LevelData = DataManager.Instance.LevelData[_MapID];
        int _MapTypeSub = _LevelData.MapTypeSub;
        // BaseMapID 0 marks a big map; any other value names the big map this small map belongs
        // to. A sub type not listed in either chain is reported as locked.
        if(_LevelData.BaseMapID == 0) {
                    if(_MapTypeSub == (int)eMapTypeSub.Normal) {
                return IsUnlockMap_Big_Normal(_MapID);
            }else if(_MapTypeSub == (int)eMapTypeSub.Hard) {
                return IsUnlockMap_Big_Hard(_MapID);
            }else if(_MapTypeSub == (int)eMapTypeSub.Event) {
                return IsUnlock_Big_Event(_MapID);
            }else if(_MapTypeSub == (int)eMapTypeSub.LostIsLand) {
                return IsUnlock_Big_LostIsland(_MapID); //是否拜访过龙王
            }else if(_MapTypeSub == (int)eMapTypeSub.Guild) {
                return IsUnLock_Map_Guild(_MapID);
            }else if(_MapTypeSub == (int)eMapTypeSub.Nightmare) {
                return IsUnLock_Map_Nightmare(_MapID);
            }else{
                return false;
            }
        }else {
                    if(_MapTypeSub == (int)eMapTypeSub.Normal) {
                return IsUnlock_Map_SmallNormal(_MapID);
            }else if(_MapTypeSub == (int)eMapTypeSub.Hard) {
                return IsUnlock_Map_SmallHard(_MapID);
            }else if(_MapTypeSub == (int)eMapTypeSub.Event) {
                return IsUnlock_Map_SmallEvent(_MapID);
            }else if(_MapTypeSub == (int)eMapTypeSub.LostIsLand) {
                return IsUnlock_Map_SmallLostIsland(_MapID);
            }else if(_MapTypeSub == (int)eMapTypeSub.Guild) {
                return IsUnlock_Map_SmallGuild(_MapID);
            }else if(_MapTypeSub == (int)eMapTypeSub.Nightmare) {
                return IsUnlock_Map_SmallNightmare(_MapID);//噩梦
            }else{
                return false;
            }
        }
    }

    /// <summary>
    /// A big Normal map counts as open if the big map passes its own check, or if any small Normal
    /// map grouped under it is open. Every level in the table is scanned, and the first success
    /// returns.
    /// </summary>
    private static bool IsUnlockMap_Big_Normal(int _BaseMapID) {
             foreach(KeyValuePair<int,LevelData> pair in DataManager.Instance.LevelData) {
            if(pair.Value.Id == _BaseMapID) {
                if(IsUnLockMap_Big_Big(_BaseMapID)) {
                    return true;
                }
            }else if(pair.Value.BaseMapID == _BaseMapID) {
                if(IsUnlock_Map_SmallNormal(pair.Key)) {
                    return true;
                }
            }
        }
            return false;
    }

    /// <summary>
    /// Takes any level ID, looks up its base map, and checks whether that big map is open. An ID
    /// that is not in the table gives false, so small-map checks can call this first to require the
    /// enclosing big map.
    /// </summary>
    public static bool IsUnLockMap_Big_Big_Big(int _MapID) {
        if(!DataManager.Instance.LevelData.ContainsKey(_MapID)) {
            return false;
        }
        LevelData _LevelData = DataManager.Instance.LevelData[_MapID];
        return IsUnLockMap_Big_Big(_LevelData.BaseMapID);
    }

    /// <summary>
    /// GetCurrentMapID_Type indexes the table directly, so _MapID must already be a known key.
    /// </summary>
    private static bool IsUnLockMap_Big_Big(int _MapID) {
        bool _returnValue = false;
            // If progress in this map's type has moved past the big map's ID, the map is open with
            // no further checks. For example, progress 205 against a big map with ID 200 returns
            // true.
            if(GetCurrentMapID_Type(_MapID) > _MapID) {
                return true;
            }
            // Progress has not passed the big map, so only the Opentype requirements decide.
            if(Check_Condition_UnlockMap(_MapID)) {
                _returnValue = true;
            }
        return _returnValue;
    }

    /// <summary>
    /// Uses the same scan as the Normal case, with small maps judged by the Hard rules instead.
    /// </summary>
    private static bool IsUnlockMap_Big_Hard(int _BaseMapID) {
            foreach(KeyValuePair<int, LevelData> pair in DataManager.Instance.LevelData) {
            if(pair.Value.Id == _BaseMapID) {
                if(IsUnLockMap_Big_Big(_BaseMapID)) {
                    return true;
                }
            }else if(pair.Value.BaseMapID == _BaseMapID) {
                if(IsUnlock_Map_SmallHard(pair.Key)) {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// An event big map needs two things: its ID must be among the player's openMapIDs, and its own
    /// Opentype requirements must hold.
    /// </summary>
    private static bool IsUnlock_Big_Event(int _BaseMapID) {
        if(!PlayerInfomation.Instance.openMapIDs.ContainsKey(_BaseMapID)) {
            return false;
        }
            if(!Check_Condition_UnlockMap(_BaseMapID)) {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Gives the same answer for every big map of this type; it only tests whether LostIslandID is
    /// nonzero.
    /// </summary>
    private static bool IsUnlock_Big_LostIsland(int pMapID) {
        if(PlayerInfomation.Instance.LostIslandID == 0) {
            return false;
        }        
        return true;
    }

    /// <summary>
    /// Unlike Normal, Hard and Nightmare, the big map is never judged on its own here. It is open
    /// only when at least one guild small map under it passes IsUnlock_Map_SmallGuild.
    /// </summary>
    private static bool IsUnLock_Map_Guild(int _BaseMapID) {
        foreach(KeyValuePair<int, LevelData> pair in DataManager.Instance.LevelData) {
            if(pair.Value.BaseMapID == _BaseMapID) {
                if(IsUnlock_Map_SmallGuild(pair.Key)) {
                    return true;
                }
            }
        }
        return false;
    }

    //噩梦关卡解锁
    private static bool IsUnLock_Map_Nightmare(int _BaseMapID) {
        // Uses the Normal pattern: the big map opens through its own check or through any
        // Nightmare small map under it.
        foreach(KeyValuePair<int, LevelData> pair in DataManager.Instance.LevelData) {
            if(pair.Value.Id == _BaseMapID) {
                if(IsUnLockMap_Big_Big(_BaseMapID)) {
                    return true;
                }
            }else if(pair.Value.BaseMapID == _BaseMapID) {
                if(IsUnlock_Map_SmallNightmare(pair.Key)) {
                    return true;
                }
            }
        }
            return false;
        }

    /// <summary>
    /// Runs its gates in order. The precondition always holds for Normal. The enclosing big map
    /// must be open. The first Normal map is then allowed as soon as its requirements hold. Any
    /// other map must lie no further than the level after the player's latest cleared one.
    /// </summary>
    private static bool IsUnlock_Map_SmallNormal(int _MapID) {
        bool _returnValue = false;
        if(!Check_PreCondition_UnlockMap(_MapID)) {
            return false;
        }
        if(!IsUnLockMap_Big_Big_Big(_MapID)) {
            return false;
        }
        if(Check_IsUnlock_FirstMap(_MapID)) {
            if(Check_Condition_UnlockMap(_MapID)) {
                return true;
            }
        }
        // If MissionState is not a table key, for example before anything is cleared, only the
        // first-map path above can succeed.
        int _CurrentMapID = PlayerInfomation.Instance.MissionState;
        if(!IsValidMapID(_CurrentMapID)) {
            return false;
        }
        // Relies on IDs rising along the chain. If the latest cleared level has NextMapId 106,
        // target 106 passes and 107 fails.
        if(DataManager.Instance.LevelData[_CurrentMapID].NextMapId < _MapID) {
            return false;
        }
        if(Check_Condition_UnlockMap(_MapID)) {
            _returnValue = true;
        }
        return _returnValue;
    }

    /// <summary>
    /// Follows the Normal steps, with two differences. The precondition requires the level 10000
    /// lower to be cleared, and progress comes from MissionStateHard through GetCurrentMapID_Type.
    /// </summary>
    private static bool IsUnlock_Map_SmallHard(int _MapID) {
        if(!Check_PreCondition_UnlockMap(_MapID)) {
            return false;
        }        
        if(!IsUnLockMap_Big_Big_Big(_MapID)) {
            return false;
        }
        if(Check_IsUnlock_FirstMap(_MapID)) {
            if(Check_Condition_UnlockMap(_MapID)) {
                return true;
            }
        }
        int _CurrentMapID = GetCurrentMapID_Type(_MapID);
        if(!IsValidMapID(_CurrentMapID)) {
            return false;
        }
        if(DataManager.Instance.LevelData[_CurrentMapID].NextMapId < _MapID) {
            return false;
        }
        if(!Check_Condition_UnlockMap(_MapID)) {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Requires the event's big map to pass IsUnlock_Big_Event. The first level, which is base plus
    /// one, still needs its Opentype requirements. Later levels only need to lie within one step of
    /// the player's recorded event progress. After the progress comparison this returns true
    /// without running Check_Condition_UnlockMap again.
    /// </summary>
    private static bool IsUnlock_Map_SmallEvent(int _MapID) {
        if(!IsValidMapID(_MapID)) {
            return false;
        }        
        int _BaseMapID = DataManager.Instance.LevelData[_MapID].BaseMapID;
        if(!IsUnlock_Big_Event(_BaseMapID)) {
            return false;
        }
                if(Check_IsUnlock_FirstMap(_MapID)) {
            if(Check_Condition_UnlockMap(_MapID)) {
                return true;
            }
        }
        // GetEventMapID reads the progress recorded for this event's base map, or 0 if there is
        // none. When the result is 0, the IsValidMapID test below fails unless 0 is a table key.
        int _CurrentMapID = GetCurrentMapID_Type(_MapID);
        if(!IsValidMapID(_CurrentMapID)) {
            return false;
        }        
        if(DataManager.Instance.LevelData[_CurrentMapID].NextMapId < _MapID) {
            return false;
        }
                return true;
    }

    /// <summary>
    /// A Lost Island level is open when its ID is at or below the player's LostIslandID and its
    /// requirements hold. No next-map step is allowed here.
    /// </summary>
    private static bool IsUnlock_Map_SmallLostIsland(int _MapID) {
        if(PlayerInfomation.Instance.LostIslandID >= _MapID) {
            if(Check_Condition_UnlockMap(_MapID)) {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// A guild level is open when its ID is at or below the clan's CurrentMapID and its
    /// requirements hold.
    /// </summary>
    private static bool IsUnlock_Map_SmallGuild(int _MapID) {
        if(_MapID <= PlayerInfomation.Instance.Clan.CurrentMapID) {
            if(Check_Condition_UnlockMap(_MapID)) {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Matches the Hard steps, except that it does not also require the enclosing big map to be
    /// open.
    /// </summary>
    private static bool IsUnlock_Map_SmallNightmare(int _MapID) {
        if(!Check_PreCondition_UnlockMap(_MapID)) {
            return false;
        }
        if(Check_IsUnlock_FirstMap(_MapID)) {
            if(Check_Condition_UnlockMap(_MapID)) {
                return true;
            }
        }
        int _CurrentMapID = GetCurrentMapID_Type(_MapID);
        if(!IsValidMapID(_CurrentMapID)) {
            return false;
        }
        if(DataManager.Instance.LevelData[_CurrentMapID].NextMapId < _MapID) {
            return false;
        }
        if(Check_Condition_UnlockMap(_MapID)) {
            return true;
            }

        return false;
    }

    /// <summary>
    /// Answers whether _MapID is the entry level of its type. Callers still run
    /// Check_Condition_UnlockMap after a true result. Hard's first level also needs some Normal
    /// progress, and Nightmare's first level also needs some Hard progress. The event entry is the
    /// base map ID plus one. For Lost Island and Guild this returns the same comparison the
    /// small-map checks already use.
    /// </summary>
    private static bool Check_IsUnlock_FirstMap(int _MapID) {
        if(!IsValidMapID(_MapID)) {
            return false;
        }
        LevelData _LevelData = DataManager.Instance.LevelData[_MapID];
        if(_LevelData.MapTypeSub == (int)eMapTypeSub.Normal) {
            if (_MapID == GameEnum.FirstMapID) {
                return true;
            }
        }else if(_LevelData.MapTypeSub == (int)eMapTypeSub.Hard) {
            if(_MapID == GameEnum.FirstMapIDHard && PlayerInfomation.Instance.MissionState != 0) {
                return true;
            }
        }else if(_LevelData.MapTypeSub == (int)eMapTypeSub.Event) {
            int _BaseMapID = DataManager.Instance.LevelData[_MapID].BaseMapID;
            if(_MapID == (_BaseMapID + 1)) {
                return true;
            }
        }else if(_LevelData.MapTypeSub == (int)eMapTypeSub.LostIsLand) {
            return (PlayerInfomation.Instance.LostIslandID >= _MapID);
        }else if(_LevelData.MapTypeSub == (int)eMapTypeSub.Guild) {
            return _MapID <= PlayerInfomation.Instance.Clan.CurrentMapID;
        }else if(_LevelData.MapTypeSub == (int)eMapTypeSub.Nightmare) {
            return _MapID == GameEnum.FirstMapIDNightmare && PlayerInfomation.Instance.MissionStateHard != 0;
        }
		return false;
    }

    /// <summary>
    /// Maps a level's sub type to the progress field that tracks that type. An unknown sub type
    /// logs an error and yields 0. The level must be a table key, because it is indexed without a
    /// check.
    /// </summary>
    private static int GetCurrentMapID_Type(int _MapID) {
        LevelData _LevelData = DataManager.Instance.LevelData[_MapID];
        int _MapTypeSub = _LevelData.MapTypeSub;
        if(_MapTypeSub == (int)eMapTypeSub.Normal) {
            return PlayerInfomation.Instance.MissionState;
        }else if(_MapTypeSub == (int)eMapTypeSub.Hard) { 
            return PlayerInfomation.Instance.MissionStateHard;
        }else if(_MapTypeSub == (int)eMapTypeSub.Event) {
            return GetEventMapID(_MapID);
        }else if(_MapTypeSub == (int)eMapTypeSub.LostIsLand) {
            return PlayerInfomation.Instance.LostIslandID;
        }else if(_MapTypeSub == (int)eMapTypeSub.Guild) {
            return PlayerInfomation.Instance.Clan.CurrentMapID;
        }else if(_MapTypeSub == (int)eMapTypeSub.Nightmare) {
            return PlayerInfomation.Instance.MissionStatenigHtmare;
        }
        Debug.LogError("_MapID:" + _MapID + " Error ID");
        return 0;
    }

    //关卡解锁检查前置条件
    private static bool Check_Condition_UnlockMap(int _MapID) {
        // Every requirement in Opentype must hold, and the first failure stops the loop. An empty
        // Opentype, or one with only unrecognised keys, returns true. An unknown map ID returns
        // false.
        bool _returnValue = false;
        if(!IsValidMapID(_MapID)) {
            return _returnValue;
        }
        LevelData _LevelData = DataManager.Instance.LevelData[_MapID];
        _returnValue = true;
        // Key 1 names a level that must already be cleared, 2 is a minimum player Level, 3 is a
        // minimum clan level, and 4 is a minimum VIP level.
        foreach(KeyValuePair<int, int> pair in _LevelData.Opentype) {
            if(pair.Key == 1) {
                if(!Check_MapID_Pass(pair.Value))  {  //上一个关卡是否已打完
                    _returnValue = false;
                    break;
                }
            }else if(pair.Key == 2) {
                if(PlayerInfomation.Instance.Level < pair.Value) { //等级不足
                    _returnValue = false;
                    break;
                }
            }else if(pair.Key == 3) {//公会等级不足
                // A player with no clan fails any guild-level requirement instead of being
                // dereferenced.
                if(PlayerInfomation.Instance.Clan == null || PlayerInfomation.Instance.Clan.Level < pair.Value) {
                    _returnValue = false;
                    break;
                }
            }else if(pair.Key == 4) {//VIP等级不足
                if(PlayerInfomation.Instance.VIPLevel < pair.Value) {
                    _returnValue = false;
                    break;
                }
            }

        }
        return _returnValue;
    }

    //地图解锁检查前置关卡
    public static bool Check_PreCondition_UnlockMap(int _MapID) {
        // Normal levels have no prerequisite. Hard and Nightmare levels require the level 10000
        // lower to be cleared. Every other type, and any unknown ID, returns false.
        bool _returnValue = false;
        if (!IsValidMapID(_MapID))
            return _returnValue;
        LevelData _LevelData = DataManager.Instance.LevelData[_MapID];
        if(_LevelData.MapTypeSub == (int)eMapTypeSub.Normal) {
            return true;
        }if(_LevelData.MapTypeSub == (int)eMapTypeSub.Hard) {
            return Check_MapID_Pass(_MapID - 10000);
        }if(_LevelData.MapTypeSub == (int)eMapTypeSub.Nightmare) {
            return Check_MapID_Pass(_MapID - 10000);
        }
        return _returnValue;
    }

    /// <summary>
    /// Returns the player's progress level in the event that contains _MapID, keyed by that event's
    /// base map ID. It returns 0 when no event info exists or the event has no entry. _MapID must
    /// be a table key, because it is indexed without a check.
    /// </summary>
    public static int GetEventMapID(int _MapID) {
        if(PlayerInfomation.Instance.EventMapLevelInfo == null) {
            return 0;
        }
        LevelData _LevelData = DataManager.Instance.LevelData[_MapID];
        if(!PlayerInfomation.Instance.EventMapLevelInfo.ContainsKey(_LevelData.BaseMapID))
            {
        return 0;
    }         
        int _returnValue = PlayerInfomation.Instance.EventMapLevelInfo[_LevelData.BaseMapID];
          return _returnValue;
            }
             

    /// <summary>
    /// Normal, Hard and Nightmare levels count as cleared when the matching progress value is at or
    /// above the ID. Event, Lost Island and Guild levels always count as cleared. A failed progress
    /// test falls through to the final false, because the later type tests cannot match.
    /// </summary>
    private static bool Check_MapID_Pass(int _MapID) {
        if(!IsValidMapID(_MapID)) {
            return false;
        }
        LevelData _LevelData = DataManager.Instance.LevelData[_MapID];
        if(_LevelData.MapTypeSub == (int)eMapTypeSub.Normal) {
            if(PlayerInfomation.Instance.MissionState >= _MapID) {
                return true;
            }
        }if(_LevelData.MapTypeSub == (int)eMapTypeSub.Hard) {
            if(PlayerInfomation.Instance.MissionStateHard >= _MapID) {
                return true;
            }
        }if(_LevelData.MapTypeSub == (int)eMapTypeSub.Event) {//活动基础关卡解锁方式
            return true;
        }if(_LevelData.MapTypeSub == (int)eMapTypeSub.LostIsLand) {//龙王关卡解锁方式
            return true;
        }if(_LevelData.MapTypeSub == (int)eMapTypeSub.Guild) {//帮派关卡解锁方式
            return true;
        }if(_LevelData.MapTypeSub == (int)eMapTypeSub.Nightmare) {
            if(PlayerInfomation.Instance.MissionStatenigHtmare >= _MapID) {
                return true;
            }
        }
       return false;
            }

    /// <summary>
    /// Used throughout as the guard before indexing LevelData, since the indexer throws on a
    /// missing key.
    /// </summary>
    public static bool IsValidMapID(int _MapID) {
        if(DataManager.Instance.LevelData.ContainsKey(_MapID)) {
            return true;
        }else {
            return false;
        }
    }

    /// <summary>
    /// True only for the three campaign types: Normal, Hard and Nightmare. An unknown ID returns
    /// false.
    /// </summary>
    public static bool IsPveMap(int _MapID) {
        if(!IsValidMapID(_MapID)) {
            return false;
        }
        LevelData _LevelData = DataManager.Instance.LevelData[_MapID];
        if(_LevelData.MapTypeSub == (int)eMapTypeSub.Normal ||
           _LevelData.MapTypeSub == (int)eMapTypeSub.Hard ||
           _LevelData.MapTypeSub == (int)eMapTypeSub.Nightmare ) { 
            return true;
        }else {
            return false;
        }
    }

    /// <summary>
    /// Shows one popup explaining why _MapID is locked. When the level lies beyond the player's
    /// reach, it names a level whose NextMapId is this one, taking the first found in dictionary
    /// order. Otherwise, or if no such level exists, it reports the first recognised Opentype
    /// requirement. With no recognised requirement, nothing is shown.
    /// </summary>
    public static void LockMapTips(int _MapID) {//共用地图解锁
        if(!IsLockCurrentMap(_MapID)) {
            foreach(KeyValuePair<int, LevelData> pair in DataManager.Instance.LevelData) {//普通难度解锁方式
                LevelData _LevelData = pair.Value;
                if(_LevelData.NextMapId == _MapID) {
                    string _LevelName = DataManager.Instance.LevelData[_LevelData.Id].Name;
                    PanelManagerCtrl.ShowPopup(string.Format(StringLoc.Loc("tTip_LockNormalMap"), _LevelName));
                    return;
                }
            }
        }
        // _MapID must be a table key here, because the indexer is used without a check.
        LevelData _CurrentLevelData = DataManager.Instance.LevelData[_MapID];//困难难度及活动解锁方式
        foreach(KeyValuePair<int, int> _OpenData in _CurrentLevelData.Opentype) {
            int _LockType = _OpenData.Key;
            int _LockValue = _OpenData.Value;
            // Only the first recognised entry is reported, even if several requirements are unmet.
            if(_LockType == LevelData.Opentype_MapID) {
                string _LevelName = DataManager.Instance.LevelData[_LockValue].Name;
                PanelManagerCtrl.ShowPopup(string.Format(StringLoc.Loc("tTip_LockNormalMap"), _LevelName));
                return;
            }else if(_LockType == LevelData.Opentype_Level) {
            
                PanelManagerCtrl.ShowPopup(string.Format(StringLoc.Loc("tTip_LockNormalForLevel"), _LockValue));
                
                return;
            }else if(_LockType == LevelData.Opentype_GuildLevel) {
            
                PanelManagerCtrl.ShowPopup(string.Format(StringLoc.Loc("tTip_LockNormalForGuild"), _LockValue));
                
                return;
            }else if(_LockType == LevelData.Opentype_VIPLevel) {
                PanelManagerCtrl.ShowPopup(string.Format(StringLoc.Loc("tTip_LockNormalForVIPLevel"), _LockValue));
                return;
            }
        }
    }
        //是否地图为我最新解锁下一个地图，（大部分地图锁了是不下的）
    public static bool IsLockCurrentMap(int _MapID) {
        // Returns true when a small map lies at or before the next level after the player's
        // progress in its type. Big maps always return false. An unrecognised sub type leaves the
        // progress at 0, which then has to pass IsValidMapID.
        bool _returnValue = false;
        if(!DataManager.Instance.LevelData.ContainsKey(_MapID))
            return _returnValue;
        LevelData _LevelData = DataManager.Instance.LevelData[_MapID];
        int _MapTypeSub = _LevelData.MapTypeSub;
        int _CurrentMapID = 0;
        if(_LevelData.BaseMapID == 0) {
            return false;
        }else {
                    if(_MapTypeSub == (int)eMapTypeSub.Normal) {
                _CurrentMapID = PlayerInfomation.Instance.MissionState;
            }else if(_MapTypeSub == (int)eMapTypeSub.Hard) {
                _CurrentMapID = PlayerInfomation.Instance.MissionStateHard;
            }else if(_MapTypeSub == (int)eMapTypeSub.Event) {
                _CurrentMapID = GetEventMapID(_MapID);
            }else if(_MapTypeSub == (int)eMapTypeSub.LostIsLand) {
                _CurrentMapID = PlayerInfomation.Instance.LostIslandID;
            }else if(_MapTypeSub == (int)eMapTypeSub.Guild) {
                _CurrentMapID = PlayerInfomation.Instance.Clan.CurrentMapID;
            }else if(_MapTypeSub == (int)eMapTypeSub.Nightmare) {
                _CurrentMapID = PlayerInfomation.Instance.MissionStatenigHtmare;
            }
        }
        // Missing progress, such as 0 before any clear or an event with no record, makes the level
        // count as not current.
        if(!IsValidMapID(_CurrentMapID)) {
            return false;
        }
        if(DataManager.Instance.LevelData[_CurrentMapID].NextMapId < _MapID) {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Returns true only for the exact level the player should play next. With no progress (0),
    /// that is the type's first level, or base map plus one for events. Otherwise it is the
    /// NextMapId of the progress level. For Lost Island and Guild, the progress ID itself is
    /// compared.
    /// </summary>
    public static bool IsNewMap(int _MapID) {
        if(!IsValidMapID(_MapID)) {
            return false;
        }
        LevelData _LevelData = DataManager.Instance.LevelData[_MapID];
        int _MapTypeSub = _LevelData.MapTypeSub;
        if(_MapTypeSub == (int)eMapTypeSub.Normal) {
            if(PlayerInfomation.Instance.MissionState == 0) {
                if(_MapID == GameEnum.FirstMapID) {
                    return true;
                }else {
                    return false;
                }
            }else {
                // MissionState is indexed without a check, so a nonzero value must be a table key.
                return _MapID == DataManager.Instance.LevelData[PlayerInfomation.Instance.MissionState].NextMapId;
            }
            
        }else if(_MapTypeSub == (int)eMapTypeSub.Hard) {
            if(PlayerInfomation.Instance.MissionStateHard == 0) {
                if(_MapID == GameEnum.FirstMapIDHard) {
                    return true;
                }else {
                    return false;
                }
            }else {
                return _MapID == DataManager.Instance.LevelData[PlayerInfomation.Instance.MissionStateHard].NextMapId;
            }             
        }else if(_MapTypeSub == (int)eMapTypeSub.Event) {
            int _EventMapID = GetEventMapID(_MapID);
            if(_EventMapID == 0) {
                int _BaseMapID = DataManager.Instance.LevelData[_MapID].BaseMapID;
                int _FirstMapID = _BaseMapID + 1;
                if(_MapID == _FirstMapID) {
                    return true;
                }else {
                    return false;
                }
            }else {
                if(DataManager.Instance.LevelData[_EventMapID].NextMapId == _MapID) {
                    return true;
                }else {
                    return false;
                }
            }
        }else if(_MapTypeSub == (int)eMapTypeSub.LostIsLand) {//龙王
            return _MapID == PlayerInfomation.Instance.LostIslandID;
        }else if(_MapTypeSub == (int)eMapTypeSub.Guild) {//帮派
            return _MapID == PlayerInfomation.Instance.Clan.CurrentMapID;
        }else if(_MapTypeSub == (int)eMapTypeSub.Nightmare) {//噩梦
            if(PlayerInfomation.Instance.MissionStatenigHtmare == 0) {
                if(_MapID == GameEnum.FirstMapIDNightmare) {
                    return true;
                }else {
                    return false;
                }
            }else {
                return _MapID == DataManager.Instance.LevelData[PlayerInfomation.Instance.MissionStatenigHtmare].NextMapId;
            }             
        }
        return false;
    }

    /// <summary>
    /// Returns true when the following level belongs to a different base map, meaning _MapID is the
    /// last of its group. A missing next level gives false. _MapID itself is indexed without a
    /// check.
    /// </summary>
    public static bool MapBaseIdIsSome(int _MapID) { 
        LevelData _LevelData = DataManager.Instance.LevelData[_MapID];
        if(!DataManager.Instance.LevelData.ContainsKey(_LevelData.NextMapId)) {
            return false;
        }
        LevelData _NextLevelData = DataManager.Instance.LevelData[_LevelData.NextMapId];
        if(_NextLevelData.BaseMapID != _LevelData.BaseMapID) {
            return true;
        }else {
            return false;
        }
    }

    /// <summary>
    /// Reports whether the level is an Event level; unknown IDs give false.
    /// </summary>
    public static bool IsEventMap(int _MapID) {
        if(!IsValidMapID(_MapID)) {
            return false;
        }
        return DataManager.Instance.LevelData[_MapID].MapTypeSub == (int)eMapTypeSub.Event;
    }

    /// <summary>
    /// Reports whether the level is a Lost Island level; unknown IDs give false.
    /// </summary>
    public static bool IsLostIsland(int _MapID) {
        if(!IsValidMapID(_MapID)) {
            return false;
        }
        return DataManager.Instance.LevelData[_MapID].MapTypeSub == (int)eMapTypeSub.LostIsLand;
            }

        /// <summary>
        /// Gives the same result as IsPveMap: true for Normal, Hard and Nightmare, false for
        /// unknown IDs.
        /// </summary>
        public static bool IsPVEType(int _MapID) {
        if(!IsValidMapID(_MapID)) {
            return false;
        }
        int _LevelData = DataManager.Instance.LevelData[_MapID].MapTypeSub;
        if(_LevelData == (int)eMapTypeSub.Normal ||
            _LevelData == (int)eMapTypeSub.Hard ||
            _LevelData == (int)eMapTypeSub.Nightmare) {
            return true;
        }else {
            return false;
        }
    }

    /// <summary>
    /// Collects every big map of the given type, then picks a reference ID: the level after the
    /// player's progress if that level is open, otherwise the progress level itself. It returns the
    /// smallest big map ID above that reference, or 0 if none exists. With big maps 100, 200 and
    /// 300 and a reference of 150, the result is 200.
    /// </summary>
    public static int UnlockNextBaseMapIDInType(int _MapType) { //获得新解锁大地图，即根据字典里存的大地图
            // The dictionary acts only as a set of big map IDs; the key and value are the same.
            Dictionary<int, int> _cache_dic = new Dictionary<int, int>();
            foreach(KeyValuePair<int, LevelData> pair in DataManager.Instance.LevelData) {
            LevelData _LevelData = pair.Value;
            if(_LevelData.BaseMapID == 0 && _MapType == _LevelData.MapTypeSub) {
                if(!_cache_dic.ContainsKey(_LevelData.Id)) {
                    _cache_dic.Add(_LevelData.Id, _LevelData.Id);
                }
            }
        } 
            // For Event, Lost Island and unrecognised types this stays 0, so the smallest big map
            // of the type is returned. The same happens for Guild when the clan's CurrentMapID is
            // not a table key.
            int _CheckMapID = 0;
        if(_MapType == (int)eMapTypeSub.Normal) {
            if(PlayerInfomation.Instance.MissionState == 0) {
                _CheckMapID = GameEnum.FirstMapID;
                } else {
                _CheckMapID = DataManager.Instance.LevelData[PlayerInfomation.Instance.MissionState].NextMapId;
                if(!IsUnlockMap(_CheckMapID)) {
                    _CheckMapID = PlayerInfomation.Instance.MissionState;
                }
            }
            }else if(_MapType == (int)eMapTypeSub.Hard) {
                    if(PlayerInfomation.Instance.MissionStateHard == 0) {
                _CheckMapID = GameEnum.FirstMapIDHard;
                } else {
                _CheckMapID = DataManager.Instance.LevelData[PlayerInfomation.Instance.MissionStateHard].NextMapId;
                if(!IsUnlockMap(_CheckMapID)) {
                    _CheckMapID = PlayerInfomation.Instance.MissionStateHard;
                }
                    }
            }else if(_MapType == (int)eMapTypeSub.Guild) { 
            if(DataManager.Instance.LevelData.ContainsKey(PlayerInfomation.Instance.Clan.CurrentMapID)) {
                _CheckMapID = DataManager.Instance.LevelData[PlayerInfomation.Instance.Clan.CurrentMapID].NextMapId;
                if(!IsUnlockMap(_CheckMapID)) {
                    _CheckMapID = PlayerInfomation.Instance.Clan.CurrentMapID;
                }
                }
		}else if(_MapType == (int)eMapTypeSub.Nightmare) {//噩梦
            if(PlayerInfomation.Instance.MissionStatenigHtmare == 0) {
                _CheckMapID = GameEnum.FirstMapIDNightmare;
            } else {
                _CheckMapID = DataManager.Instance.LevelData[PlayerInfomation.Instance.MissionStatenigHtmare].NextMapId;
                if(!IsUnlockMap(_CheckMapID)) {
                    _CheckMapID = PlayerInfomation.Instance.MissionStatenigHtmare;
                }
            }
        }
            List<int> _ValueList = new List<int>(_cache_dic.Values);
        // The ascending sort makes the loop below return the smallest qualifying ID.
        _ValueList.Sort(delegate(int a, int b) {
            return a.CompareTo(b);
        });
        for(int i = 0; i < _ValueList.Count; i++) {
            if(_ValueList[i] > _CheckMapID) {
                return _ValueList[i];
            }
        }
            return 0;
        }

    /// <summary>
    /// Counts the levels that have a star value above zero in the same base group, together with
    /// the groups whose base is 10000 or 20000 higher. A big map uses its own ID as the base. The
    /// result is a count of levels, not a sum of stars. Event, Lost Island and Guild levels give 0,
    /// as do missing star info and unknown IDs.
    /// </summary>
    public static int GetMapStart(int _MapID) {
        if(PlayerInfomation.Instance.MapStarInfo == null) {
            return 0;
        }
        if(!DataManager.Instance.LevelData.ContainsKey(_MapID)) {
            return 0;
        }
        int _Count = 0;
        LevelData _LevelData = DataManager.Instance.LevelData[_MapID];
        int _BaseMapID = _LevelData.BaseMapID;
        if(_LevelData.BaseMapID == 0) {
            _BaseMapID = _LevelData.Id;
        }
        if(_LevelData.MapTypeSub == (int)eMapTypeSub.Hard ||
            _LevelData.MapTypeSub == (int)eMapTypeSub.Nightmare ||
            _LevelData.MapTypeSub == (int)eMapTypeSub.Normal) {
            foreach(KeyValuePair<int, LevelData> pair in DataManager.Instance.LevelData) {
                LevelData _ChildLevelData = pair.Value;
                bool _ContainsID = PlayerInfomation.Instance.MapStarInfo.ContainsKey(_ChildLevelData.Id);
                if(_ContainsID && PlayerInfomation.Instance.MapStarInfo[_ChildLevelData.Id] > 0 && _BaseMapID == _ChildLevelData.BaseMapID) {
                    _Count++;
                }else if(_ContainsID && PlayerInfomation.Instance.MapStarInfo[_ChildLevelData.Id] > 0 && _BaseMapID + 10000 == _ChildLevelData.BaseMapID) {
                    _Count++;
                }else if(_ContainsID && PlayerInfomation.Instance.MapStarInfo[_ChildLevelData.Id] > 0 && _BaseMapID + 20000 == _ChildLevelData.BaseMapID) {
                    _Count++;
                }
            }
        }else {//活动关卡
        }
        return _Count;
    }

    /// <summary>
    /// Returns the IDs of all levels whose BaseMapID equals the argument. An argument of 0
    /// therefore lists every big map.
    /// </summary>
    public static List<int> GetSomeBaseMapList(int _BaseMapID) {
        List<int> _OtherList = new List<int>();
        _OtherList.Clear();
        foreach(KeyValuePair<int,LevelData> pair in DataManager.Instance.LevelData) {
            if(pair.Value.BaseMapID == _BaseMapID) {
                    _OtherList.Add(pair.Value.Id);
                }
            }
        return _OtherList;
    }

    /// <summary>
    /// For Normal, returns the next level after MissionState if it is open. Otherwise it returns
    /// the progress level, or FirstMapID when there is no progress. Every other type, Hard
    /// included, returns 0.
    /// </summary>
    public static int CanBattleMapIDMax(int _MapType) {
        int _CanBattleMapID = 0;
        int _CheckMapID = 0;
        if(_MapType == (int)eMapTypeSub.Normal) {
            _CanBattleMapID = PlayerInfomation.Instance.MissionState;
            // MapNextID turns a progress of 0 into FirstMapID, so a new player is checked against
            // the first level.
            int _NextMapID = MapNextID(_CanBattleMapID);
            if(IsUnlockMap(_NextMapID)) {
                return _NextMapID;
            } else {
                int _FinalMapID = _CanBattleMapID == 0 ? GameEnum.FirstMapID : _CanBattleMapID;
                return _FinalMapID;
            }
            }else if(_MapType == (int)eMapTypeSub.Hard) {
            _CanBattleMapID = PlayerInfomation.Instance.MissionStateHard;
               }
            return _CheckMapID;
        }

    /// <summary>
    /// Works like CanBattleMapIDMax but skips the unlock test: any nonzero Normal progress returns
    /// the following ID directly. Other types return 0.
    /// </summary>
    public static int CanBattleMapIDMax01(int _MapType) {
        int _CanBattleMapID = 0;
        int _CheckMapID = 0;
        if(_MapType == (int)eMapTypeSub.Normal) {
            _CanBattleMapID = PlayerInfomation.Instance.MissionState;
            int _NextMapID = MapNextID(_CanBattleMapID);
            if(_CanBattleMapID !=0) {
                return _NextMapID;
            } else {
                int _FinalMapID = _CanBattleMapID == 0 ? GameEnum.FirstMapID : _CanBattleMapID;
                return _FinalMapID;
            }
        }else if(_MapType == (int)eMapTypeSub.Hard) {
            _CanBattleMapID = PlayerInfomation.Instance.MissionStateHard;
        }
        return _CheckMapID;
    }
    /// <summary>
    /// Returns null for an unknown ID, so the helpers below can default to an empty string.
    /// </summary>
    public static LevelData GetLevelData(int _mapID) {
        if(DataManager.Instance.LevelData.ContainsKey(_mapID)) {
            return DataManager.Instance.LevelData[_mapID];
        }
        return null;
    }

    public static string MapName(int _mapID) {
        LevelData _data = GetLevelData(_mapID);
        if(_data != null) {
            return _data.Name;
        }
        return string.Empty;
    }

    /// <summary>
    /// Looks up the name of the level's base map. For a big map, BaseMapID is 0, so the result is
    /// empty unless 0 is a table key.
    /// </summary>
    public static string BaseEventName(int _mapID) {
        LevelData _data = GetLevelData(_mapID);
        if(_data != null) {
            return MapName(_data.BaseMapID);
        }
        return string.Empty;
    }

    public static string MapIconName(int _mapID) {
        LevelData _data = GetLevelData(_mapID);
        if(_data != null) {
            return _data.MapIcon;
        }
        return string.Empty;
    }

    //下一个关卡
    public static int MapNextID(int _mapID) {
        // Progress 0 means nothing is cleared, so the next level is the Normal first level. An
        // unknown ID is returned unchanged.
        if(_mapID == 0) { //第一关
            return GameEnum.FirstMapID;
        }
        LevelData _data = GetLevelData(_mapID);
        if(_data != null) {
            return _data.NextMapId;
        }
        return _mapID;
    }

    /// <summary>
    /// Lists the big maps of the given type, leaving out ID 10000. Order follows the dictionary's
    /// enumeration.
    /// </summary>
    public static List<int> BigMapList(int _MapType) {
        List<LevelData> _list = new List<LevelData>(DataManager.Instance.LevelData.Values);
        List<int> _cache_list = new List<int>();
        for(int i = 0; i < _list.Count; i++) {
            LevelData _data = _list[i];
            if(_MapType == _data.MapTypeSub && _data.BaseMapID == 0 && _data.Id != 10000) {
                _cache_list.Add(_data.Id);
            }
        }   
        return _cache_list;
    }

    /// <summary>
    /// Lists every small map of the given type, that is, every level with a nonzero BaseMapID.
    /// </summary>
    public static List<int> SmallMapList(int _MapType) {
        List<LevelData> _list = new List<LevelData>(DataManager.Instance.LevelData.Values);
        List<int> _cache_list = new List<int>();
        for(int i = 0; i < _list.Count; i++) {
            LevelData _data = _list[i];
            if(_MapType == _data.MapTypeSub && _data.BaseMapID != 0) {
                _cache_list.Add(_data.Id);
            }
        }     
         return _cache_list;
    }

            /// <summary>
            /// Takes a big map ID and counts cleared levels under it, including the counterparts at
            /// +10000 and +20000.
            /// </summary>
            public static int MyMapStartNum_CurrentMapID(int _MapID) {
                int _StartNum = MapStarNum(GetSomeBaseMapList(_MapID));
                return _StartNum;
    }

    public static int MapStartNumMax(int _MapID) {
        // The maximum is three for each small map in the group, matching the three offsets that
        // MapStarNum checks for each ID.
        return GetSomeBaseMapList(_MapID).Count * 3;
    }

    public static int MapStartNumBaseMax(int _MapID) {
        return GetSomeBaseMapList(_MapID).Count;
    }

    /// <summary>
    /// For each ID, checks the ID itself and the IDs 10000 and 20000 higher in MapStarInfo, adding
    /// one for each with a value above zero. For example, a level cleared on Normal and Hard adds
    /// 2.
    /// </summary>
    public static int MapStarNum(List<int> _MapIDList) {
        int _Num = 0;
        for(int i = 0; i < _MapIDList.Count; i++) {
            int tmpID = _MapIDList[i];
            if(PlayerInfomation.Instance.MapStarInfo.ContainsKey(tmpID) && PlayerInfomation.Instance.MapStarInfo[tmpID] > 0) {
                _Num++;
            }
            tmpID = _MapIDList[i] + 10000;
            if(PlayerInfomation.Instance.MapStarInfo.ContainsKey(tmpID) && PlayerInfomation.Instance.MapStarInfo[tmpID] > 0) {
                _Num++;
            }
            tmpID = _MapIDList[i] + 20000;
            if(PlayerInfomation.Instance.MapStarInfo.ContainsKey(tmpID) && PlayerInfomation.Instance.MapStarInfo[tmpID] > 0) {
                _Num++;
            }
        }
        return _Num;
    }

    //获得指定地图关卡PVE模式剩余挑战次数
    public static int LeftMapAttackNum(int _MapID) {
        // An unknown level reports 0 attempts left.
        if(!DataManager.Instance.LevelData.ContainsKey(_MapID))
        {
                return 0;
            }
        int _returnValue = 99999;
        int _AttackNum = DataManager.Instance.LevelData[_MapID].AttackNum;

        // An AttackNum of 0 means no limit, which is reported as 99999. Otherwise the result is
        // the limit minus the attempts PlayerInfoDataTool reports as used.
        if(_AttackNum == 0) {
            return _returnValue;
        }
        _returnValue = _AttackNum - PlayerInfoDataTool.GetPveAttackNum(_MapID);
        return _returnValue;
    }
    
    /// <summary>
    /// Writes shared player state: LastTmpMapID becomes 10101 and IsUpdateMission is cleared.
    /// </summary>
    public static void ResetPreBattleReturnPVEInfo() {
        PlayerInfomation.Instance.LastTmpMapID = 10101;
        PlayerInfomation.Instance.IsUpdateMission = false;
    }

    /// <summary>
    /// Points LastTmpMapID at the Hard progress level and clears IsUpdateMission.
    /// </summary>
    public static void ResetGotoHard()
    {
        PlayerInfomation.Instance.LastTmpMapID = PlayerInfomation.Instance.MissionStateHard;
        PlayerInfomation.Instance.IsUpdateMission = false;
    }
    
    /// <summary>
    /// Converts a Hard or Nightmare ID to its Normal counterpart by removing the 10000 or 20000
    /// offset. Hard ID 10105 gives 105, and Nightmare ID 20105 gives 105. Normal levels, other
    /// types and unknown IDs are returned unchanged.
    /// </summary>
    public static int GetSmallID(int _MapID) {
        if(!DataManager.Instance.LevelData.ContainsKey(_MapID)) {
            return _MapID;
        }
        LevelData _LevelData = DataManager.Instance.LevelData[_MapID];
        if(_LevelData.MapTypeSub == (int)eMapTypeSub.Normal) {
            return _MapID;
        }else if(_LevelData.MapTypeSub == (int)eMapTypeSub.Nightmare) {
            return _MapID - 20000;
        }if(_LevelData.MapTypeSub == (int)eMapTypeSub.Hard) {
            return _MapID - 10000;
        }
        return _MapID;
    }
}
