/*
 * Holds a card shop config row and nested types that copy a draw-card server message into
 * read-only objects. DrawCardData.Parse wraps each reward of the message in a DrawReward, keeping
 * the message's order.
 */
using System.Collections.Generic;
using UnityEngine;

public class CardShopData : object { 
	
	public CardShopInfo m_cardShopInfo;		//数据结构

	public CardShopData (){
	}

    public class DrawCardData {
        public DrawCardData() { }
        public List<DrawReward> rewards { get; private set; }//奖励列表
        /// <summary>
        /// Parse must run first: rewards is null until then, so reading this count earlier would
        /// throw.
        /// </summary>
        public int rewards_Count { get { return rewards.Count; } }

        /// <summary>
        /// 解析数据结构
        /// </summary>
        /// <param name="dyData"></param>
        public void Parse(teltaRix.S2C_DrawCardInfo dyData) {
            // Each Parse call starts a new list, so parsing twice replaces the rewards rather than
            // appending.
            rewards = new List<DrawReward>();
            dyData.rewards.ForEach(delegate(teltaRix.DrawReward info) {
                rewards.Add(new DrawReward(info));
            });
        }
        /// <summary>
        /// 抽卡物品类
        /// </summary>
        public class DrawReward {
            /// <summary>
            /// The constructor copies the fields at once; Parse can be called again later to
            /// overwrite them.
            /// </summary>
            public DrawReward(teltaRix.DrawReward dyDraw) {
                Parse(dyDraw);
            }
            public int rewardId { get; private set; }//奖励Id
            public int rewardNum { get; private set; }//奖励数量
            public int split { get; private set; }//归类
            public void Parse(teltaRix.DrawReward dyDrawRewardInfo) {
                rewardId = dyDrawRewardInfo.rewardId;
                rewardNum = dyDrawRewardInfo.rewardNum;
                split = dyDrawRewardInfo.split;
            }
        }
    }
}
