/*
 * Checks the small containers that Module builds on: heap elements and their copies, the empty
 * test on the heaps, the three linked lists and the single-key hash map. Each test lays out memory
 * by hand with @new, NewArray or stackalloc and reads results back at fixed byte offsets, so those
 * offsets mirror the struct layouts. Each list starts from a head linked to itself, and nodes are
 * spliced in by writing their links directly.
 */
using Xunit;

public unsafe class CollectionTests {
    [Fact]
    public void HeapEntriesAreBuiltAndCopied() {
        int* nodes = stackalloc int[4] { 1, 2, 3, 4 };
        int* levels = stackalloc int[4] { 5, 6, 7, 8 };
        ulong* positions = stackalloc ulong[4] { 9, 10, 11, 12 };
        byte* edge = stackalloc byte[72];
        byte* copy = stackalloc byte[72];
        // The element stores all four nodes, levels and positions, plus 2 at 64 and 0.5f at 68.
        // The check reads the last entry of each group, at 12, 28 and 56, which gives 4, 8 and 12.
        Module.CEdgeHeapElementConstruct((CEdgeHeapElement*)edge, (t*)nodes, (r*)positions, (q*)levels, 2, 0.5f);
        // The copy constructor must reproduce all 72 bytes.
        Module.CEdgeHeapElementConstruct((CEdgeHeapElement*)copy, (CEdgeHeapElement*)edge);
        Assert.Equal(new System.Span<byte>(edge, 72).ToArray(), new System.Span<byte>(copy, 72).ToArray());
        Assert.Equal((4, 8, 12UL, 2, 0.5f), (*(int*)(copy + 12), *(int*)(copy + 28), *(ulong*)(copy + 56), *(int*)(copy + 64), *(float*)(copy + 68)));
        Module.CEdgeHeapElementConstruct((CEdgeHeapElement*)copy);
        Assert.Equal((0, -1), (*(int*)(copy + 12), *(int*)(copy + 64)));
        byte* face = stackalloc byte[40];
        // Face elements keep two entries. The second entry of each group sits at 4, 12 and 24,
        // which gives 2, 6 and 10.
        Module.CFaceHeapElementConstruct((CFaceHeapElement*)face, (byte**)nodes, positions, levels, 1, 0.25f);
        Module.CFaceHeapElementConstruct((CFaceHeapElement*)copy, (CFaceHeapElement*)face);
        Assert.Equal((2, 6, 10UL, 1, 0.25f), (*(int*)(copy + 4), *(int*)(copy + 12), *(ulong*)(copy + 24), *(int*)(copy + 32), *(float*)(copy + 36)));
        Module.CFaceHeapElementConstruct((CFaceHeapElement*)copy);
        Assert.Equal((0, -1), (*(int*)(copy + 4), *(int*)(copy + 32)));
        // These 12 bytes serve as both an edge heap and a face heap, since the two share a layout:
        // a count at 4 and an array at 8.
        byte* heap = (byte*)Module.@new(12);
        *(int*)(heap + 4) = 0;
        *(int*)(heap + 8) = (int)Module.NewArray(72);
        Assert.True(Module.CEdgeHeapIsEmpty((CEdgeHeap*)heap));
        *(int*)(heap + 4) = 1;
        Assert.False(Module.CFaceHeapIsEmpty((CFaceHeap*)heap));
        Module.CEdgeHeapDestroy((CEdgeHeap*)heap);
    }

    [Fact]
    public void IntListIsClearedDownToItsHead() {
        std.aj* list = Module.IntListConstruct((std.aj*)Module.@new(12));
        std.bv._Node* head = (std.bv._Node*)*(int*)((byte*)list + 4);
        Assert.True(*(int*)Module.IntNodeNext(head) == (int)head && *(int*)Module.IntNodePrev(head) == (int)head);
        // Two elements, linked in by hand as the list's insert would.
        int value = 7;
        // The node arguments are next and then prev. second is built first so that first can point
        // at it, and second's prev is patched once first exists.
        std.bv._Node* second = Module.IntNodeConstruct(Module.IntNodeAllocatorAllocate(null, 1), head, null, &value);
        value = 5;
        std.bv._Node* first = Module.IntNodeConstruct(Module.IntNodeAllocatorAllocate(null, 1), second, head, &value);
        *(int*)Module.IntNodePrev(second) = (int)first;
        *(int*)Module.IntNodeNext(head) = (int)first;
        *(int*)Module.IntNodePrev(head) = (int)second;
        *(int*)((byte*)list + 8) = 2;
        std.aj.iterator it, end;
        Module.IntListIteratorConstruct(&it, first);
        Module.IntListEnd(list, &end);
        Assert.Equal(5, *Module.IntListIteratorValue(&it));
        Assert.True(Module.IntListConstIteratorNotEqual((std.aj.const_iterator*)&it, (std.aj.const_iterator*)&end));
        // tb unhooks both nodes, links the head to itself and zeroes the count at 8 before it
        // frees the nodes.
        Module.tb(list);
        Assert.True(*(int*)Module.IntNodeNext(head) == (int)head && Module.IntListSize(list) == 0);
        Module.IntListDestroy(list);
        Assert.Equal(0, *(int*)((byte*)list + 4));
    }

    [Fact]
    public void EdgeAndFaceListsAreClearedDownToTheirHeads() {
        std.bm* edges = Module.EdgeListConstruct((std.bm*)Module.@new(12));
        std.br._Node* edgeHead = (std.br._Node*)*(int*)((byte*)edges + 4);
        CEdgeHeapElement entry;
        Module.CEdgeHeapElementConstruct(&entry);
        std.br._Node* edge = Module.EdgeNodeConstruct(Module.AllocateEdgeNodes(1, null), edgeHead, edgeHead, &entry);
        *(int*)Module.EdgeNodeNext(edgeHead) = (int)edge;
        *(int*)Module.EdgeNodePrev(edgeHead) = (int)edge;
        // A default-constructed element carries -1 at 64, so this reads back the element that was
        // passed to the node.
        Assert.Equal(-1, *(int*)((byte*)Module.EdgeNodeValue(edge) + 64));
        Module.so(edges);
        Assert.True((int)edgeHead == *(int*)Module.EdgeNodeNext(edgeHead) && (int)edgeHead == *(int*)Module.EdgeNodePrev(edgeHead));
        Module.EdgeListDestroy(edges);
        Assert.Equal(0, *(int*)((byte*)edges + 4));
        std.bo* faces = Module.FaceListConstruct((std.bo*)Module.@new(12));
        std.bt._Node* faceHead = (std.bt._Node*)*(int*)((byte*)faces + 4);
        CFaceHeapElement face;
        Module.CFaceHeapElementConstruct(&face);
        std.bt._Node* node = Module.FaceNodeConstruct(Module.AllocateFaceNodes(1, null), faceHead, faceHead, &face);
        *(int*)Module.FaceNodeNext(faceHead) = (int)node;
        *(int*)Module.FaceNodePrev(faceHead) = (int)node;
        *(int*)((byte*)faces + 8) = 1;
        // Tidy leaves no head and a count of 0, so a fresh head is built in the same 12 bytes
        // before FaceListDestroy runs.
        Module.FaceListTidy(faces);
        Assert.Equal((0, 0), (*(int*)((byte*)faces + 4), *(int*)((byte*)faces + 8)));
        Module.FaceListDestroy(Module.FaceListConstruct(faces));
    }

    [Fact]
    public void PerVertexPositionMap() {
        byte* map = (byte*)Module.@new(12);
        int* buckets = (int*)Module.NewArray(3 * 4);
        *(int*)map = (int)buckets;
        *(int*)(map + 8) = 3;
        CVector3D vector;
        Module.CVector3DConstruct(&vector, 1, 2, 3);
        // Each node copies its key to 0 and the vector to 8. first's link at 32 is set to second
        // by hand, so both nodes share one chain.
        CSingleHashNode* first = Module.CSingleHashNodeConstruct((CSingleHashNode*)Module.@new(40), 4, &vector);
        CSingleHashNode* second = Module.CSingleHashNodeConstruct((CSingleHashNode*)Module.@new(40), 7, &vector);
        *(int*)((byte*)first + 32) = (int)second;
        // Key 4 falls in bucket 1 of 3, so the chain is hung there and the other two buckets are
        // set to null.
        Assert.Equal(1, Module.CSingleHashMapHash((CSingleHashMap*)map, 4));
        buckets[0] = 0;
        buckets[1] = (int)first;
        buckets[2] = 0;
        Assert.Equal((4, 2.0, 0), (*(int*)first, ((CVector3D*)((byte*)first + 8))->y, *(int*)((byte*)second + 32)));
        Module.CSingleHashMapDelete((CSingleHashMap*)map, 1);
    }
}
