/*
 * Shows one rank type's list and fills the shared player-rank panel on the ranking layout.
 * OnSafeStart binds the grid and the drag panel to RankInfos.TypeID, so only the view whose typeID
 * matches stays visible. Each TypeID change also calls GetSelfInfo, which finds the player's own
 * entry for that type, toggles the panel's widgets, and has SetSelfInfo fill the type-specific
 * value from user data. Every instance binds to the same TypeID, so each one rewrites the same
 * panel on a change.
 */
using System;
using TCG;
using UnityEngine;

public class TemplateScrollViewWithGrid : TemplateBase
{
    public int typeID { get { return _typeID; } set { _typeID = value; } }

    private int _typeID;

    public TemplateScrollViewWithGrid() : base(UIDefine.UI_DEPTH.TEMPLATE)
    {
    }

    protected override void OnSafeStart()
    {
        RespondData<Transform>("Scroll View/Grid", Globals.Instance.m_RankMgr.RankInfos, "TypeID", (args) =>
        {
            // A null TypeID is ignored. Otherwise, the grid is shown only when TypeID matches this
            // view's typeID.
            if (args.updateData.Value == null)
                return;

            if (args.target != null)
            {
                //只用执行一次，之后会通过toggleBtn来进行更新
                args.target.gameObject.SetActive(typeID == (int)args.updateData.Value);
            }

            GetSelfInfo((int)args.updateData.Value);
            
        });

        //RankBar
        RespondData<Transform>("DragPanel", Globals.Instance.m_RankMgr.RankInfos, "TypeID", args =>
        {
            if (args.updateData.Value == null) return;
            //只用执行一次，之后会通过toggleBtn来进行更新
            args.target.gameObject.SetActive(typeID == (int)args.updateData.Value);
        });

        // These labels belong to the layout rather than this view, so every instance writes the
        // same text to them.
        LayoutRankUI layoutRankUI = Singleton<UIManager>.Instance.FindUI<LayoutRankUI>();

        MGUtility.GetCompt<UILabel>(layoutRankUI.gameObject, "MainWidget/PlayerRank/Label").text = MessageManager.Instance.GetMessageInfo(1560);

        MGUtility.GetCompt<UILabel>(layoutRankUI.gameObject, "MainWidget/PlayerRank/NoAtRank").text = MessageManager.Instance.GetMessageInfo(1561);
    }

    public void GetSelfInfo(int type)
    {
        //从模块中获取RankInfo的信息
        var rankInfoMdls = Globals.Instance.m_RankMgr.RankInfos.RankInfosHandler.Value;

        RankInfoModule selfInfo = null;

        LayoutRankUI layoutRankUI = Singleton<UIManager>.Instance.FindUI<LayoutRankUI>();

        if (layoutRankUI == null)
        {
            return;
        }

        // Among entries of the requested type, the last one flagged IsSelf or IsGuildee is kept.
        // If there is no such entry, selfInfo stays null.
        foreach (var item in rankInfoMdls)
        {
            if (item.TypeId.Value != type) continue;

            if (item.IsSelf || item.IsGuildee)
            {
                selfInfo = item;
            }
        }


        // With no own entry, NoAtRank replaces the rank number and RankWidget is hidden after
        // being filled. With an entry, the widget is shown and Rank gets that entry's rank value.
        if (selfInfo == null)
        {
            MGUtility.GetObj(layoutRankUI.gameObject, "MainWidget/PlayerRank/RankWidget/Rank")
                .SetActive(false);

            MGUtility.GetObj(layoutRankUI.gameObject, "MainWidget/PlayerRank/NoAtRank")
                .SetActive(true);

            SetSelfInfo(
                MGUtility.GetObj(layoutRankUI.gameObject, "MainWidget/PlayerRank/RankWidget"),
                type);

            MGUtility.GetObj(layoutRankUI.gameObject, "MainWidget/PlayerRank/RankWidget").SetActive(false);
        }
        else
        {
            MGUtility.GetObj(layoutRankUI.gameObject, "MainWidget/PlayerRank/RankWidget").SetActive(true);

            MGUtility.GetObj(layoutRankUI.gameObject, "MainWidget/PlayerRank/NoAtRank").SetActive(false);

            MGUtility.GetObj(layoutRankUI.gameObject, "MainWidget/PlayerRank/RankWidget/Rank")
                .SetActive(true);

            SetSelfInfo(
                MGUtility.GetObj(layoutRankUI.gameObject, "MainWidget/PlayerRank/RankWidget"),
                type);

            MGUtility.GetCompt<UILabel>(layoutRankUI.gameObject, "MainWidget/PlayerRank/RankWidget/Rank").text =
                selfInfo.Rank.Value.ToString();
        }

        // Type 4 uses a different caption message from every other type.
        if (type == 4)
        {
            MGUtility.GetCompt<UILabel>(layoutRankUI.gameObject, "MainWidget/PlayerRank/Label2").text = MessageManager.Instance.GetMessageInfo(1551);
        }
        else
        {
            MGUtility.GetCompt<UILabel>(layoutRankUI.gameObject, "MainWidget/PlayerRank/Label2").text = MessageManager.Instance.GetMessageInfo(1550);
        }
    }

    /// <summary>
    /// Fills either the Num label or the RankLv block inside obj, depending on type. Types other
    /// than 1 to 4 leave obj untouched.
    /// </summary>
    public void SetSelfInfo(GameObject obj, int type)
    {
        UIWidget rankLv = MGUtility.GetCompt<UIWidget>(obj, "RankLv");
        UILabel num = MGUtility.GetCompt<UILabel>(obj, "Num");

        switch (type)
        {
            //等级排行榜
            case 1:
                rankLv.gameObject.SetActive(false);
                num.gameObject.SetActive(true);
                num.text = MessageManager.Instance.GetMessageInfo(8000) + Globals.Instance.m_userData.m_nLv;
                break;
            //卡牌排序
            case 2:
                rankLv.gameObject.SetActive(false);
                num.gameObject.SetActive(true);
                // 计算当前拥有的玩家卡牌数计算
                num.text = string.Empty + CountUsersCardNum();
                break;
            //爬塔排行头像
            case 3:

                rankLv.gameObject.SetActive(true);
                num.gameObject.SetActive(false);

                int miniLevel = GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.STAIR_MINI_LEVEL);

                // The level falls back to STAIR_MINI_LEVEL when m_stair is 0, and any positive
                // m_stairScore forces it to 0. For example, m_stair 0 with a mini level of 1 and
                // score 0 gives level 1, while score 150 gives level 0.
                int currentLevel = Globals.Instance.m_userData.m_stair == 0 ? miniLevel : Globals.Instance.m_userData.m_stair;

                if (Globals.Instance.m_userData.m_stairScore > 0)
                    currentLevel = 0;

                UITexture RankIcon = MGUtility.GetCompt<UITexture>(rankLv.gameObject.gameObject, "RankIcon");
                UISprite RanknumIcon = MGUtility.GetCompt<UISprite>(rankLv.gameObject.gameObject, "RankNumIcon");
                UIGrid starGrid = MGUtility.GetCompt<UIGrid>(rankLv.gameObject.gameObject, "Grid");

                var stairDic = StairInfo.StairMap;

                // This level's StairMap entry supplies the texture name, the rank number sprite
                // and the ID that decides the icon positions.
                StairInfo info = stairDic[currentLevel];

                RankIcon.mainTexture = Singleton<GameDataManager>.Instance.LoadObject<Texture2D>(string.Format("Opening/RankLevel/{0}", info.StairRank));
                MGUtility.ChangeAtlas(RanknumIcon, "RankLevelAtlas", string.Empty + info.RankNum, false);

                //超过10级别就调整位置
                if (info.ID > 10)
                {
                    RankIcon.transform.localPosition = new Vector3(RankIcon.transform.localPosition.x, -66, RankIcon.transform.localPosition.z);
                    RanknumIcon.transform.localPosition = new Vector3(RankIcon.transform.localPosition.x, -64, RankIcon.transform.localPosition.z);
                }

                // Level 0 swaps the rank number, stars and star backing for a StairScore label
                // holding the score; every other level shows them and hides that label.
                if (currentLevel == 0)
                {
                    RanknumIcon.gameObject.SetActive(false);
                    starGrid.gameObject.SetActive(false);

                    UISprite iconBack = MGUtility.GetCompt<UISprite>(rankLv.gameObject, "StarBack");
                    iconBack.gameObject.SetActive(false);

                    UILabel StairScoreLab = MGUtility.GetCompt<UILabel>(rankLv.gameObject, "StairScore");
                    StairScoreLab.gameObject.SetActive(true);
                    StairScoreLab.text = Globals.Instance.m_userData.m_stairScore.ToString();
                }
                else
                {
                    RanknumIcon.gameObject.SetActive(true);
                    starGrid.gameObject.SetActive(true);

                    UISprite iconBack = MGUtility.GetCompt<UISprite>(rankLv.gameObject, "StarBack");

                    iconBack.gameObject.SetActive(true);

                    UILabel StairScoreLab = MGUtility.GetCompt<UILabel>(rankLv.gameObject, "StairScore");
                    StairScoreLab.gameObject.SetActive(false);
                }


                var children = starGrid.GetChildList();

                // At most five star children are checked, and those at index m_star or above are
                // hidden, so m_star 3 keeps stars 0 to 2. This loop only hides stars and never
                // re-enables one.
                for (int i = 0; i < 5; i++)
                {
                    if (i >= children.Count) break;

                    if (i > Globals.Instance.m_userData.m_star - 1)
                        children[i].gameObject.SetActive(false);
                }


                break;
            //公会排行
            case 4:
                rankLv.gameObject.SetActive(false);
                num.gameObject.SetActive(true);

                // The guild name comes from the global repository's PlayerGuildModule; when that
                // module is absent, the label is cleared.
                var data = DataRepository.GlobalRepo.FetchDataModule<PlayerGuildModule>();

                if (data != null)
                {
                    num.text = data.guildName.Value;
                }
                else
                {
                    num.text = string.Empty;
                }

                break;

            default:
                break;
        }
    }

    /// <summary>
    /// Adds GetCardNum for every card type id key in owncardinfo; with no owned cards it returns 0.
    /// </summary>
    public int CountUsersCardNum()
    {
        int count = 0;

        foreach (int tpId in Globals.Instance.m_userCardGroupData.owncardinfo.Keys)
        {
            count += Globals.Instance.m_userCardGroupData.GetCardNum(tpId);
        }

        return count;
    }
}
