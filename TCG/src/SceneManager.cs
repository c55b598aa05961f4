/*
 * Switches between the game's Unity scenes and tracks which one is current. ChangeScene clears the
 * UI, starts the level load, and updates the global game status and the user's status for the
 * target scene. It then schedules ChangeSceneType through the global coroutine runner. That
 * coroutine waits one frame before recording the new type, so getCurSceneType still reports the
 * previous scene during the frame of the call.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 场景管理器
/// </summary>
public class SceneManager :Singleton<SceneManager>
{
	// 场景类型枚举
	public enum SCENE_TYPE
	{
		SCENE_TYPE_NONE				= 0,
		SCENE_TYPE_STARTUP			= 1,
		SCENE_TYPE_LOGIN			= 2,
		SCENE_TYPE_RELOGIN			= 3,
		SCENE_TYPE_MAIN				= 4,
		SCENE_TYPE_BATTLE			= 5,
		SCENE_TYPE_LOAD				= 6,
		SCENE_TYPE_PVE_LOAD			= 7,	// PVE加载场景，连接战斗服务器
        SCENE_TYPE_BAT_RECONNECT    = 8,    // 战斗重连场景 
	}

	/// <summary>
	/// Written only by ChangeSceneType; it starts as SCENE_TYPE_NONE, the enum's zero value.
	/// </summary>
	private SCENE_TYPE		m_curSceneType;			// 当前场景类型

	/// <summary>
	/// 获取当前场景的类型
	/// </summary>
	/// <returns>The current scene type.</returns>
	public SCENE_TYPE getCurSceneType()
	{
		return m_curSceneType;
	}

	//切换的场景
	public void ChangeScene(SceneManager.SCENE_TYPE type)
	{		
		Singleton<UIManager>.Instance.Clear();
		switch(type)
		{	
		case SceneManager.SCENE_TYPE.SCENE_TYPE_STARTUP:
			Application.LoadLevel("SceneStartup");
			Globals.Instance.m_gameStatus = GameDefine.GAME_STATUS.GAME_STA_NONE;
			break;
		case SceneManager.SCENE_TYPE.SCENE_TYPE_LOGIN:
			// Both login scenes reset the global data, mark TeachManager as uninitialized and set
			// the user offline without notification.
			Globals.Instance.Reset();
            Application.LoadLevel("SceneLogin");
            Singleton<TeachManager>.Instance.m_bInit = false;
			Globals.Instance.m_gameStatus = GameDefine.GAME_STATUS.GAME_STA_LOGIN;
            Globals.Instance.m_userData.SetUserStatus(GameDefine.UserStatus.OFFLINE, false);
			break;
		case SceneManager.SCENE_TYPE.SCENE_TYPE_RELOGIN:
            Globals.Instance.Reset();
			Application.LoadLevel("SceneReLogin");
            Singleton<TeachManager>.Instance.m_bInit = false;
			Globals.Instance.m_gameStatus = GameDefine.GAME_STATUS.GAME_STA_LOGIN;
            Globals.Instance.m_userData.SetUserStatus(GameDefine.UserStatus.OFFLINE, false);
			break;
		case SceneManager.SCENE_TYPE.SCENE_TYPE_MAIN:
			Application.LoadLevel("SceneMain");
			// Entering the main scene closes the battle server connection and sets the user
			// online.
			Singleton<NetManager>.Instance.CloseBattleSer();
			Globals.Instance.m_gameStatus = GameDefine.GAME_STATUS.GAME_STA_GAME;
            Globals.Instance.m_userData.SetUserStatus(GameDefine.UserStatus.ONLINE, true);
			break;	
		case SceneManager.SCENE_TYPE.SCENE_TYPE_BATTLE:
			Application.LoadLevel("SceneBattle");		
			Globals.Instance.m_gameStatus = GameDefine.GAME_STATUS.GAME_STA_BATTLE;
			break;	
		case SceneManager.SCENE_TYPE.SCENE_TYPE_LOAD:
			Application.LoadLevel("SceneLoad");	
			Globals.Instance.m_gameStatus = GameDefine.GAME_STATUS.GAME_STA_GAME;
			break;
		case SceneManager.SCENE_TYPE.SCENE_TYPE_PVE_LOAD:
			Application.LoadLevel("ScenePVELoad");
			Globals.Instance.m_gameStatus = GameDefine.GAME_STATUS.GAME_STA_GAME;
            Globals.Instance.m_userData.SetUserStatus(GameDefine.UserStatus.IN_PVE_BATTLE, true);
			break;
        // Battle reconnect changes neither the game status nor the user status.
        case SceneManager.SCENE_TYPE.SCENE_TYPE_BAT_RECONNECT:
            Application.LoadLevel("SceneReconnect");
            break;
		default:
			LogMgr.Log("Error Scene, type = " + type, LogType.Error);
			break;
		}

        Globals.Instance.Coroutine.AddCoroutine(ChangeSceneType(type));
        
	}

	private IEnumerator ChangeSceneType(SCENE_TYPE type)
	{
        yield return null;
        // 场景加载完成，改变场景类型
		m_curSceneType = type;

        // Runs after the one-frame yield and frees assets that nothing references any more.
        Resources.UnloadUnusedAssets();
	}
}
