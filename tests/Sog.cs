using System.Collections.Generic;
using System.IO;
using System.Text;

/// <summary>
/// Writes small SOG files for the tests: the 128-byte header, the grid width, then the nodes.
/// </summary>
internal static unsafe class Sog {
    public static byte[] Branch(params byte[][] children) {
        var node = new List<byte> { 0 };
        foreach (byte[] child in children) {
            node.AddRange(child);
        }
        return node.ToArray();
    }

    public static byte[] Empty(bool inside) => new byte[] { 1, (byte)(inside ? 1 : 0) };

    public static byte[] Leaf(byte corners) => new byte[] { 2, corners, 0, 0, 128, 63, 0, 0, 0, 0, 0, 0, 0, 0 };

    /// <summary>
    /// Depth 2: child 0 of the root is a branch of eight cells whose last one, (1,1,1), is a leaf
    /// with corner 0 inside; the root's other children are empty, the last one inside.
    /// </summary>
    public static byte[] Ball() {
        var cells = new byte[8][];
        for (int index = 0; index < 7; index++) {
            cells[index] = Empty(false);
        }
        cells[7] = Leaf(1);
        var children = new byte[8][];
        children[0] = Branch(cells);
        for (int index = 1; index < 8; index++) {
            children[index] = Empty(index == 7);
        }
        return Branch(children);
    }

    public static string Write(byte[] nodes, string format = "SOG.Format 1.0", int width = 4) {
        var header = new byte[128];
        Encoding.ASCII.GetBytes(format).CopyTo(header, 0);
        WriteFloats(header, 15, -1f, -1f, -1f, 2f);
        string path = Path.GetTempFileName();
        using (var file = File.Create(path)) {
            file.Write(header);
            file.Write(System.BitConverter.GetBytes(width));
            file.Write(nodes);
        }
        return path;
    }

    static void WriteFloats(byte[] buffer, int offset, params float[] values) {
        foreach (float value in values) {
            System.BitConverter.GetBytes(value).CopyTo(buffer, offset);
            offset += 4;
        }
    }

    /// <summary>A zero-terminated copy of text in the low heap.</summary>
    public static sbyte* Text(string text) {
        byte[] bytes = Encoding.UTF8.GetBytes(text + "\0");
        byte* copy = (byte*)Module.NewArray((uint)bytes.Length);
        System.Runtime.InteropServices.Marshal.Copy(bytes, 0, (System.IntPtr)copy, bytes.Length);
        return (sbyte*)copy;
    }

    /// <summary>Opens a SOG file, skips its header and loads its octree into a new tree.</summary>
    public static COcTree* Load(string path) {
        _iobuf* file = Module.fopen(Text(path), Text("rb"));
        byte* header = stackalloc byte[128];
        Module.fread(header, 1, 128, file);
        COcTree* tree = Module.COcTreeConstruct((COcTree*)Module.@new((uint)sizeof(COcTree)));
        Module.COcTreeLoad(tree, file);
        Module.fclose(file);
        return tree;
    }

    /// <summary>Packs z, y and x into a position.</summary>
    public static ulong At(ulong z, ulong y, ulong x) => z << 40 | y << 20 | x;

    public static byte* Child(byte* node, int index) => (byte*)*(int*)(node + 4 + index * 4);
}
