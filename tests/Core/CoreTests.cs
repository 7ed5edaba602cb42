/*
 * Exercises core runtime helpers: version parsing and comparison, a pooled byte buffer's typed
 * writes and reads, a record file built on that buffer, an event dispatcher's initialize gate,
 * object pools and their cap, and an MD5 file hash. Every test starts on a fresh world; the log
 * hook is removed in a finally block and the pools are cleared or initialized before use.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using App;
using Game.Core;
using UnityEngine;
using Xunit;
using Version = Game.Core.Version;

public class CoreTests
{
    /// <summary>
    /// xUnit builds a new instance for every test, so each one runs on a fresh world.
    /// </summary>
    public CoreTests()
    {
        World.Fresh();
    }

    [Fact]
    public void VersionParsesComparesAndFormatsAPrereleaseOnItsNumbersOnly()
    {
        Version v = new Version("1.2.3");
        Assert.True(v.IsValid());
        Assert.Equal(new[] { 1, 2, 3 }, new[] { v.Major(), v.Minor(), v.Patch() });
        // Parts compare as numbers: 10 beats 2 although "1.10.0" sorts before "1.2.3" as text.
        Assert.True(new Version("1.10.0") > v);
        // The separators are hidden strings, so the text carries their markers.
        string dot = Localization.StringTable.GetString804();
        Assert.Equal("1" + dot + "2" + dot + "3", v.ToString());

        Version pre = new Version(2, 0, 1, "beta");
        // == looks at the numbers only, while Equals also compares the prerelease tag, so the two
        // disagree here.
        Assert.True(pre == new Version("2.0.1"));
        Assert.False(pre.Equals(new Version("2.0.1")));
        Assert.EndsWith(Localization.StringTable.GetString1056() + "beta", pre.ToString());
        // Two parts are not enough for a valid version.
        Assert.False(new Version("2.0").IsValid());
        // A dash is not the (hidden) prerelease separator, so the unparsable patch part gives an
        // invalid version.
        Assert.False(new Version("2.0.1-beta").IsValid());
    }

    [Fact]
    public void ByteBufferWritesEachFieldTypeAndReadsItBack()
    {
        // Eight bytes of starting capacity is far less than the writes below take, so the buffer
        // has to hold more than it was acquired with.
        App.PooledByteBuffer buffer = App.PooledByteBuffer.Acquire(8);
        buffer.Write((byte)7);
        buffer.Write(true);
        buffer.Write((short)-2);
        buffer.Write((ushort)65000);
        buffer.WriteInt(-100000);
        buffer.Write(3000000000u);
        buffer.Write(-5000000000L);
        buffer.Write('z');
        buffer.Write(1.5f);
        buffer.Write(-2.25);
        buffer.WriteShortString("短");
        // The long string carries a separate int length, which the reader takes first and passes
        // to ReadString.
        buffer.WriteString("long");
        // Only the first two of the three bytes are written.
        buffer.Write(new byte[] { 9, 8, 6 }, 2);
        Assert.Equal(7, buffer.ReadByte());
        Assert.True(buffer.ReadBool());
        Assert.Equal(-2, buffer.ReadShort());
        Assert.Equal(65000, buffer.ReadUShort());
        Assert.Equal(-100000, buffer.ReadInt());
        Assert.Equal(3000000000u, buffer.ReadUInt());
        Assert.Equal(-5000000000L, buffer.ReadLong());
        Assert.Equal('z', buffer.ReadChar());
        Assert.Equal(1.5f, buffer.ReadFloat());
        Assert.Equal(-2.25, buffer.ReadDouble());
        Assert.Equal("短", buffer.ReadShortString());
        Assert.Equal("long", buffer.ReadString(buffer.ReadInt()));
        Assert.Equal(new byte[] { 9, 8 }, buffer.ReadBytes(2));
        // Reads in the same order as the writes consume exactly what was written.
        Assert.False(buffer.HasRemaining());
        App.PooledByteBuffer.Release(buffer);
    }

    [Fact]
    public void ReadingPastTheEndOfABufferThrows()
    {
        App.PooledByteBuffer buffer = App.PooledByteBuffer.Acquire(4);
        buffer.Write((short)1);
        // Two bytes are there, too few for a four-byte int or three raw bytes.
        Assert.ThrowsAny<ArgumentException>(() => buffer.ReadInt());
        Assert.Throws<ArgumentOutOfRangeException>(() => buffer.ReadBytes(3));
        App.PooledByteBuffer.Release(buffer);
    }

    [Fact]
    public void SaveFileWritesRecordsAndReadsThemBack()
    {
        SaveFile file = new SaveFile();
        Assert.True(file.Open("saves/slot.dat", FileMode.Create));
        foreach (int value in new[] { 11, 22 })
        {
            App.PooledByteBuffer record = App.PooledByteBuffer.Acquire(4);
            record.WriteInt(value);
            Assert.True(file.Write(record));
            App.PooledByteBuffer.Release(record);
        }
        file.Close3();

        Assert.True(file.Open("saves/slot.dat", FileMode.Open));
        App.PooledByteBuffer read = App.PooledByteBuffer.Acquire(4);
        // Each Read fills the buffer with one record and returns its length, four bytes for one
        // int.
        Assert.Equal(4, file.Read(read));
        Assert.Equal(11, read.ReadInt());
        Assert.Equal(4, file.Read(read));
        Assert.Equal(22, read.ReadInt());
        file.Close3();
        // Opening a missing file reports false rather than throwing.
        Assert.False(file.Open("saves/none.dat", FileMode.Open));
    }

    [Fact]
    public void EventDispatcherDeliversOnlyAfterInitialize()
    {
        // The constructor is not public, so the instance is made by reflection with nonPublic set.
        EventDispatcher dispatcher = (EventDispatcher)Activator.CreateInstance(typeof(EventDispatcher), true);
        List<object> received = new List<object>();
        int errors = 0;
        Application.LogCallback onLog = (text, trace, type) => { if (type == LogType.Error) errors++; };
        Application.logMessageReceived += onLog;
        try
        {
            dispatcher.Subscribe(5, received.Add);
            dispatcher.Dispatch(5, "early");
            // Before Initialize, the subscription and the dispatch each log one error.
            Assert.Equal(2, errors);
            dispatcher.Initialize();
            // Subscribing again is needed: had the early subscription been kept, late would arrive
            // twice.
            dispatcher.Subscribe(5, received.Add);
            dispatcher.Dispatch(5, "late");
            // No handler listens on id 6, so nothing more arrives.
            dispatcher.Dispatch(6, "other");
        }
        finally
        {
            // The log event is static, so the handler must go or later tests would count into it.
            Application.logMessageReceived -= onLog;
        }
        Assert.Equal(new object[] { "late" }, received.ToArray());
    }

    [Fact]
    public void EachObjectPoolHandsAReleasedObjectOutAgain()
    {
        // Cleared first so Spawn below can only hand back this packet.
        Game.Core.ObjectPool<Effects.PacketData>.Clear();
        Effects.PacketData packet = new Effects.PacketData(Game.Core.PooledByteBuffer.Rent(16));
        Game.Core.ObjectPool<Effects.PacketData>.Release(packet);
        // Releasing drops the packet's data.
        Assert.Null(packet.GetData());
        Assert.Same(packet, Game.Core.ObjectPool<Effects.PacketData>.Spawn());

        App.PoolRegistry.Instance.InitializeAll();
        Effects.ParticleSpawnRequest request = Effects.ParticleSpawnRequest.Acquire();
        request.effectName = "fire";
        Effects.ParticleSpawnRequest.Release(request);
        Effects.ParticleSpawnRequest again = Effects.ParticleSpawnRequest.Acquire();
        Assert.Same(request, again);
        // A released request comes back with its effect name reset to empty.
        Assert.Equal(string.Empty, again.effectName);
    }

    [Fact]
    public void APoolAtItsCapDropsWhatIsGivenBack()
    {
        App.PoolRegistry.Instance.InitializeAll();
        List<Effects.ParticleSpawnRequest> taken = new List<Effects.ParticleSpawnRequest>();
        for (int i = 0; i < 11; i++)
        {
            taken.Add(Effects.ParticleSpawnRequest.Acquire());
        }
        taken.ForEach(Effects.ParticleSpawnRequest.Release);
        HashSet<Effects.ParticleSpawnRequest> again = new HashSet<Effects.ParticleSpawnRequest>();
        for (int i = 0; i < 11; i++)
        {
            again.Add(Effects.ParticleSpawnRequest.Acquire());
        }
        again.IntersectWith(taken);
        // Only ten of the eleven released requests came back, so the pool kept ten and dropped
        // one.
        Assert.Equal(10, again.Count);
    }

    [Fact]
    public void Md5HasherHashesAFile()
    {
        string path = Path.Combine(Application.persistentDataPath, "data.bin");
        Directory.CreateDirectory(Application.persistentDataPath);
        byte[] content = Encoding.UTF8.GetBytes("the quick brown fox");
        File.WriteAllBytes(path, content);
        StringBuilder expected = new StringBuilder();
        foreach (byte b in MD5.Create().ComputeHash(content))
        {
            // The per-byte format is a hidden string: its marker is what the hasher applies.
            expected.Append(b.ToString(Localization.StringTable.GetString1027()));
        }
        Assert.Equal(expected.ToString(), new Md5Hasher().HashFile(path));
        // A missing file gives an empty string instead of an exception.
        Assert.Equal(string.Empty, new Md5Hasher().HashFile(path + ".missing"));
    }
}
