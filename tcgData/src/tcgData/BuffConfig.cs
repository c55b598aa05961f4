/*
 * Holds one buff definition as a protobuf-net record of 43 required fields at tags 1 to 43, all of
 * them ints except the Name string. After an ID, the name and display fields come TriggerEffect
 * and EndCondition. Then come three effect groups, A, B and C, and each gives an effect, a target,
 * six data values and an SE_ID value. Groups A and B also carry a condition and condition-end
 * pair, while group C does not, and only group A has Order, placed between its target and its
 * data. Three trailing ints close the record, which computes nothing, so each number means
 * whatever the code reading these rows makes of it.
 */
namespace tcgData
{
  using System;
  using ProtoBuf;
  
  /// <summary>
  /// The contract name matches the class name; protobuf-net uses it for schema output, while the
  /// wire format carries only tag numbers.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"BuffConfig")]
  [System.Serializable]
  public class BuffConfig : global::ProtoBuf.IExtensible
  {
    private int _ID;
    /// <summary>
    /// ID is tag 1; like every member here it is marked IsRequired, so protobuf-net writes it even
    /// when it is zero.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }

    private string _Name;
    /// <summary>
    /// Name is the only string member and is written length-prefixed; BuffName at tag 3 is an int,
    /// so the two are separate values, not one name in two forms.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Name
    {
      get { return _Name; }
      set { _Name = value; }
    }

    private int _BuffName;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"BuffName", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int BuffName
    {
      get { return _BuffName; }
      set { _BuffName = value; }
    }

    private int _BuffIcon;
    /// <summary>
    /// BuffIcon and BuffDescription are ints as well, holding numbers rather than an icon path or
    /// text.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"BuffIcon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int BuffIcon
    {
      get { return _BuffIcon; }
      set { _BuffIcon = value; }
    }

    private int _BuffDescription;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"BuffDescription", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int BuffDescription
    {
      get { return _BuffDescription; }
      set { _BuffDescription = value; }
    }

    private int _BattleShow;
    /// <summary>
    /// BattleShow is an int, so any value from the table passes through unchanged; nothing here
    /// limits it to 0 or 1.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"BattleShow", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int BattleShow
    {
      get { return _BattleShow; }
      set { _BattleShow = value; }
    }

    private int _TriggerEffect;
    /// <summary>
    /// TriggerEffect and EndCondition, at tags 7 and 8, belong to no lettered group; they stand
    /// outside the A, B and C layout.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"TriggerEffect", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int TriggerEffect
    {
      get { return _TriggerEffect; }
      set { _TriggerEffect = value; }
    }

    private int _EndCondition;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"EndCondition", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int EndCondition
    {
      get { return _EndCondition; }
      set { _EndCondition = value; }
    }

    private int _EffectA;
    /// <summary>
    /// Group A spans tags 9 to 20: EffectA, TargetA, Order, six data values, a condition pair and
    /// EffectASE_ID.
    /// </summary>
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"EffectA", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int EffectA
    {
      get { return _EffectA; }
      set { _EffectA = value; }
    }

    private int _TargetA;
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"TargetA", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int TargetA
    {
      get { return _TargetA; }
      set { _TargetA = value; }
    }

    private int _Order;
    /// <summary>
    /// Order sits inside group A's tag range but has no counterpart in groups B or C, so code that
    /// copies group A's layout onto another group must leave it out.
    /// </summary>
    [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"Order", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Order
    {
      get { return _Order; }
      set { _Order = value; }
    }

    private int _EffectAData1;
    /// <summary>
    /// The six data slots are fixed fields, not a list; a seventh value would need a new property
    /// with an unused tag, 44 or higher.
    /// </summary>
    [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"EffectAData1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int EffectAData1
    {
      get { return _EffectAData1; }
      set { _EffectAData1 = value; }
    }

    private int _EffectAData2;
    [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"EffectAData2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int EffectAData2
    {
      get { return _EffectAData2; }
      set { _EffectAData2 = value; }
    }

    private int _EffectAData3;
    [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"EffectAData3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int EffectAData3
    {
      get { return _EffectAData3; }
      set { _EffectAData3 = value; }
    }

    private int _EffectAData4;
    [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name=@"EffectAData4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int EffectAData4
    {
      get { return _EffectAData4; }
      set { _EffectAData4 = value; }
    }

    private int _EffectAData5;
    [global::ProtoBuf.ProtoMember(16, IsRequired = true, Name=@"EffectAData5", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int EffectAData5
    {
      get { return _EffectAData5; }
      set { _EffectAData5 = value; }
    }

    private int _EffectAData6;
    [global::ProtoBuf.ProtoMember(17, IsRequired = true, Name=@"EffectAData6", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int EffectAData6
    {
      get { return _EffectAData6; }
      set { _EffectAData6 = value; }
    }

    private int _EffectCondtionA;
    /// <summary>
    /// The Condtion spelling is part of the property and Name strings; renaming the property leaves
    /// the wire format unchanged, since only the tag number is written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(18, IsRequired = true, Name=@"EffectCondtionA", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int EffectCondtionA
    {
      get { return _EffectCondtionA; }
      set { _EffectCondtionA = value; }
    }

    private int _EffectCondtionEndA;
    [global::ProtoBuf.ProtoMember(19, IsRequired = true, Name=@"EffectCondtionEndA", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int EffectCondtionEndA
    {
      get { return _EffectCondtionEndA; }
      set { _EffectCondtionEndA = value; }
    }

    private int _EffectASE_ID;
    /// <summary>
    /// Each group ends with its own SE_ID int: tag 20 for A, 31 for B and 40 for C.
    /// </summary>
    [global::ProtoBuf.ProtoMember(20, IsRequired = true, Name=@"EffectASE_ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int EffectASE_ID
    {
      get { return _EffectASE_ID; }
      set { _EffectASE_ID = value; }
    }

    private int _EffectB;
    /// <summary>
    /// Group B repeats group A's layout without Order and covers tags 21 to 31, so each B tag is
    /// its A counterpart plus 12 for EffectB and TargetB (9 to 21) and plus 11 from the data slots
    /// on (EffectAData1 at 12 to EffectBData1 at 23).
    /// </summary>
    [global::ProtoBuf.ProtoMember(21, IsRequired = true, Name=@"EffectB", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int EffectB
    {
      get { return _EffectB; }
      set { _EffectB = value; }
    }

    private int _TargetB;
    [global::ProtoBuf.ProtoMember(22, IsRequired = true, Name=@"TargetB", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int TargetB
    {
      get { return _TargetB; }
      set { _TargetB = value; }
    }

    private int _EffectBData1;
    [global::ProtoBuf.ProtoMember(23, IsRequired = true, Name=@"EffectBData1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int EffectBData1
    {
      get { return _EffectBData1; }
      set { _EffectBData1 = value; }
    }

    private int _EffectBData2;
    [global::ProtoBuf.ProtoMember(24, IsRequired = true, Name=@"EffectBData2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int EffectBData2
    {
      get { return _EffectBData2; }
      set { _EffectBData2 = value; }
    }

    private int _EffectBData3;
    [global::ProtoBuf.ProtoMember(25, IsRequired = true, Name=@"EffectBData3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int EffectBData3
    {
      get { return _EffectBData3; }
      set { _EffectBData3 = value; }
    }

    private int _EffectBData4;
    [global::ProtoBuf.ProtoMember(26, IsRequired = true, Name=@"EffectBData4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int EffectBData4
    {
      get { return _EffectBData4; }
      set { _EffectBData4 = value; }
    }

    private int _EffectBData5;
    [global::ProtoBuf.ProtoMember(27, IsRequired = true, Name=@"EffectBData5", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int EffectBData5
    {
      get { return _EffectBData5; }
      set { _EffectBData5 = value; }
    }

    private int _EffectBData6;
    /// <summary>
    /// EffectBData6 at tag 28 is the last B data slot; B's condition pair and EffectBSE_ID take
    /// tags 29 to 31.
    /// </summary>
    [global::ProtoBuf.ProtoMember(28, IsRequired = true, Name=@"EffectBData6", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int EffectBData6
    {
      get { return _EffectBData6; }
      set { _EffectBData6 = value; }
    }

    private int _EffectCondtionB;
    /// <summary>
    /// EffectCondtionB and EffectCondtionEndB mirror group A's pair, at tags 29 and 30.
    /// </summary>
    [global::ProtoBuf.ProtoMember(29, IsRequired = true, Name=@"EffectCondtionB", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int EffectCondtionB
    {
      get { return _EffectCondtionB; }
      set { _EffectCondtionB = value; }
    }

    private int _EffectCondtionEndB;
    [global::ProtoBuf.ProtoMember(30, IsRequired = true, Name=@"EffectCondtionEndB", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int EffectCondtionEndB
    {
      get { return _EffectCondtionEndB; }
      set { _EffectCondtionEndB = value; }
    }

    private int _EffectBSE_ID;
    [global::ProtoBuf.ProtoMember(31, IsRequired = true, Name=@"EffectBSE_ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int EffectBSE_ID
    {
      get { return _EffectBSE_ID; }
      set { _EffectBSE_ID = value; }
    }

    private int _EffectC;
    /// <summary>
    /// Group C spans tags 32 to 40 and has no condition pair, so EffectCSE_ID follows EffectCData6
    /// directly; for example, EffectCData1 is 34, two after EffectC at 32.
    /// </summary>
    [global::ProtoBuf.ProtoMember(32, IsRequired = true, Name=@"EffectC", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int EffectC
    {
      get { return _EffectC; }
      set { _EffectC = value; }
    }

    private int _TargetC;
    [global::ProtoBuf.ProtoMember(33, IsRequired = true, Name=@"TargetC", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int TargetC
    {
      get { return _TargetC; }
      set { _TargetC = value; }
    }

    private int _EffectCData1;
    [global::ProtoBuf.ProtoMember(34, IsRequired = true, Name=@"EffectCData1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int EffectCData1
    {
      get { return _EffectCData1; }
      set { _EffectCData1 = value; }
    }

    private int _EffectCData2;
    [global::ProtoBuf.ProtoMember(35, IsRequired = true, Name=@"EffectCData2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int EffectCData2
    {
      get { return _EffectCData2; }
      set { _EffectCData2 = value; }
    }

    private int _EffectCData3;
    [global::ProtoBuf.ProtoMember(36, IsRequired = true, Name=@"EffectCData3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int EffectCData3
    {
      get { return _EffectCData3; }
      set { _EffectCData3 = value; }
    }

    private int _EffectCData4;
    [global::ProtoBuf.ProtoMember(37, IsRequired = true, Name=@"EffectCData4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int EffectCData4
    {
      get { return _EffectCData4; }
      set { _EffectCData4 = value; }
    }

    private int _EffectCData5;
    [global::ProtoBuf.ProtoMember(38, IsRequired = true, Name=@"EffectCData5", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int EffectCData5
    {
      get { return _EffectCData5; }
      set { _EffectCData5 = value; }
    }

    private int _EffectCData6;
    [global::ProtoBuf.ProtoMember(39, IsRequired = true, Name=@"EffectCData6", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int EffectCData6
    {
      get { return _EffectCData6; }
      set { _EffectCData6 = value; }
    }

    private int _EffectCSE_ID;
    [global::ProtoBuf.ProtoMember(40, IsRequired = true, Name=@"EffectCSE_ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int EffectCSE_ID
    {
      get { return _EffectCSE_ID; }
      set { _EffectCSE_ID = value; }
    }

    private int _ToGaintEffect;
    /// <summary>
    /// ToGaintEffect, Hold and HoldVar, at tags 41 to 43, follow all three groups and belong to
    /// none of them.
    /// </summary>
    [global::ProtoBuf.ProtoMember(41, IsRequired = true, Name=@"ToGaintEffect", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ToGaintEffect
    {
      get { return _ToGaintEffect; }
      set { _ToGaintEffect = value; }
    }

    private int _Hold;
    /// <summary>
    /// Hold and HoldVar are plain ints with no range or link checked here; a negative value is
    /// accepted and costs ten bytes as a TwosComplement varint.
    /// </summary>
    [global::ProtoBuf.ProtoMember(42, IsRequired = true, Name=@"Hold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Hold
    {
      get { return _Hold; }
      set { _Hold = value; }
    }

    private int _HoldVar;
    [global::ProtoBuf.ProtoMember(43, IsRequired = true, Name=@"HoldVar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int HoldVar
    {
      get { return _HoldVar; }
      set { _HoldVar = value; }
    }

    /// <summary>
    /// Returning null leaves protobuf-net no extension store, so any field with a tag above 43, or
    /// any other undeclared tag, is dropped when a row is read.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return null; }
  }
}
