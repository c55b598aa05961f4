/*
 * Turns replay lists sent by the server as LitJson arrays into BattleReplayInfo records. It keeps
 * them in two sorted dictionaries keyed by the integer recordIndex. ParseReplayList clears both
 * dictionaries and sends its batch to FvfBattleReplayList, while a plain AddReplayList call adds
 * to BattleReplayList. For each record, equipment ids become a set, and card ids are counted into
 * CardIdAndNum entries sorted by the cost found in StaticData. GetBattleReplayList returns both
 * dictionaries merged, but only after a successful load has set hasListInitialized.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using LitJson;

/// <summary>
/// 战报管理器
/// </summary>
public class BattleReplayMgr
{
	/// <summary>
	/// 服务器战报结构体
	/// </summary>
	public class BattleReplayInfo
	{
		/// <summary>
		/// Creates all four collections up front, so AddReplayList can add equipment and cards
		/// without null checks.
		/// </summary>
		public BattleReplayInfo()
		{
			equipList1 = new HashSet<int>();
			equipList2 = new HashSet<int>();
			cardList1 = new List<CardIdAndNum>();
			cardList2 = new List<CardIdAndNum>();
		}

		/// <summary>
		/// 服务器存储索引
		/// </summary>
		public string recordIndex
		{
			get;
			set;
		}

		/// <summary>
		/// 战报名字
		/// </summary>
		public string recordName
		{
			get;
			set;
		}

		/// <summary>
		/// 观看数
		/// </summary>
		public int watchCount
		{
			get;
			set;
		}

		/// <summary>
		/// 角色名字1
		/// </summary>
		public string name1
		{
			get;
			set;
		}

		/// <summary>
		/// 角色名字2
		/// </summary>
		public string name2
		{
			get;
			set;
		}

		/// <summary>
		/// 角色Id1
		/// </summary>
		public string heroId1
		{
			get;
			set;
		}

		/// <summary>
		/// 角色Id2
		/// </summary>
		public string heroId2
		{
			get;
			set;
		}

		/// <summary>
		/// 角色阶位1
		/// </summary>
		public int stair1
		{
			get;
			set;
		}

		/// <summary>
		/// 角色阶位2
		/// </summary>
		public int stair2
		{
			get;
			set;
		}

		/// <summary>
		/// 角色得分1
		/// </summary>
		public int score1
		{
			get;
			set;
		}

		/// <summary>
		/// 角色得分2
		/// </summary>
		public int score2
		{
			get;
			set;
		}

		/// <summary>
		/// 装备列表1
		/// </summary>
		public HashSet<int> equipList1;

		/// <summary>
		/// 装备列表2
		/// </summary>
		public HashSet<int> equipList2;

		/// <summary>
		/// 卡牌列表1
		/// </summary>
		public List<CardIdAndNum> cardList1;

		/// <summary>
		/// 卡牌列表2
		/// </summary>
		public List<CardIdAndNum> cardList2;

        /// <summary>
        /// Empty when the server record has no description key.
        /// </summary>
        public string description { get; set; }

        /// <summary>
        /// True for records loaded through ParseReplayList, which are the ones stored in
        /// FvfBattleReplayList.
        /// </summary>
        public bool isFvf { get; set;}
	}

	/// <summary>
	/// 整理战报用的卡牌结构体，CardID一样的会累加
	/// </summary>
	public class CardIdAndNum
	{
		public CardIdAndNum(string ID, int num)
		{
			this.ID = ID;
			this.num = num;
		}

		public string ID;
		/// <summary>
		/// Counts repeated copies of the same ID in one list; AddReplayList starts it at 1 and
		/// increments it for each later copy.
		/// </summary>
		public int num;
	}

	/// <summary>
	/// Orders cards by the nCost of their config, found by parsing ID as an int, so every ID must
	/// parse and be present in StaticData.ms_cardConfigDic. Equal costs compare as 0, and since
	/// List.Sort is unstable, cards of equal cost may come out in any order.
	/// </summary>
	private class CardComparer : IComparer<CardIdAndNum>
	{
		public CardComparer()
		{
		}

		#region IComparer<CardIdAndNum> implementation

		public int Compare(CardIdAndNum x, CardIdAndNum y)
		{
			int result = 0;
			if(StaticData.ms_cardConfigDic[int.Parse(x.ID)].nCost > StaticData.ms_cardConfigDic[int.Parse(y.ID)].nCost)
			{
				result = 1;
			}
			else if(StaticData.ms_cardConfigDic[int.Parse(x.ID)].nCost < StaticData.ms_cardConfigDic[int.Parse(y.ID)].nCost)
			{
				result = -1;
			}
			return result;
		}

		#endregion
	}

	public BattleReplayMgr()
	{
		BattleReplayList = new SortedDictionary<int, BattleReplayInfo>();
        FvfBattleReplayList = new SortedDictionary<int, BattleReplayInfo>();
	}

	/// <summary>
	/// Settable from outside, which changes whether GetBattleReplayList returns data.
	/// </summary>
	public bool HasListInitialized
	{
		get
		{
			return hasListInitialized;
		}
		set
		{
			hasListInitialized = value;
		}
	}

	/// <summary>
	/// 解析服务器发来的战报json
	/// </summary>
	public void ParseReplayList(JsonData jsonData)
	{
		// Both dictionaries are emptied even though the new batch fills only FvfBattleReplayList.
		// Passing false for needInsertEnd is what routes it there and marks each record isFvf.
		BattleReplayList.Clear();
        FvfBattleReplayList.Clear();
        AddReplayList(jsonData, false);
	}

    /// <summary>
    /// 添加一个战报
    /// </summary>
    /// <param name="jsonData"></param>
    /// <param name="needInsertEnd"></param>
    public void AddReplayList( JsonData jsonData, bool needInsertEnd = true)
    {
        // A non-array input returns before anything is added and leaves hasListInitialized
        // unchanged.
        if (false == jsonData.IsArray) return;

        for (int i = 0; i < jsonData.Count; ++i)
        {
            BattleReplayInfo info = new BattleReplayInfo();

            info.recordIndex = jsonData[i]["recordIndex"].ToString();
            info.recordName = jsonData[i]["recordName"].ToString();
            info.watchCount = int.Parse(jsonData[i]["watchCount"].ToString());
            info.name1 = jsonData[i]["name1"].ToString();
            info.name2 = jsonData[i]["name2"].ToString();
            info.heroId1 = jsonData[i]["heroId1"].ToString();
            info.heroId2 = jsonData[i]["heroId2"].ToString();
            info.score1 = int.Parse(jsonData[i]["score1"].ToString());
            info.score2 = int.Parse(jsonData[i]["score2"].ToString());
            // When the score is positive, stair is not read and is stored as 0; it is parsed only
            // for a score of 0 or less.
            info.stair1 = info.score1 > 0 ? 0 : int.Parse(jsonData[i]["stair1"].ToString());
            info.stair2 = info.score2 > 0 ? 0 : int.Parse(jsonData[i]["stair2"].ToString());
            info.isFvf = !needInsertEnd;
            // description is optional, so the record's IDictionary view is checked for the key
            // before reading it.
            info.description = (jsonData[i] as IDictionary).Contains("description") ? jsonData[i]["description"].ToString() : string.Empty;

            //填装备列表1
            string equipStr = jsonData[i]["equipList1"].ToJson();
            //去掉中括号
            equipStr = equipStr.Substring(2, equipStr.Length - 4);
            // Substring drops two characters at each end of the JSON text. For the JSON text
            // "[3,5]" including its quotes (7 characters), Substring(2, 3) keeps 3,5, which splits
            // into 3 and 5. An empty list leaves an empty string, whose single empty piece is
            // skipped below.
            string[] _enchantStrArray = equipStr.Split(',');

            for (int index = 0; index < _enchantStrArray.Length; index++)
            {
                if (!String.IsNullOrEmpty(_enchantStrArray[index]))
                {
                    // Being a HashSet, a repeated equipment id is stored once.
                    info.equipList1.Add(int.Parse(_enchantStrArray[index]));
                }
            }

            //填装备列表2
            equipStr = jsonData[i]["equipList2"].ToJson();
            //去掉中括号
            equipStr = equipStr.Substring(2, equipStr.Length - 4);
            _enchantStrArray = equipStr.Split(',');

            for (int index = 0; index < _enchantStrArray.Length; index++)
            {
                if (!String.IsNullOrEmpty(_enchantStrArray[index]))
                {
                    info.equipList2.Add(int.Parse(_enchantStrArray[index]));
                }
            }

            //填卡牌列表1
            string cardStr = jsonData[i]["cardList1"].ToJson();
            //去掉中括号
            cardStr = cardStr.Substring(2, cardStr.Length - 4);
            string[] _cardStrArray = cardStr.Split(',');

            // Repeated card ids are merged: the first occurrence adds an entry with num 1 and each
            // later one increments it, so ids 7,7,9 give (7,2) and (9,1). Each card costs a linear
            // FindIndex over the entries built so far.
            for (int index = 0; index < _cardStrArray.Length; index++)
            {
                int existIndex =
                    info.cardList1.FindIndex(delegate(CardIdAndNum pair)
                    {
                        return pair.ID == _cardStrArray[index];
                    });

                if (existIndex == -1)
                {
                    info.cardList1.Add(new CardIdAndNum(_cardStrArray[index], 1));
                }
                else
                {
                    info.cardList1[existIndex].num++;
                }
            }

            //卡牌按照费用排序1
            info.cardList1.Sort(new CardComparer());

            //填卡牌列表2
            cardStr = jsonData[i]["cardList2"].ToJson();
            //去掉中括号
            cardStr = cardStr.Substring(2, cardStr.Length - 4);
            _cardStrArray = cardStr.Split(',');

            for (int index = 0; index < _cardStrArray.Length; index++)
            {
                int existIndex =
                    info.cardList2.FindIndex(delegate(CardIdAndNum pair)
                    {
                        return pair.ID == _cardStrArray[index];
                    });

                if (existIndex == -1)
                {
                    info.cardList2.Add(new CardIdAndNum(_cardStrArray[index], 1));
                }
                else
                {
                    info.cardList2[existIndex].num++;
                }
            }

            //卡牌按照费用排序2
            info.cardList2.Sort(new CardComparer());

            int battleReplayIndex = 0;
            // needInsertEnd picks the target: true stores into BattleReplayList, false into
            // FvfBattleReplayList.
            if (needInsertEnd)
            {
                battleReplayIndex = int.Parse(jsonData[i]["recordIndex"].ToJson());
                // A record whose key is already present replaces the earlier one.
                BattleReplayList[battleReplayIndex] = info;
            }
            else
            {
                battleReplayIndex = int.Parse(jsonData[i]["recordIndex"].ToJson());
                FvfBattleReplayList[battleReplayIndex] = info;
            }
        }

        // Reached only after the whole array is processed; a parse exception partway leaves
        // earlier records stored and this flag as it was.
        hasListInitialized = true;
    }

	/// <summary>
	/// 获取战报列表
	/// </summary>
	public bool GetBattleReplayList(out IEnumerable<KeyValuePair<int, BattleReplayInfo>> list)
	{
        // Fvf records come first, highest key first, then the other list in the same order. Union
        // is lazy, so the result reflects the dictionaries when it is enumerated. It drops only
        // pairs with equal keys and the same info object, so records with the same key in both
        // dictionaries both appear. Before initialization the list is null and false is returned.
        list = hasListInitialized ? FvfBattleReplayList.OrderByDescending(pair => pair.Key).Union(BattleReplayList.OrderByDescending(pair => pair.Key)) : null;

        return hasListInitialized;
	}

	private bool hasListInitialized = false;

	/// <summary>
	/// Both dictionaries are sorted ascending by key; the descending order that callers see is
	/// applied in GetBattleReplayList.
	/// </summary>
	private SortedDictionary<int, BattleReplayInfo> BattleReplayList;

    private SortedDictionary<int, BattleReplayInfo> FvfBattleReplayList;
}
