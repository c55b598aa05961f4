/*
 * Tracks which hero skins the player owns and groups the static skin table by hero id.
 * SetUserSkinData keeps the given list and adds every free skin missing from it.
 * GetHeroSkinInfoList builds the per-hero grouping on its first call.
 */
using System;
using System.Collections.Generic;

public class UserSkinData
{
    private List<int> userSkinList;

    private Dictionary<int, List<HeroSkinInfo>> heroSkinDic;
   
    public UserSkinData()
    {
    }

    public void SetUserSkinData(List<int> skinList)
    {
        // The caller's list is stored and extended in place, not copied.
        userSkinList = skinList;
        StaticData.GetDataList<HeroSkinInfo>(StaticData.DataType.DT_HeroInfo).ForEach(hero =>
        {
            if(hero.isFree && !userSkinList.Contains(hero.skinID))
            {
                userSkinList.Add(hero.skinID);
            }
        });
    }

    private void SetHeroSkinDic()
    {
        heroSkinDic = new Dictionary<int, List<HeroSkinInfo>>();
        List<HeroSkinInfo> skinList = StaticData.GetDataList<HeroSkinInfo>(StaticData.DataType.DT_HeroInfo);
        skinList.ForEach(t =>
        {
            List<HeroSkinInfo> list;
            if (heroSkinDic.ContainsKey(t.nID))
            {
                list = heroSkinDic[t.nID];
            }
            else
            {
                list = new List<HeroSkinInfo>();
                heroSkinDic.Add(t.nID, list);
            }
            list.Add(t);
        });
    }

    public List<HeroSkinInfo> GetHeroSkinInfoList(int heroId)
    {
        if (heroSkinDic == null)
            SetHeroSkinDic();

        // Throws KeyNotFoundException for a hero id that has no skins.
        return heroSkinDic[heroId];
    }

    public bool IsUserHaveSkin(int skinId)
    {
        // Returns false until SetUserSkinData has been called.
        return userSkinList != null && userSkinList.Contains(skinId);
    }
    public HeroSkinInfo GetSkinInfo(int skinId)
    {
        return StaticData.ms_heroDic[skinId];
    }
}
