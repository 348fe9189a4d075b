/*
 * Fixes the byte size of each block Module works on, so that sizeof, stackalloc and @new reserve
 * exactly what Module's offset arithmetic touches. The sizes are tied to Module: COcTreeConstruct
 * clears 152 bytes as 38 ints, Module.of clears 20 bytes as five ints, and each list node is 8
 * bytes larger than the element it carries. If a Size changes without the matching offsets in
 * Module, reads and writes fall outside the block or on the wrong field.
 */
using System.Runtime.InteropServices;

// The value types that Module uses, laid out for 4-byte pointers.
// Only CVector3D has named fields; every other type is reached through byte offsets.

[StructLayout(LayoutKind.Sequential, Size = 1)]
internal struct CConstant {
}

/// <summary>
/// Four node slots sit at 0, four int levels at 16, four 8-byte positions at 32, an int at 64 and a
/// float at 68. The default construct leaves 0 in slot 12 and -1 at 64.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 72)]
internal struct CEdgeHeapElement {
}

/// <summary>
/// In the tests, 0 at offset 4 means the heap is empty, and offset 8 holds the element array.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 12)]
internal struct CEdgeHeap {
}

/// <summary>
/// This is the two-entry form of the edge element: nodes at 0, levels at 8, positions at 16, the
/// int at 32 and the float at 36.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 40)]
internal struct CFaceHeapElement {
}

[StructLayout(LayoutKind.Sequential, Size = 12)]
internal struct CFaceHeap {
}

/// <summary>
/// The keys sit at 0 and 8, the index at 16 and the next node of the same bucket at 20. od matches
/// a node only when both keys are equal.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 24)]
internal struct CHashNode {
}

/// <summary>
/// The bucket array sits at 0 and the bucket count at 8. ob frees the chains of that many buckets
/// and then the array, and xi does the same for CSingleHashMap.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 24)]
internal struct CHashMap {
}

/// <summary>
/// An int key sits at 0, a CVector3D in bytes 8 to 31 and the next node at 32.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 40)]
internal struct CSingleHashNode {
}

[StructLayout(LayoutKind.Sequential, Size = 12)]
internal struct CSingleHashMap {
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
internal struct CVector3D {
    public double x;
    public double y;
    public double z;
}

/// <summary>
/// 0 CConstant*, 4 CMemoryManager*, 12 depth, 56 unit length, 64 root node, 120 CHashMap*, and
/// at 128 the 24-byte outside cell that searches return for points outside the tree.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 152)]
internal struct COcTree {
}

/// <summary>
/// Each allocation adds its rounded size to offset 4 and takes it from offset 8. For example, 36
/// bytes become 40, so the next request starts 40 bytes later.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 20)]
internal struct CMemoryManager {
}

/// <summary>
/// qz adds 16 bytes for each set flag when it sizes a cell, so two flags give 24 + 2 · 16 = 56
/// bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct _Retrace_Edge {
}

/// <summary>
/// Four 4-byte slots, which the edge searches in the tests fill with node pointers.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct t {
}

[StructLayout(LayoutKind.Sequential, Size = 32)]
internal struct r {
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct q {
}

/// <summary>
/// Eight 4-byte slots, which the vertex searches in the tests fill with node pointers.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 32)]
internal struct ai {
}

[StructLayout(LayoutKind.Sequential, Size = 64)]
internal struct ah {
}

[StructLayout(LayoutKind.Sequential, Size = 32)]
internal struct ag {
}

/// <summary>
/// This is the stream that fopen returns and that fread and fclose take. Module only passes
/// pointers to it.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 32)]
internal struct _iobuf {
}

[StructLayout(LayoutKind.Sequential, Size = 12)]
internal struct exception {
}

[StructLayout(LayoutKind.Sequential, Size = 148)]
internal struct _OSVERSIONINFOA {
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct _s__ThrowInfo {
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct tagVARIANT {
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
internal struct CArchive {
}

[StructLayout(LayoutKind.Sequential, Size = 1)]
internal struct CDumpContext {
}

[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct HINSTANCE__ {
}

internal unsafe partial class Module {
    public static bool hp;

    public static int hq;
}

namespace std {
    [StructLayout(LayoutKind.Sequential, Size = 36)]
    internal struct logic_error {
    }

    /// <summary>
    /// std::string, 24 bytes, as stubs/runtime.c lays it out.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 24)]
    internal struct ae {
    }

    [StructLayout(LayoutKind.Sequential, Size = 1)]
    internal struct ab {
    }

    [StructLayout(LayoutKind.Sequential, Size = 1)]
    internal struct ad {
    }

    /// <summary>
    /// The head node sits at offset 4 and the count at 8. so relinks the head to itself and zeroes
    /// the count before it frees the nodes it unhooked.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 12)]
    internal struct bm {
        [StructLayout(LayoutKind.Sequential, Size = 4)]
        internal struct iterator {
        }

        [StructLayout(LayoutKind.Sequential, Size = 4)]
        internal struct const_iterator {
        }
    }

    [StructLayout(LayoutKind.Sequential, Size = 12)]
    internal struct bo {
        [StructLayout(LayoutKind.Sequential, Size = 4)]
        internal struct iterator {
        }

        [StructLayout(LayoutKind.Sequential, Size = 4)]
        internal struct const_iterator {
        }
    }

    [StructLayout(LayoutKind.Sequential, Size = 12)]
    internal struct aj {
        /// <summary>
        /// A single 4-byte node pointer, so the tests can cast it to const_iterator.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 4)]
        internal struct iterator {
        }

        [StructLayout(LayoutKind.Sequential, Size = 4)]
        internal struct const_iterator {
        }
    }

    [StructLayout(LayoutKind.Sequential, Size = 4)]
    internal struct br {
        /// <summary>
        /// 8 bytes more than the 72-byte CEdgeHeapElement.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 80)]
        internal struct _Node {
        }
    }

    [StructLayout(LayoutKind.Sequential, Size = 4)]
    internal struct bt {
        /// <summary>
        /// 8 bytes more than the 40-byte CFaceHeapElement.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 48)]
        internal struct _Node {
        }
    }

    [StructLayout(LayoutKind.Sequential, Size = 4)]
    internal struct bv {
        [StructLayout(LayoutKind.Sequential, Size = 12)]
        internal struct _Node {
        }
    }

    [StructLayout(LayoutKind.Sequential, Size = 4)]
    internal struct bw {
    }

    [StructLayout(LayoutKind.Sequential, Size = 1)]
    internal struct bq {
    }

    [StructLayout(LayoutKind.Sequential, Size = 1)]
    internal struct bx {
    }

    [StructLayout(LayoutKind.Sequential, Size = 4)]
    internal struct bz {
    }

    [StructLayout(LayoutKind.Sequential, Size = 1)]
    internal struct bs {
    }

    [StructLayout(LayoutKind.Sequential, Size = 1)]
    internal struct ca {
    }

    [StructLayout(LayoutKind.Sequential, Size = 4)]
    internal struct cb {
    }

    [StructLayout(LayoutKind.Sequential, Size = 1)]
    internal struct bu {
    }

    [StructLayout(LayoutKind.Sequential, Size = 1)]
    internal struct cc {
    }

    [StructLayout(LayoutKind.Sequential, Size = 4)]
    internal struct cd {
    }

    [StructLayout(LayoutKind.Sequential, Size = 1)]
    internal struct ce {
    }

    [StructLayout(LayoutKind.Sequential, Size = 4)]
    internal struct cf {
    }

    [StructLayout(LayoutKind.Sequential, Size = 1)]
    internal struct cg {
    }

    [StructLayout(LayoutKind.Sequential, Size = 4)]
    internal struct ch {
    }

    [StructLayout(LayoutKind.Sequential, Size = 1)]
    internal struct ci {
    }
}

namespace ATL {
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    internal struct c {
    }

    [StructLayout(LayoutKind.Sequential, Size = 4)]
    internal struct o {
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal struct CFileTimeSpan {
    }

    [StructLayout(LayoutKind.Sequential, Size = 4)]
    internal struct CComBSTR {
    }

    [StructLayout(LayoutKind.Sequential, Size = 16)]
    internal struct CComVariant {
    }

    [StructLayout(LayoutKind.Sequential, Size = 132)]
    internal struct cs {
    }

    [StructLayout(LayoutKind.Sequential, Size = 132)]
    internal struct cr {
    }

    [StructLayout(LayoutKind.Sequential, Size = 4)]
    internal struct IAtlStringMgr {
    }

    namespace _ATL_SAFE_ALLOCA_IMPL {
        [StructLayout(LayoutKind.Sequential, Size = 4)]
        internal struct cq {
            [StructLayout(LayoutKind.Sequential, Size = 8)]
            internal struct CAtlSafeAllocBufferNode {
            }
        }
    }
}
