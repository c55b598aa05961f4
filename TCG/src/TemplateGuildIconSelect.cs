/*
 * Shows a grid of guild icons, one cell per guild icon config entry plus a trailing custom cell,
 * and sends the chosen icon to the server when the popup closes. The CHANGE_GUILD_ICON handler,
 * registered in OnSafeAwake, stores the current icon id and turns it into a cell index.
 * RefreshEquipItem then uses that index to switch on the matching toggle whenever a cell is drawn.
 * Each toggle's change handler writes the picked id into _selectedIconId, and the close button
 * compares that id with the stored one.
 */
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Guild Icon Select View Template
/// </summary>
public class TemplateGuildIconSelect : TemplateBase
{
    public const string RES_PATH = "Prefab/UI/TemplateUI/GuildUI/TemplateGuildIconSelect";
    private const string RES_ICON_PATH = "Prefab/UI/TemplateUI/GuildUI/TemplateGuildIcon";

    private const int ICON_COUNT = 13;

    private CustomGrid _grid;
    /// <summary>
    /// Stays -1 until a toggle turns on, so closing without a pick sends nothing.
    /// </summary>
    private int _selectedIconId = -1;

    /// <summary>
    /// Both stay -1 until a CHANGE_GUILD_ICON event arrives, and no cell starts toggled on before
    /// then.
    /// </summary>
    private int _lastIdx = -1;
    private int _lastIconId = -1;

    public TemplateGuildIconSelect() : base(UIDefine.UI_DEPTH.TEMPLATE)
    {

    }

    protected override void OnSafeAwake()
    {
        _grid = this.gameObject.GetCompt<CustomGrid>("Container/ScrollView/Grid");
        EventManager.RegisterEvent(GameEvent.EventType.CHANGE_GUILD_ICON, ChangeGuildIcon);
    }

    protected override void OnSafeDestroy()
    {
        EventManager.UnRegisterEvent(GameEvent.EventType.CHANGE_GUILD_ICON, ChangeGuildIcon);
    }

    protected override void OnSafeStart()
    {
        this.gameObject.GetCompt<UILabel>("Container/TitleLabel").text = MessageManager.Instance.GetMessageInfo(819);

        this.RespondButtonClick("Container/CloseButton", (go) =>
        {
            // A request goes out only when a cell was chosen and the selection differs from the icon
            // reported by CHANGE_GUILD_ICON; the popup closes either way, even before the server answers.
            if (_selectedIconId != -1 && _selectedIconId != _lastIconId)
            {
                Singleton<NetSender>.Instance.C2S_GUILD_CHANGE_IMAGE(_selectedIconId, (err) =>
                {
                    if (err == 0)
                    {
                        // Other listeners and the guild detail module are updated only after the
                        // server reports success.
                        EventManager.SendEvent(GameEvent.EventType.SELECTED_ICON_VALUE, _selectedIconId);
                        var detail = TCG.DataRepository.GlobalRepo.FetchDataModule<TCG.GuildDetailModule>();
                        detail.guildIconId.Value = _selectedIconId;
                    }
                });
            }
            Singleton<UIManager>.Instance.Popdown(this.gameObject);
        });

        Init();
    }

    private void Init()
    {
        var goObj = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(RES_ICON_PATH);
        _grid.SetTemplate(goObj, 4, 150, 150);
        _grid.onRefreshItem = RefreshEquipItem;
        // The extra cell is the custom icon at index Count; for example, 12 config entries give 13
        // cells, and index 12 is the custom one.
        int totalCount = StaticData.ms_dicGuildIconConfig.Count + 1;
        _grid.Init(totalCount);
    }

    private void RefreshEquipItem(GameObject go, int idx)
    {
        // Indexes past the custom cell are left as they are.
        if (idx > StaticData.ms_dicGuildIconConfig.Count)
        {
            return;
        }

        //icon
        var icon = go.transform.Find("Icon").GetComponent<UISprite>();

        //last icon is custom icon          
        if (idx >= StaticData.ms_dicGuildIconConfig.Count)
        {
            icon.atlas = Singleton<GameDataManager>.Instance.LoadObject<UIAtlas>("Atlas/Guild");
            icon.spriteName = "16_lan";
        }
        else
        {
            // Config entries are picked by enumeration position, so this, the Keys lookup below
            // and ChangeGuildIcon all rely on the dictionary's Values and Keys keeping the same
            // order.
            var data = StaticData.ms_dicGuildIconConfig.Values.ElementAt<TCG.GuildIconData>(idx);

            icon.atlas = Singleton<GameDataManager>.Instance.LoadObject<UIAtlas>(string.Format("Atlas/{0}", data.Atlas.Value));
            icon.spriteName = data.Icon.Value;
        }

        go.transform.SetParent(_grid.transform);

        go.name = string.Format("toggle_{0}", idx);

        //toggle
        var tog = go.GetComponent<UIToggle>();
        // All cells share one NGUI toggle group, so turning one on turns the others off.
        tog.group = 100;
        tog.value = idx == _lastIdx;

        // Only the toggle that turns on updates the selection; the custom cell maps to icon id 0.
        EventDelegate.Add(tog.onChange, () =>
        {
            if (tog.value)
            {
                if (idx >= StaticData.ms_dicGuildIconConfig.Count)
                {
                    _selectedIconId = 0;
                }
                else
                {
                    _selectedIconId = StaticData.ms_dicGuildIconConfig.Keys.ElementAt<int>(idx);
                }
            }
        });
    }

    private void ChangeGuildIcon(object[] args)
    {
        // The event's first argument must be a boxed int icon id.
        _lastIconId = (int)args[0];

        for (int i = 0; i < StaticData.ms_dicGuildIconConfig.Keys.Count; i++)
        {
            if (_lastIconId == StaticData.ms_dicGuildIconConfig.Keys.ElementAt<int>(i))
            {
                _lastIdx = i;
                return;
            }
        }

        // An id that is not a config key falls back to the custom cell's index.
        _lastIdx = StaticData.ms_dicGuildIconConfig.Count;
    }
}
