/*
 * Four enums of integer codes for account kind, gender, report mode and task kind, all using the
 * DC_ prefix.
 */
using teltaRix;
    /// <summary>
    /// The values are implicit, so they run from DC_Anonymous = 0 to DC_Type10 = 15.
    /// </summary>
    public enum DCAccountType
    {
        DC_Anonymous,
        DC_Registered,
        DC_SianWeibo,
        DC_QQ,
        DC_TencentWeibo,
        DC_ND91,
        DC_Type1,
        DC_Type2,
        DC_Type3,
        DC_Type4,
        DC_Type5,
        DC_Type6,
        DC_Type7,
        DC_Type8,
        DC_Type9,
        DC_Type10,
    }

    public enum DCGender
    {
        DC_UNKNOWN,
        DC_MALE,
        DC_FEMALE,
    }

    /// <summary>
    /// Numbering starts at 1, so DC_DEFAULT is 1 and DC_AFTER_LOGIN is 2, and no member is 0;
    /// DCTaskType below likewise runs from 1 to 6.
    /// </summary>
    public enum DCReportMode
    {
        DC_DEFAULT = 1,
        DC_AFTER_LOGIN,
    }

    public enum DCTaskType
    {
        DC_GuideLine = 1,
        DC_MainLine,
        DC_BranchLine,
        DC_Daily,
        DC_Activity,
        DC_Other,
    }
