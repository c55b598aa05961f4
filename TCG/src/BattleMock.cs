/*
 * Sets up a battle scene: Awake initializes the sound manager on this object and the static data,
 * then Start plays the battle music, spawns the background skeleton and plays its animation.
 */
using UnityEngine;

public class BattleMock : MonoBehaviour {
    private const string ID_BGM = "battle";
    private const int ID_BACKGROUND = 1;

    /// <summary>
    /// Rebroadcasts the given value as a SOUND_FADING event.
    /// </summary>
    private void OnBGMUpdate_4iTween(float f) {
        EventManager.SendEvent(GameEvent.EventType.SOUND_FADING, f);
    }

    /// <summary>
    /// Awake runs before Start, so sound and static data are ready when Start uses them.
    /// </summary>
    void Awake() {
        Singleton<SoundManager>.Instance.Initialize(gameObject);
        StaticData.Initialize();
    }

	// Use this for initialization
	void Start () {
        Singleton<SoundManager>.Instance.PlayBGM(ID_BGM);

        // load background
        string path = BattleResourceInfo.GetBatResByType(ID_BACKGROUND);
        GameObject obj = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(path);
        // The clone keeps the loaded object's own position and rotation.
        GameObject skeletal = Object.Instantiate(obj, obj.transform.position, obj.transform.rotation) as GameObject;
        skeletal.name = "skeleton";
        SkeletonAnimation skeAni = skeletal.GetComponent<SkeletonAnimation>();
        skeAni.SetRenderQueue((int)GameDefine.RENDERQUEUE.RENDERQUEUE_BATTLE_GROUND, true);

        SetAnimation(skeAni, "animation");
    }

    void SetAnimation(SkeletonAnimation skeAni, string anim, bool loop = false) {
        // Runs on track 0 and plays once unless loop is set.
        skeAni.state.SetAnimation(0, anim, loop);
    }
}
