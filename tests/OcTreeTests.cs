/*
 * Exercises the octree end to end: SOG streams built by the Sog helpers are loaded, copied and
 * searched for face, edge and vertex neighbours, cell sizes are measured, and cell type words are
 * set bit by bit. Nodes are read back through their 4-byte addresses at the offsets that COcTree
 * and the cells use. Each tree taken from @new ends with COcTreeDelete.
 */
using Xunit;

public unsafe class OcTreeTests {
    /// <summary>
    /// oy splits a level-L cell on bit 18 - L of each coordinate, so the root spans 2^19 units and
    /// a level-2 cell spans 2^17, this quarter.
    /// </summary>
    const ulong Quarter = 1 << 17;

    [Fact]
    public void LoadReadsDepthAndCells() {
        COcTree* tree = Sog.Load(Sog.Write(Sog.Ball()));
        byte* root = (byte*)*(int*)((byte*)tree + 64);
        // In the ball stream, root child 0 is a branch whose child 7 is a leaf with corner byte 1.
        // Root children 6 and 7 are empty cells, with sign byte 0 and nonzero respectively.
        byte* leaf = Sog.Child(Sog.Child(root, 0), 7);
        Assert.Equal(2, *(int*)((byte*)tree + 12));
        Assert.Equal(0, *root & 3);
        // Kind 2 sits in the low bits with corner byte 1 above it. The index at 16 stays -1, as qx
        // writes it.
        Assert.Equal(2UL | 1 << 4, *(ulong*)leaf);
        Assert.Equal(uint.MaxValue, *(uint*)(leaf + 16));
        // A nonzero sign byte on an empty cell sets all eight corner bits, giving 255 << 4, while
        // a zero byte leaves them clear.
        Assert.Equal(1UL | 255 << 4, *(ulong*)Sog.Child(root, 7));
        Assert.Equal(1UL, *(ulong*)Sog.Child(root, 6));
        Module.COcTreeDelete(tree, 1);
    }

    [Fact]
    public void LoadStoresUnreadableNodesAsNull() {
        // A root with three children and then the end of the stream; then a node of kind 7.
        COcTree* tree = Sog.Load(Sog.Write(new byte[] { 0, 1, 0, 2, 255, 0, 0, 128, 63, 0, 0, 0, 0, 0, 0, 0, 0, 1 }));
        byte* root = (byte*)*(int*)((byte*)tree + 64);
        Assert.Equal(255UL << 4 | 2, *(ulong*)Sog.Child(root, 1));
        // Child 2 has kind 1 but no sign byte is left, so it stays null, and each later child
        // meets the end of the stream.
        Assert.True(Sog.Child(root, 2) == null);
        Assert.True(Sog.Child(root, 7) == null);
        Module.COcTreeDelete(tree, 1);
        // Kind 7 is neither a branch nor a cell, so the root itself is null and the bytes after it
        // are never read.
        tree = Sog.Load(Sog.Write(new byte[] { 7, 1, 0 }));
        Assert.Equal(0, *(int*)((byte*)tree + 64));
        Module.COcTreeDelete(tree, 1);
    }

    [Fact]
    public void CopyOutlivesItsSource() {
        COcTree* source = Sog.Load(Sog.Write(Sog.Ball()));
        // The leaf becomes a cell with retrace flags 0 and 2, so with two records after it.
        byte* leaf = (byte*)Module.@new(56);
        *(ulong*)leaf = 2UL | 5UL << 56;
        *(long*)(leaf + 40) = 22;
        *(int*)(Sog.Child((byte*)*(int*)((byte*)source + 64), 0) + 32) = (int)leaf;
        COcTree* copy = Module.COcTreeConstruct((COcTree*)Module.@new((uint)sizeof(COcTree)));
        // qz copies every node through the copy's own memory manager, which is what lets the
        // source be deleted before the search.
        Module.COcTreeCopy(copy, source);
        Module.COcTreeDelete(source, 1);
        ai nodes;
        ah positions;
        ag levels;
        Module.COcTreeFindVertexNeighbors(copy, Sog.At(Quarter, Quarter, Quarter), 2, &nodes, &positions, &levels);
        byte* found = (byte*)((int*)&nodes)[7];
        // Slot 7 around this point is child 7 of root child 0, where the leaf was placed. A new
        // address shows the leaf was copied and not shared.
        Assert.True(found != leaf);
        Assert.Equal(2, *(int*)((byte*)copy + 12));
        Assert.Equal(2UL | 5UL << 56, *(ulong*)found);
        // Flag 2 is the second set flag, so its record sits at 24 + 16 = 40 and carries 22 from
        // the source.
        Assert.Equal(22, *(long*)Module.COcTreeGetRetraceEdge(copy, found, 2));
        Assert.Equal(1UL, *(ulong*)((byte*)((int*)&nodes)[0]));
        Module.COcTreeDelete(copy, 1);
    }

    [Fact]
    public void MemoryManagerHandsOutSeparateBlocks() {
        CMemoryManager* manager = Module.of((CMemoryManager*)Module.@new(20));
        byte* first = Module.CMemoryManagerAllocate(manager, 36);
        byte* second = Module.CMemoryManagerAllocate(manager, 24);
        // 36 rounds up to 40, so the 24-byte request starts right after it.
        Assert.True(first + 40 == second);
        *(long*)first = 1;
        // 70000 does not fit in the 65536 - 8 - 40 - 24 = 65464 bytes left, so it gets its own
        // block of 70008 bytes, and filling it cannot reach first.
        byte* large = Module.CMemoryManagerAllocate(manager, 70000);
        new System.Span<byte>(large, 70000).Fill(255);
        Assert.Equal(1, *(long*)first);
        Assert.Equal(0, (long)large % 8);
        Module.CMemoryManagerDelete(manager, 1);
    }

    [Fact]
    public void NeighborsInsideTheTree() {
        COcTree* tree = Sog.Load(Sog.Write(Sog.Ball()));
        byte* branch = Sog.Child((byte*)*(int*)((byte*)tree + 64), 0);
        ulong center = Sog.At(Quarter, Quarter, Quarter);
        byte** faces = stackalloc byte*[2];
        ulong* facePositions = stackalloc ulong[2];
        int* faceLevels = stackalloc int[2];
        // Axis 0 gives the cells on both sides of the x face through the point: child 3 (x 0, y 1,
        // z 1) and child 7 (x 1, y 1, z 1).
        Module.COcTreeFindFaceNeighbors(tree, center, 2, 0, faces, facePositions, faceLevels);
        Assert.Equal((int)Sog.Child(branch, 3), ((int*)faces)[0]);
        Assert.Equal((int)Sog.Child(branch, 7), ((int*)faces)[1]);
        Assert.Equal(Sog.At(0, Quarter, Quarter), facePositions[0]);
        Assert.True(Module.COcTreeFaceNodesDiffer(tree, faces));
        t edges;
        r edgePositions;
        q edgeLevels;
        Module.COcTreeFindEdgeNeighbors(tree, center, 2, 0, &edges, &edgePositions, &edgeLevels);
        for (int slot = 0; slot < 4; slot++) {
            Assert.Equal((int)Sog.Child(branch, 4 + slot), ((int*)&edges)[slot]);
            Assert.Equal(2, ((int*)&edgeLevels)[slot]);
        }
        Assert.True(Module.COcTreeEdgeNodesDiffer(tree, &edges));
        // GetNext fills one 4-byte node slot and leaves the next one as it was.
        ulong nextPosition;
        Module.COcTreeGetNext(tree, branch, 0, 1, 1, 1, 1, (byte**)&edges, &nextPosition, (int*)&edgeLevels);
        Assert.Equal(((int)Sog.Child(branch, 7), (int)Sog.Child(branch, 5)), (((int*)&edges)[0], ((int*)&edges)[1]));
        int i = 9, j = 9, index;
        Module.COcTreeDeepestEdge(tree, &edgeLevels, 0, &i, &j, &index);
        Assert.Equal((0, 0, 3), (i, j, index));
        ai nodes;
        ah positions;
        ag levels;
        Module.COcTreeFindVertexNeighbors(tree, center, 2, &nodes, &positions, &levels);
        for (int slot = 0; slot < 8; slot++) {
            Assert.Equal((int)Module.COcTreeGetChild(tree, branch, slot >> 2, slot >> 1 & 1, slot & 1), ((int*)&nodes)[slot]);
        }
        Module.COcTreeDelete(tree, 1);
    }

    [Fact]
    public void NeighborsOnTheBoundaryAndAtCoarseCells() {
        COcTree* tree = Sog.Load(Sog.Write(Sog.Ball()));
        byte* root = (byte*)*(int*)((byte*)tree + 64);
        byte** faces = stackalloc byte*[2];
        ulong* positions = stackalloc ulong[2];
        int* levels = stackalloc int[2];
        // On the x = 0 boundary the low-x cell lies outside the tree, so oy returns the outside
        // cell at 128 with level -1.
        Module.COcTreeFindFaceNeighbors(tree, Sog.At(0, Quarter, Quarter), 2, 0, faces, positions, levels);
        Assert.Equal((int)((byte*)tree + 128), ((int*)faces)[0]);
        Assert.Equal(3UL, *(ulong*)((byte*)tree + 128) & 3);
        Assert.Equal((-1, 2), (levels[0], levels[1]));
        int i = 9, index;
        Module.COcTreeDeepestFace(tree, levels, 0, &i, &index);
        Assert.Equal((1, 0), (i, index));
        // Around the root's center the deepest cell is the leaf; with nSearch 1 it is the branch.
        ai nodes;
        ah cellPositions;
        ag cellLevels;
        ulong center = Sog.At(2 * Quarter, 2 * Quarter, 2 * Quarter);
        Module.COcTreeFindVertexNeighbors(tree, center, 2, &nodes, &cellPositions, &cellLevels);
        // Slot 7 stops at level 1 because root child 7 is a cell, and oy only descends through
        // nodes of kind 0.
        Assert.Equal((2, 1), (((int*)&cellLevels)[0], ((int*)&cellLevels)[7]));
        Assert.Equal(Sog.At(Quarter, Quarter, Quarter), ((ulong*)&cellPositions)[0]);
        int j, k;
        Module.COcTreeDeepestVertex(tree, &cellLevels, &i, &j, &k, &index);
        Assert.Equal((0, 0, 0, 7), (i, j, k, index));
        Module.COcTreeFindVertexNeighbors(tree, center, 1, &nodes, &cellPositions, &cellLevels);
        Assert.Equal((int)Sog.Child(root, 0), ((int*)&nodes)[0]);
        // Inside one coarse cell every edge neighbor is that cell.
        t edges;
        r edgePositions;
        q edgeLevels;
        Module.COcTreeFindEdgeNeighbors(tree, Sog.At(3 * Quarter, 3 * Quarter, 3 * Quarter), 2, 1, &edges, &edgePositions, &edgeLevels);
        Assert.False(Module.COcTreeEdgeNodesDiffer(tree, &edges));
        Assert.Equal((int)Sog.Child(root, 7), *(int*)&edges);
        Module.COcTreeDelete(tree, 1);
    }

    [Fact]
    public void CellGeometry() {
        COcTree tree;
        *(double*)((byte*)&tree + 56) = 0.5;
        // A level-1 cell is 2^18 units wide, so the centre of the one at the origin is 2^17, which
        // is Quarter, in each coordinate.
        Assert.Equal(Sog.At(Quarter, Quarter, Quarter), Module.COcTreeCenterPosition(&tree, 0, 1));
        // Child 5 is x 1, y 0, z 1, and at level 1 each set bit adds 2 · Quarter, so (Q, 0, 0)
        // becomes (3Q, 0, 2Q).
        Assert.Equal(Sog.At(3 * Quarter, 0, 2 * Quarter), Module.COcTreeChildPosition(&tree, Sog.At(Quarter, 0, 0), 1, 5));
        // A level-17 cell is 2^(19 - 17) = 4 units wide. At 0.5 per unit that is 2, and 2 squared
        // is 4.
        Assert.Equal(4f, Module.COcTreeCellLengthSquared(&tree, 17));
    }

    [Fact]
    public void NodeFlagsAndRetraceRecords() {
        ulong* cell = stackalloc ulong[8];
        cell[0] = 2;
        Module.COcTreeSetNodeBit2(null, (byte*)cell, true);
        Module.COcTreeSetNodeBit3(null, (byte*)cell, 1);
        Module.COcTreeSetNodeBit3(null, (byte*)cell, false);
        Module.COcTreeSetTypeBit62(null, cell, true);
        Module.COcTreeSetTypeBit63(null, cell, true);
        Module.COcTreeSetTypeBit63(null, cell, false);
        Module.COcTreeSetEdgeRI(null, cell, 3, 3);
        Module.COcTreeSetEdgeRI(null, cell, 2, 2);
        Module.COcTreeSetEdgeRI(null, cell, 3, 1);
        // Kind 2 plus bit 2 gives 6. Bits 3 and 63 end clear because their second call clears
        // them, and bit 62 stays set.
        Assert.Equal(6UL | 1UL << 62 | 0x60UL << 32, cell[0]);
        cell[0] = 5UL << 56;
        // Records follow the 24-byte cell in flag order. With flags 0 and 2 set, flag 0's record
        // is at 24, flag 2's is at 40, and flag 3 maps to the next place, 56.
        Assert.True((byte*)cell + 24 == Module.COcTreeGetRetraceEdge(null, (byte*)cell, 0));
        Assert.True((byte*)cell + 40 == Module.COcTreeGetRetraceEdge(null, (byte*)cell, 2));
        Assert.True((byte*)cell + 56 == Module.COcTreeGetRetraceEdge(null, (byte*)cell, 3));
    }

    [Fact]
    public void VertexIndexFromTheNodeOrTheHashMap() {
        COcTree* tree = Module.COcTreeConstruct((COcTree*)Module.@new((uint)sizeof(COcTree)));
        byte* map = (byte*)Module.@new(24);
        int* buckets = (int*)Module.NewArray(7 * 4);
        for (int bucket = 0; bucket < 7; bucket++) {
            buckets[bucket] = 0;
        }
        *(int*)map = (int)buckets;
        *(int*)(map + 8) = 7;
        *(long*)(map + 16) = 3;
        *(int*)((byte*)tree + 120) = (int)map;
        // Keys (10, 5) and (3, 5) both fall in bucket 0: the second hangs behind the first.
        CHashNode* first = Module.CHashNodeConstruct((CHashNode*)Module.@new(24), 10, 5, 41);
        CHashNode* second = Module.CHashNodeConstruct((CHashNode*)Module.@new(24), 3, 5, 42);
        Assert.Equal(0, Module.CHashMapHash((CHashMap*)map, 10, 5));
        Assert.Equal(0, Module.CHashMapHash((CHashMap*)map, 3, 5));
        *(int*)((byte*)first + 20) = (int)second;
        buckets[0] = (int)first;
        byte* cell = stackalloc byte[24];
        *(int*)(cell + 16) = 9;
        // A vertex index stored in the cell at 16 is returned as it is. A -1 there sends the
        // lookup to the hash map at 120.
        Assert.Equal(9u, Module.COcTreeVertexIndex(tree, cell, 10, 5));
        *(int*)(cell + 16) = -1;
        Assert.Equal(41u, Module.COcTreeVertexIndex(tree, cell, 10, 5));
        Assert.Equal(42u, Module.COcTreeVertexIndex(tree, cell, 3, 5));
        Assert.Equal(uint.MaxValue, Module.COcTreeVertexIndex(tree, cell, 17, 5));
        Module.COcTreeDelete(tree, 1);
    }
}
