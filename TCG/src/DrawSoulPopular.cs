/*
 * Holds one draw-pool row whose Card field is a comma-separated list of card IDs.
 */
using System.Collections.Generic;

public class DrawSoulPopular
{
    public DrawSoulPopular() { }

    public int ID { get; set; }
    public string Card { get; set; }
    public string Pic { get; set; }
    public string TypeIcon { get; set; }
    /// <summary>
    /// Built anew on each read. Non-numeric pieces are skipped and repeats dropped, keeping
    /// first-seen order. For example, "3,5,,3" gives 3 and 5.
    /// </summary>
    public List<int> CardIDs
    {
        get
        {
            List<int> CardIDList = new List<int>();
            string[] IDs = Card.Split(',');
            foreach (var strid in IDs)
            {
                int id = 0;
                if (int.TryParse(strid, out id))
                {
                    if(!CardIDList.Contains(id))
                        CardIDList.Add(id);
                }
            }
            return CardIDList;
        }
    }

    public void Parse(tcgData.DrawSoulPopular info)
    {
        ID = info.ID;
        Card = info.Card1;
        Pic = info.Pic;
        TypeIcon = info.TypeIcon;
    }
}
