/*
 * Keeps one badge record per screen entry type, each holding a count and a show status, and works
 * out whether an entry point's badge needs to change. RedPointModule fills its list with a record
 * for every Type value when it is constructed. UpdateRedPointData then finds the record whose type
 * matches an incoming record and copies its count and status across, stopping at the first match.
 * IsChangeShowStatus scans the same list to read the target's status and to see whether any
 * related type currently shows a badge.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace TCG
{
    /// <summary>
    /// 红点类型配置值
    /// </summary>
    public class RedPointData : DataContainer
    {
        /// <summary>
        /// 类型枚举
        /// </summary>
        public enum Type
        {
            None = 0,
            City_Quest = 1,      //主城任务
            City_Mail = 2,       //主城邮件
            City_GiftReward = 3, //主城礼物及抽取
            City_Friend = 4,     //主城好友
            City_Gal = 5,        //主城个人信息界面
            QuickBar_Shop = 6,   //快捷栏商店
            QuickBar_Guild = 7,   //快捷栏公会

            ArrayCard_Equip_1 = 8, //牌组武器红点
            ArrayCard_Equip_2 = 9, //牌组防具红点
            ArrayCard_Equip_3 = 10, //牌组饰品红点
            ArrayCard_Equip_4 = 11, //牌组魔法书红点

            Quest_Daily = 12,    //每日任务
            Quest_Main = 13,     //主线任务

            Mail_UnreadMail = 14, //未读邮件
            Mail_UnreadAP = 15, //未读体力

            GiftReward_MonthSign = 16, //月签到
            GiftReward_Level = 17, //等级礼物
            GiftReward_SevenDay = 18, //七日签到

            Shop_OneDraw = 19, //商店抽取
            Shop_TenDraw = 20, //商店抽取
            QuickBar_City = 21, //城市
            QuickBar_Pvp = 22, //PVP
            QuickBar_Pve = 23, //PVE
            QuickBar_DeckStore = 24, //卡组仓库

            Activity_ReceiveProfit = 25 //收取活动收益
        }

        //类型
        [InjectData]
        public NumDataHandler<int> type;
        //数值
        [InjectData]
        public NumDataHandler<int> num;
        //可显示状态(0：无红点，1：有红点)
        [InjectData]
        public NumDataHandler<int> showStatus;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="_type">红点配置表类型.</param>
        /// <param name="_nNum">红点数值.</param>
        /// <param name="_nStatus">红点显示状态.</param>
        public RedPointData(RedPointData.Type _type, int _nNum, int _nStatus)
        {
            // The enum is stored as its int value, which is what Equals and IsChangeShowStatus
            // compare against.
            type.Value = (int)_type;
            num.Value = _nNum;
            showStatus.Value = _nStatus;
        }

        //重写Equal方法
        public override bool Equals(object obj)
        {
            RedPointData other = obj as RedPointData;
            if (other == null)
            {
                return false;
            }
            // Records with the same type count as equal whatever their num and status, which lets
            // UpdateRedPointData find the stored record by passing in a freshly built one.
            if( type.Value == other.type.Value )
            {
                return true;
            }
            return base.Equals(obj);
        }

        //重写的HashCode方法
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        //用传入对象的数值与显示状态更新本对象
        public void Update(object obj)
        {
            RedPointData other = obj as RedPointData;
            if( other == null ) 
            {
                return;
            }
            // The type is left untouched, so the record keeps its identity in the list.
            num.Value = other.num.Value;
            showStatus.Value = other.showStatus.Value;
        }
    }

    /// <summary>
    /// 红点信息数据模型
    ///  -（赋值 / 赋值）
    /// </summary>
    public class RedPointModule : DataContainer
    {
        //列表
        [InjectData]
        public ListDataHandler<RedPointData> redPointList;

        /// <summary>
        /// Creates one entry for every Type value, None included, each starting with num 0 and
        /// status 0 (no badge).
        /// </summary>
        public RedPointModule()
        {
            redPointList.Value = new List<RedPointData>();
            foreach (RedPointData.Type enumType in System.Enum.GetValues( typeof(RedPointData.Type) ) )
            {
                RedPointData tempData = new RedPointData(enumType, 0, 0);
                redPointList.Add(tempData);
            }
        }

        //刷新单个红点
        public void UpdateRedPointData(RedPointData data)
        {
            foreach(RedPointData tempData in redPointList.Value)
            {
                if( !tempData.Equals(data) )
                {
                    continue;
                }
                if( tempData != null ) 
                {
                    tempData.Update(data);
                }
                break;
            }
        }

        //根据入口类型与关联的类型判断是否改变显示状态
        public bool IsChangeShowStatus( RedPointData.Type targetType , RedPointData.Type[] relevanceType, out int nShowStatus )
        {
            //1.遍历数据集,找出目标类型的显示状态, 找出对应入口的关联类型的显示
            int targetShowStatus = -1;
            // Holds only 0 or 1, so any non-zero status on a related record counts as showing.
            int relevanceShowStatus = 0;
            foreach(RedPointData tempData in redPointList.Value)
            {
                // This is checked before the else-if, so the target's own record is never counted
                // as a related one, even if targetType also appears in relevanceType.
                if( tempData.type.Value == (Int32)targetType)
                {
                    targetShowStatus = tempData.showStatus.Value; 
                }
                else if( relevanceShowStatus == 0)
                {
                    // Once a related badge is found, relevanceShowStatus is 1 and this branch is
                    // skipped for the remaining records, while the scan for the target goes on.
                    foreach(RedPointData.Type rType in relevanceType)
                    {
                        if( (int)rType != tempData.type.Value)
                        {
                            continue;
                        }
                        if( tempData.showStatus.Value == 0)
                        {
                            continue;
                        }
                        relevanceShowStatus = 1;
                        break;
                    }
                }

            }
            // For example, a target status of 0 and a related Mail_UnreadMail record at status 1
            // give nShowStatus 1 and return true. If no record has targetType, targetShowStatus
            // stays -1 and the result is always true.
            nShowStatus = relevanceShowStatus;
            //2.与关联类型最终状态比较 , 得到关联类型的刷新状态,  如果过有1个是红色，就是红色状态。
            return ( targetShowStatus != relevanceShowStatus );

        }
    }
}
