/*
 * Holds a message of eight optional fields plus a repeated integer list, and converts it to and
 * from a tagged binary form through the shared Serializer helpers. Each scalar setter stores the
 * value, marks the field present and clears the cached size, so only fields that were set or read
 * from input get written. __Size walks the same present fields in the same order as
 * Serialize(BinaryWriter), and the two must stay in step whenever a field is added. Deserialize
 * reads tag and value pairs until its byte count is used up, filling the backing fields directly.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace teltaRix
{
    public class ChangeSoulInfo : IProto {
        /// <summary>
        /// Cached encoded length, where 0 means not yet computed; every mutator resets it to 0 so
        /// the next __Size read recomputes it.
        /// </summary>
        int __size = 0;
        /// <summary>
        /// Each m_has_ flag records whether its field is present, so an unset field is left out of
        /// both __Size and Serialize even though its value reads as 0.
        /// </summary>
        bool m_has_uid = false;
        int m_uid;
        bool m_has_remainCount = false;
        int m_remainCount;
        bool m_has_startTime = false;
        int m_startTime;
        bool m_has_fromKind = false;
        int m_fromKind;
        bool m_has_toKind = false;
        int m_toKind;
        bool m_has_username = false;
        string m_username;
        /// <summary>
        /// Repeated field with no presence flag: an empty list writes nothing, and each element is
        /// written as its own tag and value pair.
        /// </summary>
        List<int> m_changeUidList = new List<int>();
        bool m_has_totalCount = false;
        int m_totalCount;
        public int uid {
            get { return m_uid; }
            set { m_uid = value; m_has_uid = true; __size = 0; }
        }
        public int remainCount {
            get { return m_remainCount; }
            set { m_remainCount = value; m_has_remainCount = true; __size = 0; }
        }
        public int startTime {
            get { return m_startTime; }
            set { m_startTime = value; m_has_startTime = true; __size = 0; }
        }
        public int fromKind {
            get { return m_fromKind; }
            set { m_fromKind = value; m_has_fromKind = true; __size = 0; }
        }
        public int toKind {
            get { return m_toKind; }
            set { m_toKind = value; m_has_toKind = true; __size = 0; }
        }
        public string username {
            get { return m_username; }
            set { m_username = value; m_has_username = true; __size = 0; }
        }
        public List<int> changeUidList {
            // Returns a copy, so adding to the returned list leaves the message unchanged; use the
            // changeUidList_ methods to edit in place and keep the cached size in step.
            get { return new List<int>(m_changeUidList); }
            // Stores the given list object itself rather than a copy of it.
            set { m_changeUidList = value; __size = 0; }
        }
        public int changeUidList_Count {
            get { return m_changeUidList.Count; }
        }
        /// <summary>
        /// idx must lie in 0..Count-1, or List&lt;int&gt; throws ArgumentOutOfRangeException; the
        /// same holds for Set and Remove.
        /// </summary>
        public int changeUidList_Get(int idx) {
            return m_changeUidList[idx];
        }
        public void changeUidList_Set(int idx, int _val) {
            m_changeUidList[idx] = _val; __size = 0;
        }
        public void changeUidList_Remove(int idx) {
            m_changeUidList.RemoveAt(idx); __size = 0;
        }
        public void changeUidList_Add(int _val) {
            m_changeUidList.Add(_val); __size = 0;
        }
        public int totalCount {
            get { return m_totalCount; }
            set { m_totalCount = value; m_has_totalCount = true; __size = 0; }
        }
        public ChangeSoulInfo() {}
        public ChangeSoulInfo(Byte[] data) {
            this.Deserialize(data);
        }
        public int __Size {
            get {
                // A nonzero cached size is returned as is; with no fields set the sum is 0, so it
                // is recomputed on each read and stays 0.
                if(__size != 0) return __size;
                if(this.m_has_uid) {
                    // Each tag is (field number << 3) | wire type: 8 is field 1 with wire type 0
                    // (varint), and 16, 24, 32, 40 and 64 are fields 2 to 5 and 8 the same way.
                    this.__size += Serializer.GetSize_Varints(8);
                    this.__size += Serializer.GetSize_Varints(this.uid);
                }
                if(this.m_has_remainCount) {
                    this.__size += Serializer.GetSize_Varints(16);
                    this.__size += Serializer.GetSize_Varints(this.remainCount);
                }
                if(this.m_has_startTime) {
                    this.__size += Serializer.GetSize_Varints(24);
                    this.__size += Serializer.GetSize_Varints(this.startTime);
                }
                if(this.m_has_fromKind) {
                    this.__size += Serializer.GetSize_Varints(32);
                    this.__size += Serializer.GetSize_Varints(this.fromKind);
                }
                if(this.m_has_toKind) {
                    this.__size += Serializer.GetSize_Varints(40);
                    this.__size += Serializer.GetSize_Varints(this.toKind);
                }
                if(this.m_has_username) {
                    // 50 is field 6 with wire type 2 (6 << 3 | 2), the length-delimited type the
                    // string uses.
                    this.__size += Serializer.GetSize_Varints(50);
                    this.__size += Serializer.GetSize_String(this.username);
                }
                // 56 is field 7 as a varint, counted once per element because the elements are not
                // packed; three ids add three tags plus three values.
                foreach(int _val in m_changeUidList) {
                    this.__size += Serializer.GetSize_Varints(56);
                    this.__size += Serializer.GetSize_Varints(_val);
                }
                if(this.m_has_totalCount) {
                    this.__size += Serializer.GetSize_Varints(64);
                    this.__size += Serializer.GetSize_Varints(this.totalCount);
                }
                return this.__size;
            }
        }
        /// <summary>
        /// Encodes into a fresh in-memory buffer and returns its contents; a message with nothing
        /// set yields an empty array.
        /// </summary>
        public byte[] Serialize() {
            MemoryStream _stream = new MemoryStream();
            BinaryWriter _writer = new BinaryWriter(_stream);
            Serialize(_writer);
            return _stream.ToArray();
        }
        /// <summary>
        /// Writes present fields in field-number order with the same tags __Size counts; __Size
        /// must count exactly these writes.
        /// </summary>
        public void Serialize(BinaryWriter _writer) {
            if(this.m_has_uid) {
                Serializer.WriteVarints(_writer, 8);
                Serializer.WriteVarints(_writer, this.uid);
            }
            if(this.m_has_remainCount) {
                Serializer.WriteVarints(_writer, 16);
                Serializer.WriteVarints(_writer, this.remainCount);
            }
            if(this.m_has_startTime) {
                Serializer.WriteVarints(_writer, 24);
                Serializer.WriteVarints(_writer, this.startTime);
            }
            if(this.m_has_fromKind) {
                Serializer.WriteVarints(_writer, 32);
                Serializer.WriteVarints(_writer, this.fromKind);
            }
            if(this.m_has_toKind) {
                Serializer.WriteVarints(_writer, 40);
                Serializer.WriteVarints(_writer, this.toKind);
            }
            if(this.m_has_username) {
                Serializer.WriteVarints(_writer, 50);
                Serializer.WriteString(_writer, this.username);
            }
            foreach(int _val in m_changeUidList) {
                Serializer.WriteVarints(_writer, 56);
                Serializer.WriteVarints(_writer, _val);
            }
            if(this.m_has_totalCount) {
                Serializer.WriteVarints(_writer, 64);
                Serializer.WriteVarints(_writer, this.totalCount);
            }
        }
        public void Deserialize(byte[] data) {
            BinaryReader _reader = new BinaryReader(new MemoryStream(data));
            // The whole array is treated as one message, so the byte budget starts at data.Length.
            Deserialize(_reader, data.Length);
        }
        public void Deserialize(BinaryReader br, int length) {
            // length is the number of bytes still belonging to this message; each read subtracts
            // the count its Serializer call returns, and the loop stops at 0 or below.
            while(length > 0) {
                int num;
                length -= Serializer.ReadVarints(br, out num);
                // Shifting the tag right by 3 drops the wire type and leaves the field number,
                // e.g. 50 >> 3 = 6; it is cut to a byte before the enum cast.
                Proto_ChangeSoulInfo num2 = (Proto_ChangeSoulInfo) ((byte) (num >> 3));
                switch(num2) {
                case Proto_ChangeSoulInfo.PROTO_CHANGESOULINFO_UID:
                    // Values go straight into the backing fields, bypassing the setters; a field
                    // that appears twice in the input keeps its last value.
                    length -= Serializer.ReadVarints(br, out this.m_uid);
                    this.m_has_uid = true;
                    break;

                case Proto_ChangeSoulInfo.PROTO_CHANGESOULINFO_REMAINCOUNT:
                    length -= Serializer.ReadVarints(br, out this.m_remainCount);
                    this.m_has_remainCount = true;
                    break;

                case Proto_ChangeSoulInfo.PROTO_CHANGESOULINFO_STARTTIME:
                    length -= Serializer.ReadVarints(br, out this.m_startTime);
                    this.m_has_startTime = true;
                    break;

                case Proto_ChangeSoulInfo.PROTO_CHANGESOULINFO_FROMKIND:
                    length -= Serializer.ReadVarints(br, out this.m_fromKind);
                    this.m_has_fromKind = true;
                    break;

                case Proto_ChangeSoulInfo.PROTO_CHANGESOULINFO_TOKIND:
                    length -= Serializer.ReadVarints(br, out this.m_toKind);
                    this.m_has_toKind = true;
                    break;

                case Proto_ChangeSoulInfo.PROTO_CHANGESOULINFO_USERNAME:
                    length -= Serializer.ReadString(br, out this.m_username);
                    this.m_has_username = true;
                    break;

                case Proto_ChangeSoulInfo.PROTO_CHANGESOULINFO_CHANGEUIDLIST:
                    int _val;
                    length -= Serializer.ReadVarints(br, out _val);
                    // Elements are appended to whatever the list already holds, so two Deserialize
                    // calls on one object collect the ids of both inputs.
                    this.m_changeUidList.Add(_val);
                    break;

                case Proto_ChangeSoulInfo.PROTO_CHANGESOULINFO_TOTALCOUNT:
                    length -= Serializer.ReadVarints(br, out this.m_totalCount);
                    this.m_has_totalCount = true;
                    break;
                // SkipField gets the whole tag, wire type included, so it can consume an
                // unrecognised field's value and return how many bytes it used.
                default: length -= Serializer.SkipField(br, num); break;
                }
            }
        }
    }
}
