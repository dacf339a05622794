/*
 * Round-trips sample objects through the model that huge.get_model returns for their type, and
 * checks which values come back: tagged fields, a nested object, a list, an array, a subclass held
 * in a base-class field and an asset reference, while an untagged field reads back at its default.
 * A second test checks that two AssetRef_s values for one path share a single loaded object. A
 * third reads the raw protobuf stream written by StandaloneTypeModel to check how a robot part is
 * laid out.
 */
using System.Collections.Generic;
using System.IO;
using BeatThemAll;
using CommonLib;
using Xunit;

namespace BeatThemAll.Tests
{
    public class SerialSample
    {
        /// <summary>
        /// The initializer of 7 differs from the 0 the first test writes, so the assertion on count
        /// can tell a written zero apart from this default.
        /// </summary>
        [Tag(1)] public int count = 7;
        [Tag(2)] public string name;
        [Tag(3)] public SerialChild child;
        [Tag(4)] public List<SerialChild> children;
        [Tag(5)] public float[] values;
        [Tag(6)] public SerialShape shape;
        [Tag(7)] public AssetRef_s<SerialChild> link;
        /// <summary>
        /// Has no Tag, so the first test expects it to read back as 0 even though 5 was written.
        /// </summary>
        public int untagged;
    }

    public class SerialChild
    {
        [Tag(1)] public int id;
    }

    public class SerialShape
    {
        [Tag(1)] public int a;
    }

    /// <summary>
    /// The first test expects a SerialShape field holding this class to read back as SerialCircle,
    /// with both its own radius and the inherited a.
    /// </summary>
    [Tag(1)]
    public sealed class SerialCircle : SerialShape
    {
        [Tag(1)] public float radius;
    }

    [Collection("game state")]
    public class SerializationTests
    {
        /// <summary>
        /// Writes value with the model for T, rewinds the stream to position 0 and reads it back
        /// through the same model; without the rewind, reading would start at the end of what was
        /// written.
        /// </summary>
        private static T RoundTrip<T>(T value) where T : class
        {
            var stream = new MemoryStream();
            huge.get_model(typeof(T)).Serialize(stream, value);
            stream.Position = 0;
            return (T)huge.get_model(typeof(T)).Deserialize(stream, null, typeof(T));
        }

        [Fact]
        public void TaggedClassKeepsTaggedFieldsNestedClassesListsAndSubclasses()
        {
            var read = RoundTrip(new SerialSample
            {
                count = 0, name = "n", child = new SerialChild { id = 3 }, untagged = 5,
                children = new List<SerialChild> { new SerialChild { id = 1 }, new SerialChild { id = 2 } },
                values = new[] { 1.5f, 2.5f }, shape = new SerialCircle { a = 4, radius = 2 },
                link = new AssetRef_s<SerialChild>("Assets/x.asset"),
            });

            Assert.Equal(0, read.count);
            Assert.Equal("n", read.name);
            Assert.Equal(3, read.child.id);
            Assert.Equal(new[] { 1, 2 }, read.children.ConvertAll(c => c.id));
            Assert.Equal(new[] { 1.5f, 2.5f }, read.values);
            var circle = Assert.IsType<SerialCircle>(read.shape);
            Assert.Equal((4, 2f), (circle.a, circle.radius));
            Assert.Equal("Assets/x.asset", read.link.Path);
            Assert.Equal(0, read.untagged);
        }

        [Fact]
        public void AssetRefLoadsItsAssetOnceAndHandsBackTheSameObject()
        {
            // A fresh Guid in the name keeps each run from picking up a file left over from an
            // earlier run.
            var path = Path.Combine(Path.GetTempPath(), "serial_child_" + System.Guid.NewGuid() + ".asset");
            using (var file = File.Create(path))
                huge.get_model(typeof(SerialChild)).Serialize(file, new SerialChild { id = 9 });

            var first = new AssetRef_s<SerialChild>(path);
            var second = AssetRef_s<SerialChild>.create(path);
            var asset = first.Get();
            // The file is deleted right after the first Get, so the checks below can only pass if
            // first.Asset and second.Get() return the object already loaded rather than reading
            // the file again.
            File.Delete(path);

            Assert.Equal(9, asset.id);
            Assert.Same(asset, first.Asset);
            Assert.Same(asset, second.Get());
        }

        [Fact]
        public void StandaloneModelWritesEachRobotPartAsAGroupHoldingItsFields()
        {
            var part = new BeatThemAll.Gameplay.RobotData.RobotPartData
            {
                Name = "arm", spriteData = new AssetRef_s<AnimatedSpriteData>("Assets/arm.asset"), Parent = "", Sound_material = "",
            };
            var robot = new BeatThemAll.Gameplay.RobotData { partArray = new[] { part }, animationArray = new BeatThemAll.Gameplay.RobotAnimation[0] };
            var stream = new MemoryStream();
            new StandaloneTypeModel().Serialize(stream, robot);
            stream.Position = 0;

            using var reader = ProtoBuf.ProtoReader.Create(stream, null, null);
            // The robot's partArray is expected under field number 10 as a start-group field,
            // meaning a group closed by an end marker rather than a length-prefixed message.
            Assert.Equal(10, reader.ReadFieldHeader());
            Assert.Equal(ProtoBuf.WireType.StartGroup, reader.WireType);
            var token = ProtoBuf.ProtoReader.StartSubItem(reader);
            // Inside the group, the part's Name must come first as field 1; the part's other
            // fields are skipped until the group's end marker.
            Assert.Equal(1, reader.ReadFieldHeader());
            Assert.Equal("arm", reader.ReadString());
            while (reader.ReadFieldHeader() > 0) reader.SkipField();
            ProtoBuf.ProtoReader.EndSubItem(token, reader);
            // A zero header means the stream ends after the single part, so no other robot field,
            // including the empty animationArray, is written.
            Assert.Equal(0, reader.ReadFieldHeader());
        }
    }
}
