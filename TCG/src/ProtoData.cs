using System.Collections.Generic;
using System.IO;
using ProtoBuf;
using tcgData;

/// <summary>
/// The rows of one config table (a *.protodata file), read through the project's serializer. The
/// file holds the rows as repeated field 1, each a length-prefixed message, as a table's row array
/// is written.
/// </summary>
public class ProtoData<T> where T : class
{
    static readonly tcgData_proto_ConfigSerializer0 ms_serializer = new tcgData_proto_ConfigSerializer0();

    readonly List<T> m_rows = new List<T>();

    public ProtoData(byte[] bytes)
    {
        using (var stream = new MemoryStream(bytes ?? new byte[0]))
        {
            foreach (var row in ms_serializer.DeserializeItems<T>(stream, PrefixStyle.Base128, 1))
            {
                m_rows.Add(row);
            }
        }
    }

    public int Count
    {
        get { return m_rows.Count; }
    }

    public T this[int index]
    {
        get { return m_rows[index]; }
    }
}
