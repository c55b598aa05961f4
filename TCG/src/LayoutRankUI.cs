/*
 * Builds the ranking screen from the rank manager's RankInfos module. Init schedules a timed rank
 * data request, then binds two data handlers. One rebuilds a row of toggle tabs from the
 * type-to-name map; the other rebuilds one scroll view of rank entries per type. Picking a tab
 * writes its type id into MuteTypeID. Each created scroll view binds to the module's TypeID itself
 * to decide whether it is visible. ReInit only adjusts the back-button panel depth.
 */
using TCG;
using System;
using System.Collections.Generic;
using UnityEngine;

public class LayoutRankUI : UIBase
{
    private const string ListPrefabPath = "Prefab/UI/TemplateUI/RankUI/RankList";

    private const string TabPrefabPath = "Prefab/UI/TemplateUI/RankUI/Tab";

    public LayoutRankUI() : base(UIDefine.LAYOUT_TYPE.LayoutRankUI, UIDefine.UI_DEPTH.LAYOUT)
    {
    }

    public string Test { get { return null; } }

    public void Init()
    {
        int refreshHour = GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.RANK_REFRESH_HOUR_CLOCK);

        DateTime refreshTime;
        // Date plus TimeOfDay rebuilds the current moment, so the timer is due refreshHour hours
        // and 3 minutes from now. With refreshHour 2 at 10:00, it fires at 12:03 and requests data
        // for the module's current TypeID.
        refreshTime = TimeMgr.CurrentDateTime.Date
            .Add(TimeMgr.CurrentDateTime.TimeOfDay)
            .Add(TimeSpan.FromHours(refreshHour))
            .Add(TimeSpan.FromMinutes(3));

        Action refreshAction = () =>
        {
            Globals.Instance.m_RankMgr.NetRequireRankInfo(Globals.Instance.m_RankMgr.RankInfos.TypeID.Value);
        };


        var t = TCGTimer.Timer.AddTimeListener(refreshAction, refreshTime, TCGTimer.TimerListerType.NULL);
        t.AddTo(Disposable);
        

        // Runs on every RankTypesIdName change with target set to MainWidget/tabs. The old tabs
        // are destroyed at once, and one tab is built per map entry in enumeration order.
        RespondData<Transform>("MainWidget/tabs", Globals.Instance.m_RankMgr.RankInfos, "RankTypesIdName", args =>
        {
            for (int i = args.target.childCount - 1; i >= 0; i--)
            {
                GameObject.DestroyImmediate(args.target.GetChild(i).gameObject);
            }

            Dictionary<int, string> data = args.updateData.Value as Dictionary<int, string>;

            int flag = 0;

            Vector3 baseLoc = new Vector3(6.2f, 13.2f, 0);
            Vector3 distance = new Vector3(0.9f, 0, 0);


            // middleIndex is the centre of the 1-based tab numbering. For 4 tabs it is 2.5, so the
            // diffs are -1.5, -0.5, 0.5 and 1.5. Tabs 1 and 2 stay unflipped, while 3 and 4 mirror
            // horizontally. Only tabs 2 and 3 fall within 0.7, so they take the Page42 sprites.
            // With 3 tabs, the middle diff is 0, so that tab is flipped and uses the centre
            // sprite.
            float middleIndex = data.Count / 2.0f + 0.5f;

            int index = 1;

            foreach (KeyValuePair<int, string> item in data)
            {
                int typeId = item.Key;
                string name = item.Value;

                GameObject baseObj = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(TabPrefabPath);

                GameObject ob = GameObject.Instantiate(baseObj) as GameObject;

                ob.transform.parent = args.target;
                ob.transform.localPosition = Vector3.zero;
                ob.transform.localScale = Vector3.one;

                // This overwrites the zero position set above. Each tab sits 0.9 right of baseLoc,
                // and baseLoc then advances by that tab's widget width plus 0.9.
                ob.transform.localPosition = baseLoc + distance;

                UISprite activeChild = MGUtility.GetCompt<UISprite>(ob, "active");


                UISprite motherSprite = ob.GetComponent<UISprite>();


                float diff = index - middleIndex;

                if (diff < 0)
                {
                    activeChild.flip = UIBasicSprite.Flip.Nothing;
                    motherSprite.flip = UIBasicSprite.Flip.Nothing;
                }
                else
                {
                    activeChild.flip = UIBasicSprite.Flip.Horizontally;
                    motherSprite.flip = UIBasicSprite.Flip.Horizontally;
                }

                if (Mathf.Abs(diff) < 0.7f)
                {
                    activeChild.spriteName = string.Format("Page{0}2s", data.Count);
                    motherSprite.spriteName = string.Format("Page{0}2", data.Count);

                }
                else
                {
                    activeChild.spriteName = string.Format("Page{0}1s", data.Count);
                    motherSprite.spriteName = string.Format("Page{0}1", data.Count);
                }

                ob.transform.FindChild("Label").GetComponent<UILabel>().text = name;

                UILabel uiActiveLabel = MGUtility.GetCompt<UILabel>(ob, "Label2");

                uiActiveLabel.text = name;

                UIToggle toggle = ob.GetComponent<UIToggle>();

                // The first tab claims a free toggle group and starts on. Because flag then holds
                // that group, every later tab joins it and starts off, leaving exactly one
                // selected tab.
                toggle.group = flag == 0 ? UIToggleExt.GetIdelGroup(toggle) : flag;

                //如果通过计算没有会自动修改为失败值
                toggle.Set(flag == 0);

                //重新更新当前flag
                flag = toggle.group;

                // Switching off returns early, so only the tab being switched on writes its type
                // id.
                EventDelegate.Add(toggle.onChange, () =>
                {
                    if (!toggle.value) return;

                    (args.dataMdl as RankInfosModule).MuteTypeID = typeId;
                });

                baseLoc = baseLoc + new Vector3(ob.GetComponent<UIWidget>().width, 0, 0) + new Vector3(0.9f, 0, 0);
                index++;
            }
        });



        // The handler below captures cachedScroll and keeps it across calls, so each rebuild can
        // destroy the scroll views made by the previous one.
        List<Transform> cachedScroll = new List<Transform>();

        RespondData<Transform>("MainWidget/Lists", Globals.Instance.m_RankMgr.RankInfos, "RankInfosHandler", args =>
        {
            foreach (Transform tf in cachedScroll)
            {
                GameObject.DestroyImmediate(tf.gameObject);
            }

            cachedScroll.Clear();

            GameObject baseScroll = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(ListPrefabPath);

            RankInfosModule rankInfosModule = args.dataMdl as RankInfosModule;

            // One scroll view is built per rank type. Each is tagged with that type id, drawn one
            // depth above this layout, and filled only with entries whose TypeId matches.
            foreach (KeyValuePair<int, string> tpId in rankInfosModule.RankTypesIdName.Value)
            {
                GameObject cachedSrcollView = (GameObject.Instantiate(baseScroll) as GameObject);

                cachedScroll.Add(cachedSrcollView.transform);


                TemplateScrollViewWithGrid scroll = cachedSrcollView.AddComponent<TemplateScrollViewWithGrid>();

                scroll.SetParentDepth(m_nDepth + 1);

                int typeId = tpId.Key;

                scroll.typeID = typeId;

                cachedSrcollView.transform.parent = args.target;

                cachedSrcollView.transform.localPosition = Vector3.zero;
                cachedSrcollView.transform.localScale = Vector3.one;


                int count = 0;

                foreach (RankInfoModule rankInfoMdl in rankInfosModule.RankInfosHandler.Value)
                {
                    if (rankInfoMdl.TypeId.Value != typeId) continue;

                    var template = TemplateRankItem.Create();

                    Singleton<DataInjector>.Instance.Inject(template.gameObject, rankInfoMdl);

                    cachedSrcollView.transform.FindChild("Scroll View/Grid").GetComponent<UIGrid>().AddChild(template.transform);

                    template.transform.localScale = Vector3.one;

                    template.transform.localPosition = Vector3.zero;


                    // count restarts for each scroll view, so its first three entries show
                    // RankIcon with sprites 04, 05 and 06 from RankLevelAtlas.
                    if (count < 3)
                    {
                        UISprite iconIcon = MGUtility.GetCompt<UISprite>(template.gameObject, "RankIcon");

                        iconIcon.gameObject.SetActive(true);

                        MGUtility.ChangeAtlas(MGUtility.GetCompt<UISprite>(template.gameObject, "RankIcon"), "RankLevelAtlas", "0" + (count + 4).ToString(), false);

                        count++;
                    }
                }
            }

        });



        UISprite backBtn = MGUtility.GetCompt<UISprite>(gameObject, "BackBtnPanel/BackBtn");

        RespondButtonClick(backBtn.gameObject, (btn) =>
        {
            OnUIBack();
        });
    }



    protected override void OnSafeStart()
    {
        Init();
    }

    /// <summary>
    /// Keeps the back-button panel one depth above the layout; if the panel is not found, nothing
    /// changes.
    /// </summary>
    public override void ReInit()
    {
        UIPanel uiRankBackPanel = MGUtility.GetCompt<UIPanel>(gameObject, "BackBtnPanel");

        if (uiRankBackPanel != null)
        {
            uiRankBackPanel.depth = m_nDepth + 1;
        }
    }
}
