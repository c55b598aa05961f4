/*
 * Orders two cards for sorting. Cards that share a base card ID are first ordered by main type.
 * Then any pair is ordered by ascending cost, ascending alignment and descending rarity, and 0 is
 * returned only when every key ties.
 */
namespace TCGCardCompare 
{
		public class CardCompare
		{
				public static int Compare(CardInfo x, CardInfo y)
				{
						if(x.nBaseCardID == y.nBaseCardID)
						{
							GameDefine.CARD_MAIN_TYPE aType = x.mainType;
							GameDefine.CARD_MAIN_TYPE bType = y.mainType;

							if((int)aType > (int)bType)
							{
								return 1;
							}
							else if((int)aType < (int)bType)
							{
								return -1;
							}
						}

						//cost
						int ac = x.nCost;
						int bc = y.nCost;
						if (ac > bc)
						{
								return 1;
						}
						else if (ac < bc)
						{
								return -1;
						}

						//alignment
						int aa = x.nAlignment;
						int ba = y.nAlignment;
						if (aa > ba)
						{
								return 1;
						}
						else if (aa < ba)
						{
								return -1;
						}

						//rare
						int ag = x.nRare;
						int bg = y.nRare;

						// Rarity is reversed: rare 5 against rare 3 returns -1, so rarer cards
						// come first.
						if (ag > bg)
						{
								return -1;
						}
						if (ag < bg)
						{
								return 1;
						}
						return 0;
				}
		}
}
