/*
 * Round-trips node indices, vectors and object references through a NodeSerializer over a
 * MemoryStream. A writer-mode serializer writes the values and the stream is rewound. A
 * reader-mode serializer, built with the node array and its count, then reads the same values back
 * in the same order. The second test covers the failure cases: a writer asked for a node, a null
 * slot in the node array, a destroyed object and an unknown type name. It also checks that only
 * one error is logged and that the reads use up the stream.
 */
using System.IO;
using Game.Util;
using Pathfinding;
using UnityEngine;
using Xunit;

public class NodeSerializerTests
{
    [Fact]
    public void WritesAndReadsNodesVectorsAndReferences()
    {
        World.Fresh();
        string resources = System.IO.Path.Combine(Application.dataPath, "Resources");
        Directory.CreateDirectory(resources);
        // The file is written under Resources so that Resources.LoadAll can return it as a
        // TextAsset.
        File.WriteAllText(System.IO.Path.Combine(resources, "Notes.txt"), "graph notes");
        var asset = Resources.LoadAll("Notes", typeof(TextAsset))[0];

        var nodes = new GraphNode[4];
        // Each NodeIndex matches the node's slot in the array, so an index read back maps to
        // nodes[i].
        for (int i = 0; i < nodes.Length; i++) nodes[i] = new GraphNode { NodeIndex = i };
        var door = new GameObject("Door");
        var stream = new MemoryStream();
        var w = new NodeSerializer(new BinaryWriter(stream));
        w.Writer.Write(w.GetNodeIndex(nodes[2]));
        // The index written for a null node reads back as a null node.
        w.Writer.Write(w.GetNodeIndex(null));
        w.WriteVector3(new Vector3(1.5f, -2, 3));
        w.WriteObjectReference(door);
        w.WriteObjectReference(door.transform);
        w.WriteObjectReference(null);
        w.WriteObjectReference(asset);
        w.Writer.Write(0.5f);
        // The writer is flushed before the stream is rewound, so no buffered bytes are lost.
        w.Writer.Flush();

        stream.Position = 0;
        // Reads must follow the exact order of the writes above.
        var r = new NodeSerializer(new BinaryReader(stream), nodes, (uint)nodes.Length);
        Assert.Same(nodes[2], r.GetNode(r.Reader.ReadInt32()));
        Assert.Null(r.GetNode(r.Reader.ReadInt32()));
        Assert.Equal(new Vector3(1.5f, -2, 3), r.ReadVector3());
        Assert.Same(door, r.ReadObjectReference());
        Assert.Same(door.transform, r.ReadObjectReference());
        Assert.Null(r.ReadObjectReference());
        var text = Assert.IsType<TextAsset>(r.ReadObjectReference());
        Assert.Equal("graph notes", text.text);
        Assert.Equal(0.5f, r.ReadFloatOrDefault(9));
        // Past the end of older, shorter data the defaults come back.
        Assert.Equal(9f, r.ReadFloatOrDefault(9));
        Assert.Equal(7, r.ReadIntOrDefault(7));
    }

    [Fact]
    public void MissingNodesTypesAndObjects()
    {
        World.Fresh();
        var stream = new MemoryStream();
        var w = new NodeSerializer(new BinaryWriter(stream));
        // A writer-mode serializer has no node array, so looking up a node throws.
        Assert.Throws<System.Exception>(() => w.GetNode(0));
        var gone = new GameObject("Gone");
        w.WriteObjectReference(gone);
        // An unknown type name: the reference reads as null with an error logged.
        w.Writer.Write(1);
        w.Writer.Write("Lamp");
        w.Writer.Write("No.Such.Type, Nowhere");
        w.Writer.Write("");
        w.Writer.Flush();
        // The object is destroyed and a frame is run before reading, so the reference can no
        // longer be resolved.
        Object.Destroy(gone);
        PlayerLoop.RunFrame();

        stream.Position = 0;
        // Slot 1 holds null, and looking it up throws rather than returning null.
        var r = new NodeSerializer(new BinaryReader(stream), new GraphNode[] { new GraphNode(), null }, 2);
        Assert.Throws<System.Exception>(() => r.GetNode(1));
        var errors = new System.Collections.Generic.List<LogType>();
        Application.LogCallback onLog = (text, trace, type) => errors.Add(type);
        Application.logMessageReceived += onLog;
        try
        {
            // The destroyed object's GUID is found nowhere, nor is it among the resources.
            Assert.Null(r.ReadObjectReference());
            Assert.Null(r.ReadObjectReference());
        }
        finally
        {
            Application.logMessageReceived -= onLog;
        }
        // Only the unknown type logs an error; the missing object returns null without logging.
        Assert.Equal(new[] { LogType.Error }, errors.ToArray());
        // Ending at the stream's length shows that both failed reads still used up every byte of
        // their records.
        Assert.Equal(stream.Length, stream.Position);
    }
}
