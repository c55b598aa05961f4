/*
 * Shows one ranking row and reacts to a click on it. Create builds the row from a prefab and
 * attaches this component at runtime. OnSafeStart then calls Init, which sets the click handler
 * and a set of RespondData bindings against rankInfoModule. Each binding names a child path, the
 * module and a field. Its callback gets that child's component as args.target and the field's
 * value as args.updateData. The row shows one of two layouts, chosen by isRankLevelView: a stair
 * emblem under RankLv, or the plain Num label.
 */
using TCG;
using UnityEngine;

public class TemplateRankItem : TemplateBase
{
    private const string PrefabPath = "Prefab/UI/TemplateUI/RankUI/TemplateRankPlayer";

    private RankInfoModule rankInfoModule;

    public TemplateRankItem() : base(UIDefine.UI_DEPTH.TEMPLATE) {}

    void Awake()
    {

    }

    public static TemplateRankItem Create()
    {
        // The prefab is loaded by path and cloned, and the component is added to the clone, so
        // each call yields a new row object.
        var prefab = GameDataManager.Instance.LoadObject<GameObject>(PrefabPath);
        GameObject panel = Instantiate(prefab) as GameObject;
        TemplateRankItem jobItem = panel.AddComponent<TemplateRankItem>();
        return jobItem;
    }

    public void Init()
    {
        // The click acts only when Watch reports SUCCESS. If there is player data, a friend view
        // opens. A guild-level ranking with no player data opens the guild detail popup. Anything
        // else is only logged.
        UIEventListener.Get(gameObject).onClick = (go) =>
        {
            rankInfoModule.Watch(code =>
            {
                if (code == ErrorCode.SUCCESS)
                {
                    if (rankInfoModule.PlayerInfo != null)
                    {
                        var friendView = TemplateFriendViewUI.Create();
                        Singleton<DataInjector>.Instance.Inject(friendView.gameObject);
                        friendView.ReInit(rankInfoModule.PlayerInfo);
                    }
                    else if (rankInfoModule.TypeId.Value == (int)RankInfoModule.ETypeId.RANK_TYPE_GUILD_LV)
                    {
                        Singleton<UIManager>.Instance.Popup("Prefab/UI/TemplateUI/GuildUI/TemplateGuildDetail", UIDefine.LAYOUT_TYPE.LayoutRankUI);
                    }
                    else
                    {
                        Debug.Log("playerInfo not exist.");
                    }
                }
            });
        };

        RespondData<UIWidget>("RankLv", rankInfoModule, "TypeId", args =>
            {
                // The emblem group is active only in rank-level view, and the rest of the callback
                // is skipped otherwise.
                args.target.gameObject.SetActive(rankInfoModule.isRankLevelView);
                if (rankInfoModule.isRankLevelView)
                {
                    var minLevel = GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.STAIR_MINI_LEVEL);
                    // A Num of 0 falls back to the configured minimum stair level. For example,
                    // Num 0 with a minimum of 5 builds RankStair(5, score), while Num 12 is used
                    // as is.
                    var level = rankInfoModule.Num.Value == 0 ? minLevel : rankInfoModule.Num.Value;
                    var realLevel = rankInfoModule.Num.Value;
                    var icon = MGUtility.GetCompt<UITexture>(args.target.gameObject, "RankIcon");
                    var level_sprite = MGUtility.GetCompt<UISprite>(args.target.gameObject, "RankNumIcon");
                    var level_grid = MGUtility.GetCompt<UIGrid>(args.target.gameObject, "Grid");
                    var stairMap = StairInfo.StairMap;
                    var stair = new RankStair(level, rankInfoModule.StairScore.Value);
                    icon.mainTexture = GameDataManager.Instance.LoadObject<Texture2D>(string.Format("Opening/RankLevel/{0}", stair.StairRank));

                    MGUtility.ChangeAtlas(level_sprite, "RankLevelAtlas", stair.RankNum.ToString());

                    // Stairs with an ID above 10 move the emblem to y -66 and the number sprite to
                    // y -64. Lower IDs leave the positions untouched.
                    if (stair.ID > 10)
                    {
                        icon.transform.localPosition = new Vector3(icon.transform.localPosition.x, -66, icon.transform.localPosition.z);
                        level_sprite.transform.localPosition = new Vector3(icon.transform.localPosition.x, -64, icon.transform.localPosition.z);
                    }
                }
            });
        RespondData<UIWidget>("RankLv", rankInfoModule, "StairScore", args =>
            {
                // A nonzero stair score hides the number sprite and star backing and shows the
                // score label. A zero score does the reverse. The label text is set either way.
                var score_on = 0 != (int)args.updateData.Value;
                var score_lbl = MGUtility.GetCompt<UILabel>(args.target.gameObject, "StairScore");
                var level_sprite = MGUtility.GetCompt<UISprite>(args.target.gameObject, "RankNumIcon");
                var star_sprite = MGUtility.GetCompt<UISprite>(args.target.gameObject, "StarBack");
                level_sprite.gameObject.SetActive(!score_on);
                score_lbl.gameObject.SetActive(score_on);
                star_sprite.gameObject.SetActive(!score_on);
                score_lbl.text = args.updateData.Value.ToString();
            });
        RespondData<UISprite>("RankLv/StarBack", rankInfoModule, "Num", args =>
            {
                if (rankInfoModule.isRankLevelView)
                {
                    var star_sprite = MGUtility.GetCompt<UISprite>(args.target.gameObject, "StarForce");
                    var uisd = args.target.GetAtlasSprite();
                    // One star's width is the sprite's width plus its padding and border on both
                    // sides, for example 20 + 2 + 2 + 0 + 0 = 24. With stair.Star 3 and RankStar
                    // 2, the backing is 72 wide and the filled stars 48. The fill sits at x -36,
                    // half the backing's width to the left.
                    var unit_width = uisd.width + uisd.paddingLeft + uisd.paddingRight + uisd.borderLeft + uisd.borderRight;
                    var stair = new RankStair((int)args.updateData.Value, rankInfoModule.StairScore.Value);
                    args.target.width = unit_width * stair.Star;
                    star_sprite.width = unit_width * rankInfoModule.RankStar.Value;
                    star_sprite.transform.localPosition = Vector3.left * args.target.width * 0.5f;
                }

            });
        RespondData<UILabel>("Num", rankInfoModule, "TypeId", args => { args.target.gameObject.SetActive(!rankInfoModule.isRankLevelView); });

        RespondData<UILabel>("Num", rankInfoModule, "Num", args =>
            {
                args.target.text = args.updateData.Value.ToString();
                // For player-level rankings, message 8000's text is placed before the number.
                if (rankInfoModule.TypeId.Value == (int)RankInfoModule.ETypeId.RANK_TYPE_PLAYER_LV)
                {
                    args.target.text = MessageManager.Instance.GetMessageInfo(8000) + args.target.text;
                }
            });

        RespondData<UILabel>("Name", rankInfoModule, "Name", args =>
            {
                args.target.text = args.updateData.Value as string;
            });

        RespondData<UILabel>("Rank", rankInfoModule, "Rank", args =>
            {
                args.target.text = args.updateData.Value.ToString();
            });
    }

    protected override void OnSafeStart()
    {
        Init();
    }

}
