/*
 * Makes a fixed set of wrapper classes known to one Lua state, so that Lua scripts can use the
 * types they wrap. A single static method calls each wrapper's registration entry point in turn,
 * passing the same state pointer to all of them. No fields or shared state are kept. The only
 * precondition is that the caller supplies a live Lua state.
 */
using UnityEngine;
using System;
namespace SLua
{
    /// <summary>
    /// The number 3 is the value this class carries in its LuaBinder attribute.
    /// </summary>
    [LuaBinder(3)]
	public class BindCustom
	{
        /// <summary>
        /// The pointer is handed unchanged to every wrapper. Calls run strictly top to bottom, so
        /// if one throws, the exception propagates and no later wrapper is registered.
        /// </summary>
        public static void Bind(IntPtr l) {
			Lua_Client.reg(l);
			Lua_ClientChannelManager.reg(l);
			Lua_Row.reg(l);
			Lua_DataTable.reg(l);
			Lua_DataTableDefine.reg(l);
			Lua_DataTableManager.reg(l);
			Lua_SArmoryData.reg(l);
			Lua_SBuffMutexData.reg(l);
			Lua_SBaseCardData.reg(l);
			Lua_STechnoCardData.reg(l);
			Lua_SCardCallGroupData.reg(l);
			Lua_SUseCardData.reg(l);
			Lua_SCommanderGroup.reg(l);
			Lua_CCommanderInfo.reg(l);
			Lua_SExpData.reg(l);
			// This wrapper's entry point has a different name but takes the same state pointer as
			// the reg calls around it.
			Lua_SMissionData.RegisterType(l);
			Lua_SNPCData.reg(l);
			Lua_SResearchAwardData.reg(l);
			Lua_SSkillDataSub.reg(l);
			Lua_SSkillDataDamage.reg(l);
			Lua_SSkinData.reg(l);
			Lua_CSportsAward.reg(l);
			Lua_StageType.reg(l);
			Lua_SStageData.reg(l);
			Lua_DebugManager.reg(l);
			Lua_TimeDate.reg(l);
			Lua_FunctionToLua.reg(l);
			Lua_AndroidEvent.reg(l);
			Lua_LogManager.reg(l);
			Lua_LuaScript.reg(l);
			Lua_ApplicationStatus.reg(l);
			Lua_ENUM_CLIENT_STATE.reg(l);
			Lua_QuametroSDKManager.reg(l);
			Lua_ByteBuffer.reg(l);
			Lua_NetworkManager.reg(l);
			Lua_CreateObjectParam.reg(l);
			Lua_CreateAssetObjectParam.reg(l);
			Lua_ObjectCreator.reg(l);
			Lua_Language.reg(l);
			// This is another differently named entry point, called with the same pointer.
			Lua_AudioBase.Register(l);
			Lua_EventSound.reg(l);
			Lua_EventSoundMultiple.reg(l);
			Lua_PlaySoundEvent.reg(l);
			Lua_PlayCustomAudio.reg(l);
			Lua_UIPrefabLoad.reg(l);
			Lua_SceneManager.reg(l);
			Lua_SnsShareManager.reg(l);
			Lua_SnsShareManager_InitializeState.reg(l);
			Lua_ActiveStage.reg(l);
			Lua_StageData.reg(l);
			Lua_TimerManager.reg(l);
			Lua_ScriptTrigger.reg(l);
			Lua_DisplayClientVersion.reg(l);
			Lua_GameSetting.reg(l);
			Lua_GameGuideData.reg(l);
			Lua_GUIDE_TYPE.reg(l);
			Lua_GuideData.reg(l);
			Lua_ClickData.reg(l);
			Lua_DialogData.reg(l);
			Lua_DragData.reg(l);
			Lua_MoveCameraData.reg(l);
			Lua_TipsData.reg(l);
			Lua_TipsBaseData.reg(l);
			Lua_IsUseHud.reg(l);
			Lua_MapStage.reg(l);
			Lua_MapLib.reg(l);
			Lua_GuideHighlightMask.reg(l);
			Lua_RectTransformExtend.reg(l);
			Lua_RectTransformSetRect.reg(l);
			Lua_SpringPosition.reg(l);
			Lua_UIEventTrigger.reg(l);
			Lua_UIEventTriggerT.reg(l);
			Lua_UIImage.reg(l);
			Lua_LanguageChangeClass.reg(l);
			Lua_UILabel.reg(l);
			Lua_TweenBase.reg(l);
			Lua_UITween.reg(l);
			Lua_UITweenCurve.reg(l);
			Lua_Utility.reg(l);
			Lua_UITimer.reg(l);
			Lua_BrTime.Register(l);
			Lua_CrashReporterInitialize.reg(l);
			Lua_CreateCardData.reg(l);
			Lua_TableTool.reg(l);
			Lua_XMLTool.reg(l);
			// The remaining wrappers have names built from System namespace paths and are
			// registered after all the others.
			Lua_System_Collections_Generic_List_1_int.reg(l);
			Lua_System_Collections_Generic_List_1_string.reg(l);
			Lua_System_Collections_Generic_Dictionary_2_int_string.reg(l);
			Lua_System_String.reg(l);
			Lua_System_Xml_XmlDocument.RegisterMembers(l);
			Lua_System_Collections_Generic_List_1_SBaseCardData.RegisterMetatable(l);
			Lua_System_Collections_Generic_List_1_MapStage.reg(l);
			Lua_System_Collections_Generic_Dictionary_2_int_int.reg(l);
        }
    }
}
