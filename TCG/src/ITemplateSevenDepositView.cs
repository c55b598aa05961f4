/*
 * Binds a deposit view under a Center root. It holds three background textures, a charge progress
 * bar with two child labels, a rewards object and a charge button with its label. The rewards are
 * exposed as a bare Transform, not a grid, and the button label path extends the button's own
 * path.
 */
using UnityEngine;

public interface ITemplateSevenDepositView : IComBindExtension {
    [BindTargetAttribute("Center/viewBG")]
    UITexture m_viewBG
    {
      get;
    }

    [BindTargetAttribute("Center/viewBG02")]
    UITexture m_viewBG02
    {
      get;
    }

    [BindTargetAttribute("Center/viewBG03")]
    UITexture m_viewBG03
    {
      get;
    }

    [BindTargetAttribute("Center/chargeProgress")]
    UIProgressBar m_chargeProgress
    {
      get;
    }

    [BindTargetAttribute("Center/chargeProgress/progressLabel")]
    UILabel m_progressLabel
    {
      get;
    }

    [BindTargetAttribute("Center/chargeProgress/hasChargedNumLabel")]
    UILabel m_hasChargeNumLabel
    {
      get;
    }

    [BindTargetAttribute("Center/rewards")]
    Transform m_rewardsTrans
    {
      get;
    }

    [BindTargetAttribute("Center/chargeBtn")]
    GameObject m_chargeBtn
    {
      get;
    }

    [BindTargetAttribute("Center/chargeBtn/label")]
    UILabel m_chargeBtnLabel
    {
      get;
    }
}
