using System;
using System.IO;
using System.Linq;
using System.Reflection;
using ProtoBuf;
using tcgData;
using Xunit;

namespace TCG.Tests
{
    // The precompiled model of the config tables (part 002) over the table classes (part 003).
    public class ConfigSerializerTests
    {
        static readonly tcgData_proto_ConfigSerializer0 Model = new tcgData_proto_ConfigSerializer0();

        [ProtoContract]
        public class UnlistedTable { [ProtoMember(1)] public int ID { get; set; } }

        public class DerivedCardConfig : CardConfig { }

        // A table file holds its rows as repeated field 1, each length-prefixed, and is read back
        // row by row, as the client loads ClientProto/<Table>.protodata.
        [Fact]
        public void CardTable_WrittenByTheModel_ReadsBackWithTheSameRows()
        {
            var rows = new[]
            {
                new CardConfig { ID = 1001, Name = "Slime", Cost = 1, Atk = 1, Def = 2 },
                new CardConfig { ID = 1002, Name = "Dragon", Cost = 8, Atk = 8, Def = 8 },
                new CardConfig { ID = 1003, Cost = 0, Atk = -1 },
            };
            var stream = new MemoryStream();
            foreach (var row in rows)
                Model.SerializeWithLengthPrefix(stream, row, typeof(CardConfig), PrefixStyle.Base128, 1);
            stream.Position = 0;

            var read = Model.DeserializeItems<CardConfig>(stream, PrefixStyle.Base128, 1).ToList();

            Assert.Equal(new[] { 1001, 1002, 1003 }, read.Select(r => r.ID));
            Assert.Equal(new[] { "Slime", "Dragon", null }, read.Select(r => r.Name));
            Assert.Equal(new[] { 8, 8 }, new[] { read[1].Atk, read[1].Def });
            Assert.Equal(-1, read[2].Atk);
        }

        // Every table the model lists must read each field back into the member it was written
        // from: the Write and Read of a table sit in different pieces of the class.
        [Fact]
        public void EveryListedTable_ReadsEachFieldBackIntoItsOwnMember()
        {
            var tables = typeof(CardConfig).Assembly.GetTypes()
                .Where(t => t.Namespace == "tcgData" && t.GetCustomAttribute<ProtoContractAttribute>() != null).ToList();
            Assert.Equal(116, tables.Count);
            foreach (var type in tables)
            {
                var row = Activator.CreateInstance(type);
                var props = type.GetProperties().Where(p => p.GetCustomAttribute<ProtoMemberAttribute>() != null).ToList();
                for (int i = 0; i < props.Count; i++)
                    props[i].SetValue(row, props[i].PropertyType == typeof(string) ? (object)(props[i].Name + i) : 100 + i);
                var stream = new MemoryStream();
                Model.Serialize(stream, row);
                stream.Position = 0;

                var back = Model.Deserialize(stream, null, type);

                Assert.IsType(type, back);
                foreach (var p in props)
                    Assert.True(Equals(p.GetValue(row), p.GetValue(back)), type.Name + "." + p.Name);
            }
        }

        [Fact]
        public void TypeTheModelDoesNotList_IsRefused()
        {
            var stream = new MemoryStream(new byte[] { 8, 1 });
            Assert.Throws<InvalidOperationException>(() => Model.Deserialize(stream, null, typeof(UnlistedTable)));
            Assert.Throws<InvalidOperationException>(() => Model.Serialize(new MemoryStream(), new UnlistedTable { ID = 1 }));
            Assert.Throws<InvalidOperationException>(() => Model.Serialize(new MemoryStream(), new DerivedCardConfig { ID = 1 }));
        }
    }
}
