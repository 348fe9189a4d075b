internal unsafe partial class Module {
    /// <summary>
    /// Memory manager layout: the chain of blocks it took from the heap at 0 (each block links to
    /// the next at its offset 0 and hands out memory from offset 8), the next free byte of the
    /// newest block at 4 and the bytes left in it at 8. Offsets 12 and 16 stay zero.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public static CMemoryManager* of(CMemoryManager* self) {
        int index = 0;
        do {
            *(int*)((byte*)self + index * 4) = 0;
            index = index + 1;
        } while (index < 5);
        return self;
    }

    public static void og(CMemoryManager* self) {
        uint block = (uint)*(int*)self;
        while (block != 0) {
            uint next = (uint)*(int*)block;
            delete((void*)block);
            block = next;
        }
        *(int*)self = 0;
        *(int*)((byte*)self + 4) = 0;
        *(int*)((byte*)self + 8) = 0;
    }

    /// <summary>
    /// Hands out nSize bytes, rounded up to 8, from the newest block. A request that does not fit
    /// takes a new block of 64 KiB, or of its own size when it is larger. Null when the heap has
    /// no block left.
    /// </summary>
    public static byte* CMemoryManagerAllocate(CMemoryManager* self, uint nSize) {
        nSize = nSize + 7 & 4294967288;
        if ((uint)*(int*)((byte*)self + 8) < nSize) {
            uint blockSize = nSize + 8 > 65536 ? nSize + 8 : 65536;
            byte* block = (byte*)@new(blockSize);
            if (block == null) {
                return null;
            }
            *(int*)block = *(int*)self;
            *(int*)self = (int)block;
            *(int*)((byte*)self + 4) = (int)(block + 8);
            *(int*)((byte*)self + 8) = (int)(blockSize - 8);
        }
        byte* memory = (byte*)*(int*)((byte*)self + 4);
        *(int*)((byte*)self + 4) = (int)(memory + nSize);
        *(int*)((byte*)self + 8) = (int)((uint)*(int*)((byte*)self + 8) - nSize);
        return memory;
    }

    /// <summary>
    /// Clears the tree and sets up its outside cell at offset 128: a cell of kind 3 with no
    /// vertex index, which the searches return for points that lie outside the tree.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public static COcTree* COcTreeConstruct(COcTree* self) {
        int index = 0;
        do {
            *(int*)((byte*)self + index * 4) = 0;
            index = index + 1;
        } while (index < 38);
        *(long*)((byte*)self + 128) = 3;
        *(int*)((byte*)self + 144) = -1;
        return self;
    }

    /// <summary>
    /// Reads one node of the SOG node stream and every node below it. Kind byte 0 is a branch and
    /// its eight children follow; 1 is an empty cell with one sign byte; 2 is a leaf cell with a
    /// byte of corner signs and three floats, its vertex, which the tree does not keep. The corner
    /// signs go to bits 4-11 of the type word. A node that cannot be read whole, or has another
    /// kind, is stored as null.
    /// </summary>
    public static void qx(COcTree* self, byte** slot, _iobuf* file) {
        byte* data = stackalloc byte[13];
        *(int*)slot = 0;
        if (fread((void*)data, 1, 1, file) != 1) {
            return;
        }
        int kind = *data;
        CMemoryManager* manager = (CMemoryManager*)*(int*)((byte*)self + 4);
        if (kind == 0) {
            byte* branch = CMemoryManagerAllocate(manager, 36);
            *(int*)branch = 0;
            *(int*)slot = (int)branch;
            int index = 0;
            do {
                qx(self, (byte**)(branch + 4 + index * 4), file);
                index = index + 1;
            } while (index < 8);
            return;
        }
        uint payload = kind == 1 ? 1u : 13u;
        if (kind > 2 || fread((void*)data, 1, payload, file) != payload) {
            return;
        }
        ulong signs = kind == 1 ? (*data != 0 ? 255u : 0u) : *data;
        byte* cell = CMemoryManagerAllocate(manager, 24);
        *(long*)cell = (long)(signs << 4 | (uint)kind);
        *(long*)(cell + 8) = 0;
        *(int*)(cell + 16) = -1;
        *(int*)slot = (int)cell;
    }

    /// <summary>
    /// Copies source and every node below it through self's memory manager into slot. A cell is
    /// copied with its retrace records, one for each flag set in bits 56-61 of its type word.
    /// </summary>
    public static void qz(COcTree* self, byte** slot, byte* source, COcTree* sourceTree) {
        CMemoryManager* manager = (CMemoryManager*)*(int*)((byte*)self + 4);
        *(int*)slot = 0;
        if (source == null) {
            return;
        }
        if ((*source & 3) == 0) {
            byte* branch = CMemoryManagerAllocate(manager, 36);
            *(int*)branch = *(int*)source;
            *(int*)slot = (int)branch;
            int index = 0;
            do {
                qz(self, (byte**)(branch + 4 + index * 4), (byte*)*(int*)(source + 4 + index * 4), sourceTree);
                index = index + 1;
            } while (index < 8);
            return;
        }
        uint size = 24;
        int bit = 56;
        do {
            if ((*(ulong*)source >> bit & 1) != 0) {
                size = size + 16;
            }
            bit = bit + 1;
        } while (bit < 62);
        byte* cell = CMemoryManagerAllocate(manager, size);
        System.Buffer.MemoryCopy(source, cell, size, size);
        *(int*)slot = (int)cell;
    }

    public static void qr(COcTree* self) {
        COcTreeFreeMemoryManager(self);
        *(int*)((byte*)self + 4) = 0;
        *(int*)((byte*)self + 64) = 0;
        uint map = (uint)*(int*)((byte*)self + 120);
        if (map != 0) {
            CHashMapDelete((CHashMap*)map, 1);
            *(int*)((byte*)self + 120) = 0;
        }
    }

    /// <summary>
    /// Finds the cell that holds n64Search, going down from pNode no deeper than level nSearch.
    /// A point outside pNode gets the tree's outside cell, its own position and level -1.
    /// </summary>
    public static void oy(COcTree* self, byte* pNode, ulong n64Position, int nLevel, ulong n64Search, int nSearch, byte** pRtnNode, ulong* n64RtnPosition, int* nRtnLevel) {
        if (!COcTreeIsInNode(self, pNode, n64Position, nLevel, n64Search)) {
            *(int*)pRtnNode = (int)((byte*)self + 128);
            *n64RtnPosition = n64Search;
            *nRtnLevel = -1;
            return;
        }
        while (nLevel < nSearch && (*pNode & 3) == 0) {
            int shift = 18 - nLevel;
            COcTreeGetNext(self, pNode, n64Position, nLevel, (int)(n64Search >> shift + 40 & 1), (int)(n64Search >> shift + 20 & 1), (int)(n64Search >> shift & 1), &pNode, &n64Position, &nLevel);
        }
        *(int*)pRtnNode = (int)pNode;
        *n64RtnPosition = n64Position;
        *nRtnLevel = nLevel;
    }

    /// <summary>
    /// The index stored under both keys, or -1 when none is.
    /// </summary>
    public static int od(CHashMap* self, ulong nKey0, ulong nKey1) {
        uint node = (uint)*(int*)(*(int*)self + CHashMapHash(self, nKey0, nKey1) * 4);
        while (node != 0) {
            if (*(ulong*)node == nKey0 && *(ulong*)(node + 8) == nKey1) {
                return *(int*)(node + 16);
            }
            node = (uint)*(int*)(node + 20);
        }
        return -1;
    }

    public static void ob(CHashMap* self) {
        int size = *(int*)((byte*)self + 8);
        int index = 0;
        while (index < size) {
            uint node = (uint)*(int*)(*(int*)self + index * 4);
            if (node != 0) {
                CHashNodeDelete((CHashNode*)node, 1);
            }
            index = index + 1;
        }
        DeleteArray((void*)*(int*)self);
        *(int*)self = 0;
    }

    public static void xi(CSingleHashMap* self) {
        int size = *(int*)((byte*)self + 8);
        int index = 0;
        while (index < size) {
            uint node = (uint)*(int*)(*(int*)self + index * 4);
            if (node != 0) {
                CSingleHashNodeDelete((CSingleHashNode*)node, 1);
            }
            index = index + 1;
        }
        DeleteArray((void*)*(int*)self);
        *(int*)self = 0;
    }

    public static std.br._Node* ts(std.bm* self) {
        std.br._Node* head = EdgeNodeAllocatorAllocate((std.bx*)self, 1);
        *(int*)EdgeNodeNext(head) = (int)head;
        *(int*)EdgeNodePrev(head) = (int)head;
        return head;
    }

    public static std.bt._Node* ub(std.bo* self) {
        std.bt._Node* head = FaceNodeAllocatorAllocate((std.ca*)self, 1);
        *(int*)FaceNodeNext(head) = (int)head;
        *(int*)FaceNodePrev(head) = (int)head;
        return head;
    }

    public static std.bv._Node* uk(std.aj* self) {
        std.bv._Node* head = IntNodeAllocatorAllocate((std.cc*)self, 1);
        *(int*)IntNodeNext(head) = (int)head;
        *(int*)IntNodePrev(head) = (int)head;
        return head;
    }

    public static void so(std.bm* self) {
        std.br._Node* head = (std.br._Node*)*(int*)((byte*)self + 4);
        std.br._Node* node = (std.br._Node*)*(int*)EdgeNodeNext(head);
        *(int*)EdgeNodeNext(head) = (int)head;
        *(int*)EdgeNodePrev(head) = (int)head;
        *(int*)((byte*)self + 8) = 0;
        while (node != head) {
            std.br._Node* next = (std.br._Node*)*(int*)EdgeNodeNext(node);
            EdgeNodeAllocatorDeallocate((std.bx*)self, node, 1);
            node = next;
        }
    }

    public static void su(std.bo* self) {
        std.bt._Node* head = (std.bt._Node*)*(int*)((byte*)self + 4);
        std.bt._Node* node = (std.bt._Node*)*(int*)FaceNodeNext(head);
        *(int*)FaceNodeNext(head) = (int)head;
        *(int*)FaceNodePrev(head) = (int)head;
        *(int*)((byte*)self + 8) = 0;
        while (node != head) {
            std.bt._Node* next = (std.bt._Node*)*(int*)FaceNodeNext(node);
            FaceNodeAllocatorDeallocate((std.ca*)self, node, 1);
            node = next;
        }
    }

    public static void tb(std.aj* self) {
        std.bv._Node* head = (std.bv._Node*)*(int*)((byte*)self + 4);
        std.bv._Node* node = (std.bv._Node*)*(int*)IntNodeNext(head);
        *(int*)IntNodeNext(head) = (int)head;
        *(int*)IntNodePrev(head) = (int)head;
        *(int*)((byte*)self + 8) = 0;
        while (node != head) {
            std.bv._Node* next = (std.bv._Node*)*(int*)IntNodeNext(node);
            IntNodeAllocatorDeallocate((std.cc*)self, node, 1);
            node = next;
        }
    }
}
