/*
 * Shows one SevenBagInfo entry as a bag cell. SetInfo stores the entry and looks up the ItemInfo
 * of its first item. OnSafeStart then registers one RespondData callback per entry field, for the
 * background graying, retrieved sign, day title, item icon and count. The stored object reference
 * is passed at that moment, so SetInfo must run before OnSafeStart for the bindings to follow the
 * right entry.
 */
using UnityEngine;
using TCG;
using ProtoBuf;


public class TemplateBag : TemplateBase
{
    private TCG.SevenBagInfo _curBaginfo = new SevenBagInfo();
    private ItemInfo _iteminfo = new ItemInfo();

    public TemplateBag()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    {
    }

    public void SetInfo(TCG.SevenBagInfo info)
    {
        _curBaginfo = info;
        // Ids strictly between 10000 and 20000 skip the lookup and keep the previous _iteminfo,
        // which starts as an empty ItemInfo. For example, 15000 is skipped while 20000 is looked
        // up.
        if (info.ItemId1.Value < 20000 && info.ItemId1.Value > 10000)
        {
            return;
        }
        ItemInfo temp;
        StaticData.ms_itemInfoDic.TryGetValue(info.ItemId1.Value, out temp);
        _iteminfo = temp;
    }

    protected override void OnSafeStart()
    {
        // When retrieval is not possible, both the background and the child Icon sprite are
        // grayed.
        RespondData<UISprite>("Bg", _curBaginfo, "CanRetrive", (args) =>
        {
            bool CanRetrive = (bool)args.updateData.Value;
            args.target.Gray = !CanRetrive;
            MGUtility.GetCompt<UISprite>(gameObject, "Icon").Gray = !CanRetrive;
        });

        RespondData<UISprite>("Sign", _curBaginfo, "HasRetrive", (args) =>
        {
            bool HasRetrive = (bool)args.updateData.Value;
            MGUtility.GetObj(gameObject, "Sign").SetActive(HasRetrive);
        });

        RespondData<UILabel>("Title/Label", _curBaginfo, "nId", (args) =>
        {
            string Day = MessageManager.Instance.GetMessageInfo(1051);
            // The entry's nId is formatted into message 1051.
            args.target.text = string.Format(Day, args.updateData.Value);
        });

        RespondData<UISprite>("Icon", _curBaginfo, "ItemId1", (args) =>
        {
            var piece = MGUtility.GetObj(args.target.gameObject, "Piece");
            piece.SetActive(_iteminfo.itemType == ItemInfo.ITEM_TYPE.CHIP);
            MGUtility.GetObj(args.target.gameObject, "Rare").SetActive(_iteminfo.itemType == ItemInfo.ITEM_TYPE.CHIP);
            string iconName = string.Empty;
            // Items 1 and 2 use fixed sprite names, and every other item uses its own strIcon.
            if (_iteminfo.nID == 1)
                iconName = "07" ;
            else if (_iteminfo.nID == 2)
                iconName = "05";
            else
                iconName = _iteminfo.strIcon;

            // Ids below 101 take their sprite from the MonthSign atlas, and higher ids from the
            // item's own atlas. For example, id 1 shows "07" from MonthSign and id 150 shows
            // strIcon from strAtlas.
            MGUtility.ChangeAtlas(args.target.gameObject, _iteminfo.nID < 101 ? "MonthSign" : _iteminfo.strAtlas, iconName);
            args.target.MakePixelPerfect();
            // MakePixelPerfect has just sized the sprite to its source; chips are then forced to
            // 61 by 61 and given a rarity sprite named by nRare.
            if (_iteminfo.itemType == ItemInfo.ITEM_TYPE.CHIP)
            {
                args.target.GetComponent<UISprite>().width = 61;
                args.target.GetComponent<UISprite>().height = 61;
                MGUtility.GetCompt<UISprite>(args.target.gameObject, "Rare").spriteName = _iteminfo.nRare.ToString();
            }
        });

        RespondData<UILabel>("Num", _curBaginfo, "ItemNum1",(args)=>
        {
            // The count is cast to int and prefixed, so 3 shows as "x3".
            args.target.text = "x" + (int)args.updateData.Value;
        });
    }
}
