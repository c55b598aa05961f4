/*
 * Defines an empty protobuf-net message that declares no tagged members, so its encoding is empty
 * and any fields read from data are not kept.
 */
#pragma warning disable 1591

namespace tcgData {
  #region Messages
  /// <summary>
  /// The class for the message StairPlayerNameConfig.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"StairPlayerNameConfig")]
  public class StairPlayerNameConfig : global::ProtoBuf.IExtensible
  {
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }

  #endregion

}

#pragma warning restore 1591
