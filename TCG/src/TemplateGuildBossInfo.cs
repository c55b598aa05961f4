/*
 * Shows a guild boss info panel. OnSafeStart looks up the boss config by the module's bossId and
 * the guild PVE config by its bossCount. It then fills the boss picture, the contribution number,
 * the HP label and bar, the description and up to three reward items. The OK button destroys the
 * panel and turns off the camera blur that was switched on at start.
 */
using UnityEngine;
using System;

public class TemplateGuildBossInfo : TemplateBase
{
    public const string RES_PATH = "Prefab/UI/TemplateUI/GuildUI/TemplateGuildBossInfo";

    private const string REWARD_ITEM_PATH = "Prefab/UI/TemplateUI/PVEPrefab/TemplatePVEReward";

    private TCG.GuildBossInfoModule guildBossInfoMdl; //军团信息

    public TemplateGuildBossInfo() : base(UIDefine.UI_DEPTH.TEMPLATE) { }

    protected override void OnSafeStart()
    {
        enabledBlurCamera = true;

        TCG.GuildBossInfoData guilbossInfoData = null;
        StaticData.ms_dicGuildBossIdConfig.TryGetValue(guildBossInfoMdl.bossId.Value, out guilbossInfoData); //boss信息

        TCG.GuildBossPVEData guildPvEData = null;
        StaticData.ms_dicGuildPveConfig.TryGetValue(guildBossInfoMdl.bossCount.Value, out guildPvEData);  //挑战次数

        UITexture _UITexture = MGUtility.GetCompt<UITexture>(gameObject, "Chrome/BossIcon");

        // The texture is reloaded only when none is set or when its name differs from the
        // configured picture, so the same image is not loaded twice.
        if (_UITexture.mainTexture != null)
        {
            if (_UITexture.mainTexture.name != guilbossInfoData.BossIdPIC.Value)
            {
                _UITexture.mainTexture = Singleton<GameDataManager>.Instance.LoadObject<Texture2D>("Opening/PVE/" + guilbossInfoData.BossIdPIC.Value);
            }
        }
        else
        {
            _UITexture.mainTexture = Singleton<GameDataManager>.Instance.LoadObject<Texture2D>("Opening/PVE/" + guilbossInfoData.BossIdPIC.Value);
        }

        // With a count of 0 the label shows 0 and the PVE config entry is not read.
        if (guildBossInfoMdl.bossCount.Value == 0)
        {
            MGUtility.GetCompt<UILabel>(gameObject, "Chrome/MyContribute/Label_MyContrbute").text = "0";
        }
        else
        {
            MGUtility.GetCompt<UILabel>(gameObject, "Chrome/MyContribute/Label_MyContrbute").text = guildPvEData.RewardNum1.Value.ToString();
        }

        MGUtility.GetCompt<UILabel>(gameObject, "Chrome/HP/Label_HP").text = guildBossInfoMdl.bossHp.Value + "/" + guilbossInfoData.BossHp.Value; //设置血管
        // The cast makes this a float ratio. For example, 300 of 1000 HP gives 0.3, where integer
        // division would give 0.
        MGUtility.GetCompt<UISlider>(gameObject, "Chrome/HP").value = (float)guildBossInfoMdl.bossHp.Value / guilbossInfoData.BossHp.Value;

        MGUtility.GetCompt<UILabel>(gameObject, "Chrome/Label_BossInfo").text = MultiLanguageMgr.Instance.GetStr(guilbossInfoData.BossContext.Value);

        //奖励 
        int _RewardCount = 0;
        int[] _Item = new int[3];
        int[] _ItemCount = new int[3];

        if (guilbossInfoData.BossReward1.Value != 0)
        {
            _RewardCount += 1;
            _Item[0] = guilbossInfoData.BossReward1.Value;
            _ItemCount[0] = guilbossInfoData.RewardNum1.Value;
        }

        if (guilbossInfoData.BossReward2.Value != 0)
        {
            _RewardCount += 1;
            _Item[1] = guilbossInfoData.BossReward2.Value;
            _ItemCount[1] = guilbossInfoData.RewardNum2.Value;
        }

        if (guilbossInfoData.BossReward3.Value != 0)
        {
            _Item[2] = guilbossInfoData.BossReward3.Value;
            _ItemCount[2] = guilbossInfoData.RewardNum3.Value;
            _RewardCount += 1;
        }

        GameObject _GridObj = MGUtility.GetObj(gameObject, "Chrome/Grid");

        // One reward prefab is created per counted reward and named Item0, Item1 and so on, and
        // then its item and amount are set.
        for (int i = 0; i < _RewardCount; i++)
        {
            GameObject _Rewarditem = UnityEngine.Object.Instantiate(Singleton<GameDataManager>.Instance.LoadObject(REWARD_ITEM_PATH)) as GameObject; //创建对象

            Singleton<UIManager>.Instance.Attach(_GridObj.gameObject, _Rewarditem);
            _Rewarditem.transform.name = "Item" + i.ToString();

            TemplateRewardItem _TemplateRewardItem = _Rewarditem.GetComponent<TemplateRewardItem>();

            if (_TemplateRewardItem != null)
            {
                RewardItemData data = new RewardItemData(_Item[i]);
                _TemplateRewardItem.SetRewardAtt(data, true, _ItemCount[i], false);
            }
        }

        // Lays out the grid once all reward items are attached.
        _GridObj.GetComponent<UIGrid>().Reposition();

        RespondButtonClick("Button_OK", (GameObject go) =>
            {
                Singleton<GameDataManager>.Instance.DestroyObject(gameObject);
                enabledBlurCamera = false;
            });
    }

    // 是否开启模糊镜头
    private bool enabledBlurCamera
    {
        set {
            GameObject cam = GameObject.Find("/UI Root/Camera0");
            CameraEffectBlur blur = cam != null ? cam.GetComponent<CameraEffectBlur>() : null;
            if (blur) { blur.enabled = value; }
        }
    }
}
