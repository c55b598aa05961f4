/*
 * Holds a repeated list of nested ShowCard messages under field 1, each written as its own
 * length-prefixed block. Changes go through the _Add, _Set and _Remove helpers, which clear the
 * cached size, and the list getter hands back a copy. Deserialize reads one length prefix per
 * element, has a new ShowCard parse that many bytes and appends it.
 */
using System.IO;
using System.Collections.Generic;
using System.Linq;

namespace teltaRix
{
    public class S2C_ShowCardInfo : IProto
    {
        /// <summary>
        /// Cached encoded length. 0 means it has not been computed yet, so an empty list recounts
        /// on every read.
        /// </summary>
        private int __size;
        
        private List<ShowCard> m_showCardList = new List<ShowCard>();
        public List<ShowCard> showCardList
        {
            // ToList copies the list but not the ShowCard objects, which stay shared with this
            // message.
            get { return m_showCardList.ToList(); }
            set {
                m_showCardList = value; 
                __size = 0;
            }
        }
        public int showCardList_Count
        {
            get { return m_showCardList.Count; }
        }
        public ShowCard showCardList_Get(int idx)
        {
            return m_showCardList[idx];
        }
        public void showCardList_Set(int idx, ShowCard _val)
        {
            m_showCardList[idx] = _val;
            __size = 0;
        }
        public void showCardList_Remove(int idx)
        {
            m_showCardList.RemoveAt(idx);
            __size = 0;
        }
        public void showCardList_Add(ShowCard _val)
        {
            m_showCardList.Add(_val);
            __size = 0;
        }
        
        public S2C_ShowCardInfo()
        {
        }
        
        public S2C_ShowCardInfo(byte[] data)
        {
            this.Deserialize(data);
        }
        
        public int __Size
        {
            get
            {
                if (__size == 0)
                {
                    foreach (var m_showCardList_i in m_showCardList)
                    {
                        // Each element costs its tag 0x0A (field 1, length-delimited), the varint
                        // encoding of its length and then its own bytes.
                        __size += Serializer.GetSize_Varints(0x0A);
                        __size += Serializer.GetSize_Varints(m_showCardList_i.__Size);
                        __size += m_showCardList_i.__Size;
                    }
                }
                return __size;
            }
        }
        
        public byte[] Serialize()
        {
            var ms = new MemoryStream();
            var bw = new BinaryWriter(ms);
            this.Serialize(bw);
            return ms.ToArray();
        }
        
        public void Serialize(BinaryWriter bw)
        {
            foreach (var m_showCardList_i in m_showCardList)
            {
                Serializer.WriteVarints(bw, 0x0A);
                // The prefix comes from the element's __Size, so it must equal what the element's
                // Serialize writes next.
                Serializer.WriteVarints(bw, m_showCardList_i.__Size);
                m_showCardList_i.Serialize(bw);
            }
        }
        
        public void Deserialize(byte[] data)
        {
            var br = new BinaryReader(new MemoryStream(data));
            this.Deserialize(br, (int)data.Length);
        }
        
        public void Deserialize(BinaryReader br, int length)
        {
            while (length > 0)
            {
                int tag;
                length -= Serializer.ReadVarints(br, out tag);
                var id = (byte)(tag >> 3);
                switch (id)
                {
                    case 0x01:
                        int m_showCardList_l;
                        length -= Serializer.ReadVarints(br, out m_showCardList_l);
                        var m_showCardList_i = new ShowCard();
                        // The element reads exactly its prefixed length, and that length is then
                        // subtracted so the outer loop stays in step.
                        m_showCardList_i.Deserialize(br, m_showCardList_l);
                        length -= m_showCardList_l;
                        // Elements are appended, so deserializing into an instance that already
                        // holds cards adds to them.
                        m_showCardList.Add(m_showCardList_i);
                        break;
                    default: length -= Serializer.SkipField(br, tag); break;
                }
            }
        }
    }
}
