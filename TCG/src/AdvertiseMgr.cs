/// <summary>
/// Opens the advert screens; for now the first top-up advert, showing the first row of its table.
/// </summary>
public class AdvertiseMgr
{
    const string FIRST_TOP_UP_PATH = "Prefab/UI/TemplateUI/FirstTopUp/TemplateFirstTopUp";

    public void CreateAdvertiseFirstTopUpUI()
    {
        foreach (TCG.AdvertiseFirstTopModule module in StaticData.ms_AdvertiseFirstTopUpInfos.Values)
        {
            Singleton<UIManager>.Instance.Popup(FIRST_TOP_UP_PATH, module);
            return;
        }
    }
}
