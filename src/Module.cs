internal unsafe partial class Module {
    [System.Runtime.InteropServices.DllImport("libc")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern int fclose(_iobuf* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern void CStringDestroy(ATL.c* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern sbyte* SimpleStringGetBuffer(ATL.o* p0, int p1);

    [System.Runtime.InteropServices.DllImport("libc")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern _iobuf* fopen(sbyte* p0, sbyte* p1);

    /// <summary>
    /// Heap arrays in this code, such as the element array at offset 8 of the edge and face heaps,
    /// are released through this import.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("stubs")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern void DeleteArray(void* p0);

    [System.Runtime.InteropServices.DllImport("stubs")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern void* NewArray(uint p0);

    [System.Runtime.InteropServices.DllImport("stubs")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern void delete(void* p0);

    [System.Runtime.InteropServices.DllImport("stubs")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern void* @new(uint p0);

    [System.Runtime.InteropServices.DllImport("stubs")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern void* malloc(uint p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern void* realloc(void* p0, uint p1);

    /// <summary>
    /// Pointers are passed to this exchange as 4-byte ints. The same 4-byte pointer size is assumed
    /// by every `*(int*)` field read and write in this class.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("stubs")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern int InterlockedExchange(int* p0, int p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern uint GetACP();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern int GetLocaleInfoA(uint p0, uint p1, sbyte* p2, int p3);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern uint GetThreadLocale();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern int GetVersionExA(_OSVERSIONINFOA* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Runtime.CompilerServices.SpecialName]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern std.ae* StdStringConstruct(std.ae* p0, std.ae* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Runtime.CompilerServices.SpecialName]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern exception* ExceptionConstruct(exception* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern void ExceptionDestroy(exception* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern void StdStringDestroy(std.ae* p0);

    [System.Runtime.InteropServices.DllImport("stubs")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern sbyte* StdStringCStr(std.ae* p0);

    [System.Runtime.InteropServices.DllImport("libc")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern uint fwrite(void* p0, uint p1, uint p2, _iobuf* p3);

    [System.Runtime.InteropServices.DllImport("libc")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern uint fread(void* p0, uint p1, uint p2, _iobuf* p3);

    [System.Runtime.InteropServices.DllImport("stubs")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern sbyte* SimpleStringGetString(ATL.o* p0);

    [System.Runtime.InteropServices.DllImport("stubs")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern int CStringCompare(ATL.c* p0, sbyte* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Runtime.CompilerServices.SpecialName]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern exception* ExceptionConstruct(exception* p0, exception* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern void __CxxUnregisterExceptionObject(void* p0, int p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern int __CxxRegisterExceptionObject(void* p0, void* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern int __CxxQueryExceptionSize();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern int __CxxDetectRethrow(void* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Runtime.CompilerServices.SpecialName]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern std.ae* StdStringConstruct(std.ae* p0, sbyte* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern uint GetTickCount();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern int fseek(_iobuf* p0, int p1, int p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Runtime.CompilerServices.SpecialName]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern ATL.c* CStringConstruct(ATL.c* p0, sbyte* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern ATL.c* CStringAdjust(ATL.c* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern ATL.c* CStringExtract(ATL.c* p0, ATL.c* p1, int p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern int SimpleStringGetLength(ATL.o* p0);

    [System.Runtime.InteropServices.DllImport("stubs")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern void free(void* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern int _resetstkoflw();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern int MultiByteToWideChar(uint p0, uint p1, sbyte* p2, int p3, ushort* p4, int p5);

    [System.Runtime.InteropServices.DllImport("stubs")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern int WideCharToMultiByte(uint p0, uint p1, ushort* p2, int p3, sbyte* p4, int p5, sbyte* p6, int* p7);

    [System.Runtime.InteropServices.DllImport("stubs")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern void AfxThrowOleException(int p0);

    [System.Runtime.InteropServices.DllImport("stubs")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern void AfxThrowMemoryException();

    [System.Runtime.InteropServices.DllImport("stubs")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern uint GetLastError();

    [System.Runtime.InteropServices.DllImport("stubs")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern uint GetVersion();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern int lstrcmpiA(sbyte* p0, sbyte* p1);

    [System.Runtime.InteropServices.DllImport("stubs")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern int lstrlenW(ushort* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern ushort* wcscpy(ushort* p0, ushort* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern int lstrlenA(sbyte* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern sbyte* CharLowerA(sbyte* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern sbyte* CharUpperA(sbyte* p0);

    [System.Runtime.InteropServices.DllImport("stubs")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Runtime.CompilerServices.SpecialName]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern ATL.c* CStringConstruct(ATL.c* p0);

    [System.Runtime.InteropServices.DllImport("stubs")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern uint SysStringByteLen(ushort* p0);

    [System.Runtime.InteropServices.DllImport("stubs")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern ushort* SysAllocStringByteLen(sbyte* p0, uint p1);

    [System.Runtime.InteropServices.DllImport("stubs")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern int VariantCopy(tagVARIANT* p0, tagVARIANT* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern int CompareStringA(uint p0, uint p1, sbyte* p2, int p3, sbyte* p4, int p5);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern uint GetEnvironmentVariableA(sbyte* p0, sbyte* p1, uint p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern int GetStringTypeExA(uint p0, uint p1, sbyte* p2, int p3, ushort* p4);

    [System.Runtime.InteropServices.DllImport("libc")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern int strncmp(sbyte* p0, sbyte* p1, uint p2);

    [System.Runtime.InteropServices.DllImport("libc")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern uint strlen(sbyte* p0);

    /// <summary>
    /// Bound to the C library's strcasecmp, so case is ignored in ASCII comparisons and a match
    /// returns zero. FindString relies on that zero.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("libc", EntryPoint = "strcasecmp")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern int stricmp(sbyte* p0, sbyte* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Runtime.CompilerServices.SpecialName]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern ATL.c* CStringConstruct(ATL.c* p0, ATL.c* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern int StringToInt(sbyte* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern void SimpleStringConcatenate(ATL.o* p0, sbyte* p1, int p2, sbyte* p3, int p4);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern ATL.IAtlStringMgr* SimpleStringGetManager(ATL.o* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Runtime.CompilerServices.SpecialName]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern ATL.c* CStringConstruct(ATL.c* p0, ATL.IAtlStringMgr* p1);

    [System.Runtime.InteropServices.DllImport("stubs")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern ATL.IAtlStringMgr* AfxGetStringManager();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern ATL.c* CStringAssign(ATL.c* p0, ushort* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Runtime.CompilerServices.SpecialName]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern ATL.o* SimpleStringConstruct(ATL.o* p0, ATL.IAtlStringMgr* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern ATL.c* CStringAssign(ATL.c* p0, sbyte* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern ATL.c* CStringExtractFrom(ATL.c* p0, ATL.c* p1, int p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern double atof(sbyte* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern ATL.c* CStringAssign(ATL.c* p0, ATL.c* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern int CStringFind(ATL.c* p0, sbyte p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern void SimpleStringReleaseBuffer(ATL.o* p0, int p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern uint GetModuleFileNameA(HINSTANCE__* p0, sbyte* p1, uint p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern uint _mainCRTStartup();

    [System.Runtime.CompilerServices.SpecialName]
    public static CConstant* CConstantConstruct(CConstant* self) {
        return self;
    }

    public static void CConstantDestroy(CConstant* self) {
    }

    /// <summary>
    /// Clears only the four node slots at offsets 0 to 15 and sets the direction at offset 64 to
    /// -1. The levels at 16, the positions at 32 and the float value at 68 keep whatever bytes the
    /// memory already held.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public static CEdgeHeapElement* CEdgeHeapElementConstruct(CEdgeHeapElement* self) {
        byte* element = (byte*)self;
        int index = 0;
        do {
            *(int*)(element + index * 4) = 0;
            index = index + 1;
        } while (index < 4);
        *(int*)(element + 64) = -1;
        return self;
    }

    /// <summary>
    /// Fills the 72-byte element layout that all three edge constructors share: four 4-byte node
    /// pointers at 0, four 4-byte levels at 16, four 8-byte positions at 32, the edge direction at
    /// 64 and the float value at 68.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public static CEdgeHeapElement* CEdgeHeapElementConstruct(CEdgeHeapElement* self, t* pNode, r* n64Position, q* nLevel, int dirEdge, float fValue) {
        byte* element = (byte*)self;
        int index = 0;
        // Each pass copies entry index of all three source arrays. Each input must therefore hold
        // four entries, with strides of 4 bytes for nodes and levels and 8 bytes for positions.
        do {
            *(int*)(element + index * 4) = *(int*)((byte*)pNode + index * 4);
            *(int*)(element + 16 + index * 4) = *(int*)((byte*)nLevel + index * 4);
            *(long*)(element + 32 + index * 8) = *(long*)((byte*)n64Position + index * 8);
            index = index + 1;
        } while (index < 4);
        *(int*)(element + 64) = dirEdge;
        *(float*)(element + 68) = fValue;
        return self;
    }

    /// <summary>
    /// Copies field by field over exactly the 72 bytes the other constructors write.
    /// EdgeNodeConstruct uses it to place an element inside a list node at offset 8.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public static CEdgeHeapElement* CEdgeHeapElementConstruct(CEdgeHeapElement* self, CEdgeHeapElement* cDup) {
        byte* element = (byte*)self;
        byte* source = (byte*)cDup;
        int index = 0;
        do {
            *(int*)(element + index * 4) = *(int*)(source + index * 4);
            *(int*)(element + 16 + index * 4) = *(int*)(source + 16 + index * 4);
            *(long*)(element + 32 + index * 8) = *(long*)(source + 32 + index * 8);
            index = index + 1;
        } while (index < 4);
        *(int*)(element + 64) = *(int*)(source + 64);
        *(float*)(element + 68) = *(float*)(source + 68);
        return self;
    }

    /// <summary>
    /// The heap keeps its element array pointer as a 4-byte value at offset 8 and hands it to
    /// DeleteArray. The heap header itself is not released here.
    /// </summary>
    public static void CEdgeHeapDestroy(CEdgeHeap* self) {
        DeleteArray((void*)*(int*)((byte*)self + 8));
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public static bool CEdgeHeapIsEmpty(CEdgeHeap* self) {
        // Only the int at offset 4 is tested; the heap reports empty when that value is zero.
        return *(int*)((byte*)self + 4) == 0;
    }

    /// <summary>
    /// Clears the two node slots at offsets 0 and 4 and sets the face direction at offset 32 to -1.
    /// Levels, positions and the value are not written.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public static CFaceHeapElement* CFaceHeapElementConstruct(CFaceHeapElement* self) {
        int index = 0;
        do {
            *(int*)((byte*)self + index * 4) = 0;
            index = index + 1;
        } while (index < 2);
        *(int*)((byte*)self + 32) = -1;
        return self;
    }

    /// <summary>
    /// Face elements use a 40-byte layout: two node pointers at 0, two levels at 8, two 8-byte
    /// positions at 16, the direction at 32 and the float value at 36. Levels and positions are
    /// read through typed int and ulong pointers rather than byte offsets.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public static CFaceHeapElement* CFaceHeapElementConstruct(CFaceHeapElement* self, byte** pNode, ulong* n64Position, int* nLevel, int dirFace, float fValue) {
        byte* element = (byte*)self;
        int index = 0;
        do {
            *(int*)(element + index * 4) = *(int*)((byte*)pNode + index * 4);
            *(int*)(element + 8 + index * 4) = nLevel[index];
            *(long*)(element + 16 + index * 8) = (long)n64Position[index];
            index = index + 1;
        } while (index < 2);
        *(int*)(element + 32) = dirFace;
        *(float*)(element + 36) = fValue;
        return self;
    }

    /// <summary>
    /// Copies the same 40 bytes that the filling constructor writes, one slot pair per pass.
    /// FaceNodeConstruct uses it to place an element inside a list node.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public static CFaceHeapElement* CFaceHeapElementConstruct(CFaceHeapElement* self, CFaceHeapElement* cDup) {
        byte* element = (byte*)self;
        byte* source = (byte*)cDup;
        int index = 0;
        do {
            *(int*)(element + index * 4) = *(int*)(source + index * 4);
            *(int*)(element + 8 + index * 4) = *(int*)(source + 8 + index * 4);
            *(long*)(element + 16 + index * 8) = *(long*)(source + 16 + index * 8);
            index = index + 1;
        } while (index < 2);
        *(int*)(element + 32) = *(int*)(source + 32);
        *(float*)(element + 36) = *(float*)(source + 36);
        return self;
    }

    public static void CFaceHeapDestroy(CFaceHeap* self) {
        // Like the edge heap, the element array pointer sits at offset 8 and is passed to
        // DeleteArray.
        DeleteArray((void*)*(int*)((byte*)self + 8));
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public static bool CFaceHeapIsEmpty(CFaceHeap* self) {
        // Empty means the int at offset 4 is zero.
        return *(int*)((byte*)self + 4) == 0;
    }

    /// <summary>
    /// Lays out a node as two 8-byte keys at 0 and 8, an int index at 16 and a 4-byte link at 20.
    /// The link starts at zero, so a new node ends its chain.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public static CHashNode* CHashNodeConstruct(CHashNode* self, ulong nKey0, ulong nKey1, int nIndex) {
        *(long*)self = (long)nKey0;
        *(long*)((byte*)self + 8) = (long)nKey1;
        *(int*)((byte*)self + 16) = nIndex;
        *(int*)((byte*)self + 20) = 0;
        return self;
    }

    public static void CHashNodeDestroy(CHashNode* self) {
        // Releases the nodes after this one but not this one. The next node is destroyed first,
        // which recurses to the end of the chain, and only then deleted. The recursion uses one
        // stack frame per following node.
        uint next = (uint)*(int*)((byte*)self + 20);
        if (next != 0) {
            CHashNode* node = (CHashNode*)next;
            CHashNodeDestroy(node);
            delete((void*)node);
        }
    }

    /// <summary>
    /// Walks the chain with flag 1, so every following node is released. This node is freed only
    /// when bit 0 of flags is set; with flags 0 the node stays allocated and only its followers go.
    /// The same pointer is returned in both cases.
    /// </summary>
    public static void* CHashNodeDelete(CHashNode* self, uint flags) {
        uint next = (uint)*(int*)((byte*)self + 20);
        if (next != 0) {
            CHashNodeDelete((CHashNode*)next, 1);
        }
        if ((flags & 1) != 0) {
            delete((void*)self);
        }
        return (void*)self;
    }

    public static int CHashMapHash(CHashMap* self, ulong nKey0, ulong nKey1) {
        // Both keys are reduced modulo the size at offset 8, mixed with the multiplier at offset
        // 16 and reduced again. For example, size 7, multiplier 3 and keys 10 and 20 give 3*3 + 6
        // = 15, and 15 % 7 = 1. A positive size keeps the result between 0 and size - 1. A size of
        // zero makes the ulong modulo throw DivideByZeroException.
        ulong size = (ulong)*(int*)((byte*)self + 8);
        return (int)((ulong)((long)(nKey0 % size) * *(long*)((byte*)self + 16) + (long)(nKey1 % size)) % size);
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static CVector3D* CVector3DConstruct(CVector3D* self) {
        self->z = 0;
        self->y = 0;
        self->x = 0;
        return self;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static CVector3D* CVector3DConstruct(CVector3D* self, double x, double y, double z) {
        self->x = x;
        self->y = y;
        self->z = z;
        return self;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static CVector3D* CVector3DConstruct(CVector3D* self, CVector3D* v) {
        self->x = v->x;
        self->y = v->y;
        self->z = v->z;
        return self;
    }

    public static void CVector3DDestroy(CVector3D* self) {
    }

    /// <summary>
    /// Euclidean length. For example, (3, 4, 12) gives sqrt(9 + 16 + 144) = 13.
    /// </summary>
    public static double CVector3DLength(CVector3D* self) {
        double x, y;
        y = self->y;
        x = self->x;
        return System.Math.Sqrt(x * x + y * y + self->z * self->z);
    }

    public static sbyte* LogicErrorWhat(std.logic_error* self) {
        // Returns the character data of the string object that sits 12 bytes into the error
        // object.
        return StdStringCStr((std.ae*)((byte*)self + 12));
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public static bool COcTreeIsInNode(COcTree* self, byte* pNode, ulong n64Position, int nLevel, ulong n64Search) {
        // Positions pack three 20-bit coordinates in bits 40 to 59, 20 to 39 and 0 to 19, each
        // read with mask 1048575 (2^20 - 1). Each coordinate drops its low 19 - nLevel bits, and
        // the point counts as inside when all three truncated values match. At level 0 only the
        // top bit of each coordinate is compared; at level 19 every bit must agree. For example,
        // at level 17 the coordinates 12 and 15 both become 3 and match.
        int shift = 19 - nLevel;
        return (n64Search >> 40 & 1048575) >> shift == (n64Position >> 40 & 1048575) >> shift && (n64Search >> 20 & 1048575) >> shift == (n64Position >> 20 & 1048575) >> shift && (n64Search & 1048575) >> shift == (n64Position & 1048575) >> shift;
    }

    /// <summary>
    /// Probes the two points on either side of the search point along one axis and passes each to
    /// oy with slot 0 or 1 of the three output arrays. dirFace picks the axis: 0 moves the field at
    /// bits 40 to 59, 1 the field at 20 to 39, and 2 the field at 0 to 19. The other two fields are
    /// each raised by 1. A dirFace outside 0 to 2 matches no case and leaves the slots unwritten.
    /// </summary>
    public static void COcTreeFindFaceNeighbors(COcTree* self, ulong n64Search, int nSearch, int dirFace, byte** pRtnNode, ulong* n64RtnPosition, int* nRtnLevel) {
        byte* root = (byte*)*(int*)((byte*)self + 64);
        int offset = 0;
        int slot = 0;
        do {
            // Slot addresses use byte strides of 4 for node pointers and levels and 8 for
            // positions, so slot 1 is the second entry of each output array.
            byte** node = (byte**)((byte*)pRtnNode + slot * 4);
            ulong* position = (ulong*)((byte*)n64RtnPosition + slot * 8);
            int* level = (int*)((byte*)nRtnLevel + slot * 4);
            switch (dirFace) {
                case 0:
                    // Adding offset and ulong.MaxValue wraps to offset - 1, so offset 0 gives -1
                    // and offset 2 gives +1. Because + binds tighter than << and |, the shift
                    // applies to the whole adjusted field, and the masked fields are raised in
                    // place (1048576 is one unit of the middle field). With fields (10, 5, 7) from
                    // high to low, slot 0 probes (9, 6, 8) and slot 1 probes (11, 6, 8).
                    oy(self, root, 0, 0, (n64Search >> 40 & 1048575) + (ulong)offset + ulong.MaxValue << 40 | (n64Search & 1099510579200) + 1048576 | (n64Search & 1048575) + 1, nSearch, node, position, level);
                    break;
                case 1:
                    // Here the middle field moves by -1 or +1. The high field, kept in place by
                    // mask 1152920405095219200, gains 1099511627776 (2^40, one unit), and the low
                    // field gains 1.
                    oy(self, root, 0, 0, (n64Search >> 20 & 1048575) + (ulong)offset + ulong.MaxValue << 20 | (n64Search & 1152920405095219200) + 1099511627776 | (n64Search & 1048575) + 1, nSearch, node, position, level);
                    break;
                case 2:
                    // The low field moves by -1 or +1 without a shift, while the middle and high
                    // fields each gain one unit in place.
                    oy(self, root, 0, 0, (n64Search & 1048575) + (ulong)offset + ulong.MaxValue | (n64Search & 1099510579200) + 1048576 | (n64Search & 1152920405095219200) + 1099511627776, nSearch, node, position, level);
                    break;
            }
            slot = slot + 1;
            // offset runs 0 then 2 while slot runs 0 then 1, so the loop makes exactly two probes.
            offset = offset + 2;
        } while (offset < 4);
    }

    /// <summary>
    /// Probes four points that differ from the search point by -1 or +1 in two fields and raises
    /// the third field by 1, writing them to slots 0 to 3. outer and inner each take 0 or 2 and
    /// supply the two offsets. slot = column + outer gives 0 and 1 when outer is 0, and 2 and 3
    /// when outer is 2.
    /// </summary>
    public static void COcTreeFindEdgeNeighbors(COcTree* self, ulong n64Search, int nSearch, int dirEdge, t* pRtnNode, r* n64RtnPosition, q* nRtnLevel) {
        byte* root = (byte*)*(int*)((byte*)self + 64);
        int outer = 0;
        do {
            int column = 0;
            int inner = 0;
            do {
                int slot = column + outer;
                byte** node = (byte**)((byte*)pRtnNode + slot * 4);
                ulong* position = (ulong*)((byte*)n64RtnPosition + slot * 8);
                int* level = (int*)((byte*)nRtnLevel + slot * 4);
                switch (dirEdge) {
                    case 0:
                        // dirEdge 0 moves the middle field by outer and the low field by inner,
                        // and raises the high field. With fields (10, 5, 7) the slots probe (11,
                        // 4, 6), (11, 4, 8), (11, 6, 6) and (11, 6, 8).
                        oy(self, root, 0, 0, (n64Search >> 20 & 1048575) + (ulong)outer + ulong.MaxValue << 20 | (n64Search & 1048575) + (ulong)inner + ulong.MaxValue | (n64Search & 1152920405095219200) + 1099511627776, nSearch, node, position, level);
                        break;
                    case 1:
                        // dirEdge 1 moves the high field by inner and the low field by outer, and
                        // raises the middle field in place by 1048576.
                        oy(self, root, 0, 0, (n64Search >> 40 & 1048575) + (ulong)inner + ulong.MaxValue << 40 | (n64Search & 1048575) + (ulong)outer + ulong.MaxValue | (n64Search & 1099510579200) + 1048576, nSearch, node, position, level);
                        break;
                    case 2:
                        // The adjusted high and middle fields are combined first and shifted up
                        // another 20 bits, so the high field ends at bit 40 and the middle at bit
                        // 20. The low field is raised by 1.
                        oy(self, root, 0, 0, ((n64Search >> 40 & 1048575) + (ulong)outer + ulong.MaxValue << 20 | (n64Search >> 20 & 1048575) + (ulong)inner + ulong.MaxValue) << 20 | (n64Search & 1048575) + 1, nSearch, node, position, level);
                        break;
                }
                column = column + 1;
                inner = inner + 2;
            } while (inner < 4);

            outer = outer + 2;
        } while (outer < 4);
    }

    /// <summary>
    /// Probes all eight points whose three fields each differ by -1 or +1. The fields are unpacked
    /// once and repacked for every probe. Slots fill with the high field outermost and the low
    /// field innermost, so slot = 4*zbit + 2*ybit + xbit, where a bit of 1 means +1. With fields
    /// (10, 5, 7), slot 0 probes (9, 4, 6) and slot 7 probes (11, 6, 8).
    /// </summary>
    public static void COcTreeFindVertexNeighbors(COcTree* self, ulong n64Search, int nSearch, ai* pRtnNode, ah* n64RtnPosition, ag* nRtnLevel) {
        ulong searchZ = (n64Search >> 40) & 1048575;
        ulong searchY = (n64Search >> 20) & 1048575;
        ulong searchX = n64Search & 1048575;
        byte* root = (byte*)*(int*)((byte*)self + 64);
        int slot = 0;
        int offsetZ = 0;
        do {
            // partZ holds the adjusted high field shifted by 20. partZY then ORs in the adjusted
            // middle field and shifts again, leaving the high field at bit 40 and the middle at
            // bit 20 before the low field is ORed in.
            ulong partZ = (ulong)offsetZ + searchZ + ulong.MaxValue << 20;
            int offsetY = 0;
            do {
                ulong partZY = ((ulong)offsetY + searchY + ulong.MaxValue | partZ) << 20;
                int offsetX = 0;
                do {
                    oy(self, root, 0, 0, (ulong)offsetX + searchX + ulong.MaxValue | partZY, nSearch, (byte**)((byte*)pRtnNode + slot * 4), (ulong*)((byte*)n64RtnPosition + slot * 8), (int*)((byte*)nRtnLevel + slot * 4));
                    slot = slot + 1;
                    offsetX = offsetX + 2;
                } while (offsetX < 4);
                offsetY = offsetY + 2;
            } while (offsetY < 4);
            offsetZ = offsetZ + 2;
        } while (offsetZ < 4);
    }

    public static ulong COcTreeCenterPosition(COcTree* self, ulong n64Position, int nLevel) {
        // Adds 2^(18 - nLevel), half of the 2^(19 - nLevel) span implied by COcTreeIsInNode, to
        // all three fields at once. The shifted copies at bits 40, 20 and 0 carry the same amount.
        // For nLevel 16 this adds 4 to each coordinate of n64Position.
        ulong halfSize = (ulong)(1 << 18 - nLevel);
        return (halfSize << 20 << 20 | (halfSize << 20) | halfSize) + n64Position;
    }

    public static byte* COcTreeGetChild(COcTree* self, byte* pNode, int i, int j, int k) {
        // Child pointers sit in eight 4-byte slots starting at offset 4 of the node, indexed 4*i +
        // 2*j + k. For example, i = 1, j = 0, k = 1 reads slot 5 at byte 24.
        return (byte*)*(int*)((byte*)pNode + ((i * 2 + j) * 2 + k) * 4 + 4);
    }

    public static ulong COcTreeChildPosition(COcTree* self, ulong n64Position, int nLevel, int iIndex) {
        int size = 1 << 19 - nLevel;
        // Bit 2 of iIndex moves the high field, bit 1 the middle field and bit 0 the low field,
        // each by 2^(19 - nLevel). This matches the 4*i + 2*j + k order of COcTreeGetChild. The
        // three sums use disjoint masks and are joined with OR. For nLevel 3 and iIndex 6 (binary
        // 110), the high and middle fields each gain 65536 and the low field is unchanged.
        return (ulong)((iIndex >> 1 & 1) * size) * 1048576 + (n64Position & 1099510579200) | (ulong)((iIndex >> 2 & 1) * size) * 1099511627776 + (n64Position & 1152920405095219200) | (ulong)((iIndex & 1) * size) + (n64Position & 1048575);
    }

    public static void COcTreeGetNext(COcTree* self, byte* pNode, ulong n64Position, int nLevel, int i, int j, int k, byte** pNext, ulong* nNextPos, int* nNextLevel) {
        // When the low two bits of the node's first byte are zero, the step goes into child 4*i +
        // 2*j + k. The position moves by 2^(18 - nLevel) along each axis whose index is 1 (i for
        // the high field, j for the middle, k for the low), and the level becomes nLevel + 1. At
        // nLevel 17, i = 1, j = 1, k = 0 adds 2 to the high and middle fields.
        if ((*pNode & 3) == 0) {
            *(int*)pNext = *(int*)((byte*)pNode + ((i * 2 + j) * 2 + k) * 4 + 4);
            int size = 1 << 18 - nLevel;
            *(long*)nNextPos = (((long)(size * i) << 20 | (long)(size * j)) << 20 | (long)(size * k)) + (long)n64Position;
            *nNextLevel = nLevel + 1;
        } else {
            *(int*)pNext = (int)pNode;
            *(long*)nNextPos = (long)n64Position;
            *nNextLevel = nLevel;
        }
    }

    /// <summary>
    /// Picks the first of the two face slots with the highest level; strict &gt; keeps the earlier
    /// slot on a tie. nIndex is 2*dirFace + 1 - nI, so dirFace 1 gives 3 for nI 0 and 2 for nI 1.
    /// If both levels are below 0, nI is never written and nIndex uses whatever nI already held.
    /// </summary>
    public static void COcTreeDeepestFace(COcTree* self, int* nLevel, int dirFace, int* nI, int* nIndex) {
        int index;
        int maxLevel = -1;
        index = 0;
        do {
            if (nLevel[index] > maxLevel) {
                *nI = index;
                maxLevel = nLevel[index];
            }
            index = index + 1;
        } while (index < 2);
        *nIndex = (dirFace << 1) - *nI + 1;
    }

    /// <summary>
    /// Scans the four levels as a 2-by-2 grid in row-major order, so slot 2 is row 1, column 0, and
    /// keeps the first maximum. The final line equals 4*dirEdge - 2*nI - nJ + 3; for dirEdge 2, nI
    /// 1 and nJ 0 it gives 9. Levels that are all below 0 leave nI and nJ unwritten.
    /// </summary>
    public static void COcTreeDeepestEdge(COcTree* self, q* nLevel, int dirEdge, int* nI, int* nJ, int* nIndex) {
        int* level = (int*)nLevel;
        int maxLevel = -1;
        int row = 0;
        do {
            int column = 0;
            do {
                if (*level > maxLevel) {
                    *nI = row;
                    *nJ = column;
                    maxLevel = *level;
                }
                column = column + 1;
                level = level + 1;
            } while (column < 2);
            row = row + 1;
        } while (row < 2);
        *nIndex = ((dirEdge << 1) - *nI << 1) - *nJ + 3;
    }

    /// <summary>
    /// Scans eight levels in the slot order that COcTreeFindVertexNeighbors fills, 4*i + 2*j + k,
    /// and keeps the first maximum. nIndex = 7 - (4*nI + 2*nJ + nK), the slot with all three bits
    /// flipped. For example, nI 1, nJ 0, nK 1 (slot 5) gives 2.
    /// </summary>
    public static void COcTreeDeepestVertex(COcTree* self, ag* nlevel, int* nI, int* nJ, int* nK, int* nIndex) {
        int* level = (int*)nlevel;
        int maxLevel = -1;
        int first = 0;
        do {
            int second = 0;
            do {
                int third = 0;
                do {
                    if (*level > maxLevel) {
                        *nI = first;
                        *nJ = second;
                        *nK = third;
                        maxLevel = *level;
                    }
                    third = third + 1;
                    level = level + 1;
                } while (third < 2);
                second = second + 1;
            } while (second < 2);
            first = first + 1;
        } while (first < 2);
        *nIndex = 7 - (*nI * 2 + *nJ << 1) - *nK;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public static bool COcTreeFaceNodesDiffer(COcTree* self, byte** pNode) {
        // Compares the two 4-byte node pointers and is true when the two face slots hold different
        // nodes.
        return *(int*)pNode != *(int*)((byte*)pNode + 4);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public static bool COcTreeEdgeNodesDiffer(COcTree* self, t* pNode) {
        int* nodes = (int*)pNode;
        // Returns false when the four slots pair up, either 0 with 1 and 2 with 3, or 0 with 2 and
        // 1 with 3. Four equal slots also return false. A, A, B, B gives false, while A, B, A, C
        // gives true because slots 0 and 1 differ and slots 1 and 3 differ.
        if (nodes[0] == nodes[1] && nodes[2] == nodes[3] || nodes[0] == nodes[2] && nodes[1] == nodes[3]) {
            return false;
        }

        return true;
    }

    public static uint COcTreeVertexIndex(COcTree* self, byte* pNode, ulong n64Position, ulong n64Point) {
        // Any value other than uint.MaxValue in the int at offset 16 of the node is returned as it
        // is. uint.MaxValue falls through to od, called with the map pointer stored at offset 120
        // of the tree and both positions.
        uint index = (uint)*(int*)(pNode + 16);
        if (index != uint.MaxValue) {
            return index;
        }

        return (uint)od((CHashMap*)*(int*)((byte*)self + 120), n64Position, n64Point);
    }

    /// <summary>
    /// Writes nNum items of nSize bytes each, sending every item's bytes from last to first through
    /// one-byte fwrite calls. The file therefore holds each item with its byte order reversed: a
    /// 4-byte item 01 02 03 04 is written as 04 03 02 01. nNum of 0 or less writes nothing.
    /// </summary>
    public static void COcTreeWriteReversed(COcTree* self, byte* pBuffer, int nSize, int nNum, _iobuf* pFile) {
        if (0 < nNum) {
            byte* item = pBuffer;
            byte* cursor;
            uint remaining;
            byte* last;
            int lastOffset = nSize - 1;
            remaining = (uint)nNum;
            do {
                last = lastOffset + item;
                cursor = last;
                // With nSize below 1, last lies before the item start and the item's inner loop is
                // skipped.
                if (last >= item) {
                    do {
                        fwrite((void*)cursor, 1, 1, pFile);
                        cursor = cursor - 1;
                    } while (cursor >= item);
                }

                // The next item starts nSize bytes after the current one, regardless of how many
                // bytes were written.
                item = nSize + item;
                remaining = remaining - 1;
            } while (remaining > 0);
        }
    }

    public static void COcTreeSetNodeBit2(COcTree* self, byte* pNode, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bRtn) {
        // Sets or clears bit 2 (value 4) of the node's first byte. The mask 251 has only that bit
        // cleared, so the low two bits that COcTreeGetNext tests are kept.
        if (bRtn) {
            *pNode = (byte)(*pNode | 4);
        } else {
            *pNode = (byte)(*pNode & 251);
        }
    }

    public static void COcTreeSetTypeBit62(COcTree* self, ulong* n64Type, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bChanged) {
        // 4611686018427387904 is 2^62 and 13835058055282163711 has every bit but 62 set, so only
        // bit 62 of the type word changes.
        if (bChanged) {
            *n64Type = *n64Type | 4611686018427387904;
        } else {
            *n64Type = *n64Type & 13835058055282163711;
        }
    }

    public static void COcTreeSetTypeBit63(COcTree* self, ulong* n64Type, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bChanged) {
        // 9223372036854775808 is 2^63 and 9223372036854775807 has every bit but 63 set, so only
        // the top bit changes.
        if (bChanged) {
            *n64Type = *n64Type | 9223372036854775808;
        } else {
            *n64Type = *n64Type & 9223372036854775807;
        }
    }

    public static void COcTreeSetNodeBit3(COcTree* self, byte* pNode, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bRtn) {
        // Bit 3 (value 8) of the node's first byte; the mask 247 keeps every other bit.
        if (bRtn) {
            *pNode = (byte)(*pNode | 8);
        } else {
            *pNode = (byte)(*pNode & 247);
        }
    }

    public static void COcTreeSetNodeBit3(COcTree* self, byte* pNode, int nRtn) {
        // Same bit as the bool overload; any non-zero nRtn sets it.
        if (nRtn != 0) {
            *pNode = (byte)(*pNode | 8);
        } else {
            *pNode = (byte)(*pNode & 247);
        }
    }

    public static void COcTreeSetEdgeRI(COcTree* self, ulong* n64Type, int iIndex, ulong n64EdgeRI) {
        // Writes a two-bit field at bit 32 + 2*iIndex. The first step clears each field bit that
        // n64EdgeRI has as 0, and the second sets each bit it has as 1. The field ends equal to
        // n64EdgeRI when that value is 0 to 3. For iIndex 3 and n64EdgeRI 2, bits 38 and 39 are
        // used: bit 38 is cleared and bit 39 set. iIndex 0 to 15 keeps the field inside bits 32 to
        // 63.
        int shift = iIndex * 2 + 32;
        *(long*)n64Type = *(long*)n64Type & ~((~(long)n64EdgeRI & 3L) << shift);
        *(long*)n64Type = *(long*)n64Type | (long)n64EdgeRI << shift;
    }

    public static _Retrace_Edge* COcTreeGetRetraceEdge(COcTree* self, byte* pNode, int iIndex) {
        int bit;
        // Skips one 16-byte record, starting at offset 24, for each set bit among bits 56 through
        // 56 + iIndex - 1 of the node's first eight bytes. With iIndex 3 and bits 56 and 58 set,
        // count is 2 and the result is pNode + 56. iIndex 0 returns offset 24 without reading the
        // bits, and iIndex up to 8 keeps the tested bits within 56 to 63.
        int count = 0;
        bit = 0;
        if (0 < iIndex) {
            ulong type = (ulong)(*(long*)pNode);
            do {
                if ((type >> bit + 56 & 1) != 0) {
                    count = count + 1;
                }
                bit = bit + 1;
            } while (bit < iIndex);
        }

        return (_Retrace_Edge*)(count * 16 + (byte*)pNode + 24);
    }

    public static float COcTreeCellLengthSquared(COcTree* self, int nLevel) {
        // Multiplies the span 2^(19 - nLevel) by the double scale at offset 56 of the tree and
        // returns the square as a float. For nLevel 17 and scale 0.5, the span 4 gives length 2
        // and the result 4.
        double length = (1 << 19 - nLevel) * *(double*)((byte*)self + 56);
        return (float)(length * length);
    }

    public static void* CHashMapDelete(CHashMap* self, uint flags) {
        // Runs ob on the map and frees the map's own memory only when bit 0 of flags is set. The
        // pointer is returned either way.
        ob(self);
        if ((flags & 1) != 0) {
            delete((void*)self);
        }
        return (void*)self;
    }

    public static void* CSingleHashMapDelete(CSingleHashMap* self, uint flags) {
        // Same deleting pattern as CHashMapDelete: xi runs first, and the block is freed only when
        // bit 0 of flags is set.
        xi(self);
        if ((flags & 1) != 0) {
            delete((void*)self);
        }
        return (void*)self;
    }

    public static void COcTreeFreeMemoryManager(COcTree* self) {
        // The tree keeps its memory manager pointer at offset 4. A non-zero pointer goes through
        // og and is then released with delete.
        uint address = (uint)*(int*)((byte*)self + 4);
        if (address != 0) {
            CMemoryManager* manager = (CMemoryManager*)address;
            og(manager);
            delete((void*)manager);
        }
    }

    public static void* CMemoryManagerDelete(CMemoryManager* self, uint flags) {
        // og always runs; the manager's memory is freed only when bit 0 of flags is set.
        og(self);
        if ((flags & 1) != 0) {
            delete((void*)self);
        }
        return (void*)self;
    }

    public static void COcTreeLoad(COcTree* self, _iobuf* pFile) {
        // Replaces the tree's memory manager, reads a 4-byte width from the file, stores its
        // base-2 logarithm at offset 12, and then hands the root slot at offset 64 and the file to
        // qx. Any manager already present is released before the new one is built.
        uint address = (uint)*(int*)((byte*)self + 4);
        if (address != 0) {
            CMemoryManager* old = (CMemoryManager*)address;
            og(old);
            delete((void*)old);
        }
        // The 20-byte block from @new is deleted in the finally only if of throws, so a failed
        // construction does not keep the raw block. A null block from @new stores zero as the
        // manager.
        CMemoryManager* created = (CMemoryManager*)@new(20);
        CMemoryManager* manager;
        bool constructed = false;
        try {
            if (created != null) {
                manager = of(created);
            } else {
                manager = null;
            }
            constructed = true;
        } finally {
            if (!constructed) {
                delete((void*)created);
            }
        }
        *(int*)((byte*)self + 4) = (int)manager;
        int* width = (int*)((byte*)self + 12);
        fread((void*)width, 4, 1, pFile);
        int depth = 0;
        // Halves the width until it is 1 or less and counts the steps, which stores floor(log2).
        // For example, 256 becomes 8, 300 also becomes 8, and 1, 0 or any negative value becomes
        // 0.
        while (*width > 1) {
            depth = depth + 1;
            *width = *width >> 1;
        }
        *width = depth;
        // qx receives the address of the root field, so it can write the root pointer into the
        // tree.
        qx(self, (byte**)((byte*)self + 64), pFile);
    }

    public static void COcTreeCopy(COcTree* self, COcTree* pOcTree) {
        // Builds a fresh memory manager the same way COcTreeLoad does, releasing any old one
        // first.
        uint address = (uint)*(int*)((byte*)self + 4);
        if (address != 0) {
            CMemoryManager* old = (CMemoryManager*)address;
            og(old);
            delete((void*)old);
        }
        CMemoryManager* created = (CMemoryManager*)@new(20);
        CMemoryManager* manager;
        bool constructed = false;
        try {
            if (created != null) {
                manager = of(created);
            } else {
                manager = null;
            }
            constructed = true;
        } finally {
            if (!constructed) {
                delete((void*)created);
            }
        }
        *(int*)((byte*)self + 4) = (int)manager;
        *(int*)((byte*)self + 12) = *(int*)((byte*)pOcTree + 12);
        // The value at offset 12 is copied already in its logarithm form, and qz gets this tree's
        // root slot, the source tree's root pointer and the source tree.
        qz(self, (byte**)((byte*)self + 64), (byte*)*(int*)((byte*)pOcTree + 64), pOcTree);
    }

    [System.Runtime.CompilerServices.SpecialName]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public static bool CStringEquals(ATL.c* str1, ATL.c* str2) {
        // CStringCompare returns 0 on a match, so equality means comparing the first string with
        // the character data of the second.
        return CStringCompare(str1, SimpleStringGetString((ATL.o*)str2)) == 0;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static std.ab* TypeAbCopy(std.ab* self, std.ab* __unnamed000) {
        return self;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static std.ad* TypeAdCopy(std.ad* self, std.ad* __unnamed000) {
        return self;
    }

    /// <summary>
    /// A list header keeps a 4-byte head node pointer at offset 4, taken from ts, and a count at
    /// offset 8 that starts at zero. IntListSize reads offset 8 for the int list.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public static std.bm* EdgeListConstruct(std.bm* self) {
        *(int*)((byte*)self + 4) = (int)ts(self);
        *(int*)((byte*)self + 8) = 0;
        return self;
    }

    public static void EdgeListDestroy(std.bm* self) {
        // so runs first, then the head node from offset 4 is deleted and the field is set to zero,
        // so the header no longer holds the freed address.
        so(self);
        delete((void*)*(int*)((byte*)self + 4));
        *(int*)((byte*)self + 4) = 0;
    }

    public static std.bm.iterator* EdgeListEnd(std.bm* self, std.bm.iterator* result) {
        *(int*)result = *(int*)((byte*)self + 4);
        return result;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static std.bo* FaceListConstruct(std.bo* self) {
        *(int*)((byte*)self + 4) = (int)ub(self);
        *(int*)((byte*)self + 8) = 0;
        return self;
    }

    public static void FaceListDestroy(std.bo* self) {
        // Same teardown as EdgeListDestroy, with su running before the head node is released.
        su(self);
        delete((void*)*(int*)((byte*)self + 4));
        *(int*)((byte*)self + 4) = 0;
    }

    public static std.bo.iterator* FaceListEnd(std.bo* self, std.bo.iterator* result) {
        *(int*)result = *(int*)((byte*)self + 4);
        return result;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static std.aj* IntListConstruct(std.aj* self) {
        *(int*)((byte*)self + 4) = (int)uk(self);
        *(int*)((byte*)self + 8) = 0;
        return self;
    }

    public static void IntListDestroy(std.aj* self) {
        // Same teardown as the other lists, with tb running before the head node is released.
        tb(self);
        delete((void*)*(int*)((byte*)self + 4));
        *(int*)((byte*)self + 4) = 0;
    }

    public static std.aj.iterator* IntListEnd(std.aj* self, std.aj.iterator* result) {
        *(int*)result = *(int*)((byte*)self + 4);
        return result;
    }

    public static uint IntListSize(std.aj* self) {
        // The count at offset 8, read directly without walking the nodes.
        return (uint)*(int*)((byte*)self + 8);
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static std.aj.iterator* IntListIteratorConstruct(std.aj.iterator* self) {
        *(int*)self = 0;
        return self;
    }

    public static int* IntListIteratorValue(std.aj.iterator* self) {
        // List nodes hold the next link at 0, the previous link at 4 and the value at 8, so the
        // value lives at the node address plus 8.
        return (int*)(*(int*)self + 8);
    }

    [System.Runtime.CompilerServices.SpecialName]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public static bool IntListConstIteratorNotEqual(std.aj.const_iterator* self, std.aj.const_iterator* _Right) {
        // Iterators hold only a node address, so two iterators differ exactly when they point at
        // different nodes.
        return *(int*)self != *(int*)_Right;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static std.bm.iterator* EdgeListIteratorConstruct(std.bm.iterator* self) {
        *(int*)self = 0;
        return self;
    }

    public static CEdgeHeapElement* EdgeListIteratorValue(std.bm.iterator* self) {
        // Same node-plus-8 rule as IntListIteratorValue, read as a 72-byte edge element.
        return (CEdgeHeapElement*)(*(int*)self + 8);
    }

    [System.Runtime.CompilerServices.SpecialName]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public static bool EdgeListConstIteratorNotEqual(std.bm.const_iterator* self, std.bm.const_iterator* _Right) {
        return *(int*)self != *(int*)_Right;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static std.bo.iterator* FaceListIteratorConstruct(std.bo.iterator* self) {
        *(int*)self = 0;
        return self;
    }

    public static CFaceHeapElement* FaceListIteratorValue(std.bo.iterator* self) {
        // Node plus 8, read as a 40-byte face element.
        return (CFaceHeapElement*)(*(int*)self + 8);
    }

    [System.Runtime.CompilerServices.SpecialName]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public static bool FaceListConstIteratorNotEqual(std.bo.const_iterator* self, std.bo.const_iterator* _Right) {
        return *(int*)self != *(int*)_Right;
    }

    public static std.br._Node** EdgeNodeNext(std.br._Node* _Pnode) {
        // Next and previous links are the first two 4-byte words of a node, so the node address is
        // also the address of its next link.
        return (std.br._Node**)_Pnode;
    }

    public static std.br._Node** EdgeNodePrev(std.br._Node* _Pnode) {
        return (std.br._Node**)((byte*)_Pnode + 4);
    }

    public static void EdgeListTidy(std.bm* self) {
        // Identical to EdgeListDestroy: so, then delete of the head node, then the head field is
        // cleared.
        so(self);
        delete((void*)*(int*)((byte*)self + 4));
        *(int*)((byte*)self + 4) = 0;
    }

    /// <summary>
    /// The base and allocator constructors in this group write no fields and return the pointer
    /// they receive.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public static std.bw* EdgeListNodesConstruct(std.bw* self, std.bq* _Al) {
        return self;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static std.bq* EdgeAllocatorConstruct(std.bq* self) {
        return self;
    }

    public static void EdgeNodeAllocatorDeallocate(std.bx* self, std.br._Node* _Ptr, uint __unnamed001) {
        // The count argument is ignored; exactly one node block is passed to delete.
        delete((void*)_Ptr);
    }

    public static void EdgeNodeAllocatorDestroy(std.bx* self, std.br._Node* _Ptr) {
    }

    public static std.bt._Node** FaceNodeNext(std.bt._Node* _Pnode) {
        return (std.bt._Node**)_Pnode;
    }

    public static std.bt._Node** FaceNodePrev(std.bt._Node* _Pnode) {
        return (std.bt._Node**)((byte*)_Pnode + 4);
    }

    public static void FaceListTidy(std.bo* self) {
        su(self);
        delete((void*)*(int*)((byte*)self + 4));
        *(int*)((byte*)self + 4) = 0;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static std.bz* FaceListNodesConstruct(std.bz* self, std.bs* _Al) {
        return self;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static std.bs* FaceAllocatorConstruct(std.bs* self) {
        return self;
    }

    public static void FaceNodeAllocatorDeallocate(std.ca* self, std.bt._Node* _Ptr, uint __unnamed001) {
        delete((void*)_Ptr);
    }

    public static void FaceNodeAllocatorDestroy(std.ca* self, std.bt._Node* _Ptr) {
    }

    public static std.bv._Node** IntNodeNext(std.bv._Node* _Pnode) {
        return (std.bv._Node**)_Pnode;
    }

    public static std.bv._Node** IntNodePrev(std.bv._Node* _Pnode) {
        return (std.bv._Node**)((byte*)_Pnode + 4);
    }

    public static void IntListTidy(std.aj* self) {
        tb(self);
        delete((void*)*(int*)((byte*)self + 4));
        *(int*)((byte*)self + 4) = 0;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static std.cb* IntListNodesConstruct(std.cb* self, std.bu* _Al) {
        return self;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static std.bu* IntAllocatorConstruct(std.bu* self) {
        return self;
    }

    public static void IntNodeAllocatorDeallocate(std.cc* self, std.bv._Node* _Ptr, uint __unnamed001) {
        delete((void*)_Ptr);
    }

    public static void IntNodeAllocatorDestroy(std.cc* self, std.bv._Node* _Ptr) {
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static std.aj.iterator* IntListIteratorConstruct(std.aj.iterator* self, std.bv._Node* _Pnode) {
        *(int*)self = (int)_Pnode;
        return self;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static std.aj.const_iterator* IntListConstIteratorConstruct(std.aj.const_iterator* self) {
        *(int*)self = 0;
        return self;
    }

    public static int* IntListConstIteratorValue(std.aj.const_iterator* self) {
        return (int*)(*(int*)self + 8);
    }

    [System.Runtime.CompilerServices.SpecialName]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public static bool IntListConstIteratorEqual(std.aj.const_iterator* self, std.aj.const_iterator* _Right) {
        return *(int*)self == *(int*)_Right;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static std.bm.iterator* EdgeListIteratorConstruct(std.bm.iterator* self, std.br._Node* _Pnode) {
        *(int*)self = (int)_Pnode;
        return self;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static std.bm.const_iterator* EdgeListConstIteratorConstruct(std.bm.const_iterator* self) {
        *(int*)self = 0;
        return self;
    }

    public static CEdgeHeapElement* EdgeListConstIteratorValue(std.bm.const_iterator* self) {
        return (CEdgeHeapElement*)(*(int*)self + 8);
    }

    [System.Runtime.CompilerServices.SpecialName]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public static bool EdgeListConstIteratorEqual(std.bm.const_iterator* self, std.bm.const_iterator* _Right) {
        return *(int*)self == *(int*)_Right;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static std.bo.iterator* FaceListIteratorConstruct(std.bo.iterator* self, std.bt._Node* _Pnode) {
        *(int*)self = (int)_Pnode;
        return self;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static std.bo.const_iterator* FaceListConstIteratorConstruct(std.bo.const_iterator* self) {
        *(int*)self = 0;
        return self;
    }

    public static CFaceHeapElement* FaceListConstIteratorValue(std.bo.const_iterator* self) {
        return (CFaceHeapElement*)(*(int*)self + 8);
    }

    [System.Runtime.CompilerServices.SpecialName]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public static bool FaceListConstIteratorEqual(std.bo.const_iterator* self, std.bo.const_iterator* _Right) {
        return *(int*)self == *(int*)_Right;
    }

    public static CEdgeHeapElement* EdgeNodeValue(std.br._Node* _Pnode) {
        return (CEdgeHeapElement*)((byte*)_Pnode + 8);
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static std.cd* EdgeListPtrBaseConstruct(std.cd* self, std.bq* _Al) {
        return self;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static std.bq* EdgeAllocatorConstruct(std.bq* self, std.bq* __unnamed000) {
        return self;
    }

    public static std.br._Node* EdgeNodeAllocatorAllocate(std.bx* self, uint _Count) {
        // Each edge node takes 80 bytes: 4 for the next link, 4 for the previous link and 72 for
        // the element written by CEdgeHeapElementConstruct. A _Count of 2 asks @new for 160 bytes.
        return (std.br._Node*)@new(_Count * 80);
    }

    public static void EdgeNodePtrAllocatorConstruct(std.ce* self, std.br._Node** _Ptr, std.br._Node** _Val) {
        // Writes the 4-byte pointer only into a non-null destination; a null destination does
        // nothing.
        if (_Ptr != null) {
            *(int*)_Ptr = *(int*)_Val;
        }
    }

    public static void EdgeNodePtrAllocatorDestroy(std.ce* self, std.br._Node** _Ptr) {
    }

    public static CFaceHeapElement* FaceNodeValue(std.bt._Node* _Pnode) {
        return (CFaceHeapElement*)((byte*)_Pnode + 8);
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static std.cf* FaceListPtrBaseConstruct(std.cf* self, std.bs* _Al) {
        return self;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static std.bs* FaceAllocatorConstruct(std.bs* self, std.bs* __unnamed000) {
        return self;
    }

    public static std.bt._Node* FaceNodeAllocatorAllocate(std.ca* self, uint _Count) {
        // Face nodes take 48 bytes: 8 bytes of links plus the 40-byte face element.
        return (std.bt._Node*)@new(_Count * 48);
    }

    public static void FaceNodePtrAllocatorConstruct(std.cg* self, std.bt._Node** _Ptr, std.bt._Node** _Val) {
        if (_Ptr != null) {
            *(int*)_Ptr = *(int*)_Val;
        }
    }

    public static void FaceNodePtrAllocatorDestroy(std.cg* self, std.bt._Node** _Ptr) {
    }

    public static int* IntNodeValue(std.bv._Node* _Pnode) {
        return (int*)((byte*)_Pnode + 8);
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static std.ch* IntListPtrBaseConstruct(std.ch* self, std.bu* _Al) {
        return self;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static std.bu* IntAllocatorConstruct(std.bu* self, std.bu* __unnamed000) {
        return self;
    }

    public static std.bv._Node* IntNodeAllocatorAllocate(std.cc* self, uint _Count) {
        // Int nodes take 12 bytes: 8 bytes of links plus one 4-byte int.
        return (std.bv._Node*)@new(_Count * 12);
    }

    public static void IntNodePtrAllocatorConstruct(std.ci* self, std.bv._Node** _Ptr, std.bv._Node** _Val) {
        if (_Ptr != null) {
            *(int*)_Ptr = *(int*)_Val;
        }
    }

    public static void IntNodePtrAllocatorDestroy(std.ci* self, std.bv._Node** _Ptr) {
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static std.aj.const_iterator* IntListConstIteratorConstruct(std.aj.const_iterator* self, std.bv._Node* _Pnode) {
        *(int*)self = (int)_Pnode;
        return self;
    }

    public static std.bv._Node* IntListConstIteratorNode(std.aj.const_iterator* self) {
        return (std.bv._Node*)*(int*)self;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static std.bm.const_iterator* EdgeListConstIteratorConstruct(std.bm.const_iterator* self, std.br._Node* _Pnode) {
        *(int*)self = (int)_Pnode;
        return self;
    }

    public static std.br._Node* EdgeListConstIteratorNode(std.bm.const_iterator* self) {
        return (std.br._Node*)*(int*)self;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static std.bo.const_iterator* FaceListConstIteratorConstruct(std.bo.const_iterator* self, std.bt._Node* _Pnode) {
        *(int*)self = (int)_Pnode;
        return self;
    }

    public static std.bt._Node* FaceListConstIteratorNode(std.bo.const_iterator* self) {
        return (std.bt._Node*)*(int*)self;
    }

    public static uint EdgeListMaxSize(std.bm* self) {
        // A fixed bound returned without looking at the list; EdgeAllocatorMaxSize returns the
        // same figure.
        return 59652323;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static std.br* EdgeListValConstruct(std.br* self, std.bq* _Al) {
        return self;
    }

    public static uint FaceListMaxSize(std.bo* self) {
        return 107374182;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static std.bt* FaceListValConstruct(std.bt* self, std.bs* _Al) {
        return self;
    }

    public static uint IntListMaxSize(std.aj* self) {
        return 1073741823;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static std.bv* IntListValConstruct(std.bv* self, std.bu* _Al) {
        return self;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static std.br._Node* EdgeNodeConstruct(std.br._Node* self, std.br._Node* _Nextarg, std.br._Node* _Prevarg, CEdgeHeapElement* _Myvalarg) {
        *(int*)self = (int)_Nextarg;
        *(int*)((byte*)self + 4) = (int)_Prevarg;
        // Only this node's links are written; neighbouring nodes are not updated here. The element
        // is copied to offset 8 with the copy constructor.
        CEdgeHeapElementConstruct((CEdgeHeapElement*)((byte*)self + 8), _Myvalarg);
        return self;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static std.bt._Node* FaceNodeConstruct(std.bt._Node* self, std.bt._Node* _Nextarg, std.bt._Node* _Prevarg, CFaceHeapElement* _Myvalarg) {
        *(int*)self = (int)_Nextarg;
        *(int*)((byte*)self + 4) = (int)_Prevarg;
        // Same linking as EdgeNodeConstruct, with the 40-byte face element copied to offset 8.
        CFaceHeapElementConstruct((CFaceHeapElement*)((byte*)self + 8), _Myvalarg);
        return self;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static std.bv._Node* IntNodeConstruct(std.bv._Node* self, std.bv._Node* _Nextarg, std.bv._Node* _Prevarg, int* _Myvalarg) {
        *(int*)self = (int)_Nextarg;
        *(int*)((byte*)self + 4) = (int)_Prevarg;
        *(int*)((byte*)self + 8) = *_Myvalarg;
        // The int value is copied to offset 8 after the two links.
        return self;
    }

    public static uint EdgeAllocatorMaxSize(std.bq* self) {
        return 59652323;
    }

    public static uint FaceAllocatorMaxSize(std.bs* self) {
        return 107374182;
    }

    public static uint IntAllocatorMaxSize(std.bu* self) {
        return 1073741823;
    }

    public static void EdgeNodeDestroy(std.br._Node* _Ptr) {
    }

    public static void FaceNodeDestroy(std.bt._Node* _Ptr) {
    }

    public static void IntNodeDestroy(std.bv._Node* _Ptr) {
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static std.ce* EdgeNodePtrAllocatorCreate(std.ce* self, std.bq* __unnamed000) {
        return self;
    }

    public static std.br._Node* AllocateEdgeNodes(uint _Count, std.br._Node* __unnamed001) {
        // Same 80-byte node size as EdgeNodeAllocatorAllocate.
        return (std.br._Node*)@new(_Count * 80);
    }

    public static void ConstructEdgeNodePtr(std.br._Node** _Ptr, std.br._Node** _Val) {
        if (_Ptr != null) {
            *(int*)_Ptr = *(int*)_Val;
        }
    }

    public static void DestroyEdgeNodePtr(std.br._Node** _Ptr) {
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static std.cg* FaceNodePtrAllocatorCreate(std.cg* self, std.bs* __unnamed000) {
        return self;
    }

    public static std.bt._Node* AllocateFaceNodes(uint _Count, std.bt._Node* __unnamed001) {
        return (std.bt._Node*)@new(_Count * 48);
    }

    public static void ConstructFaceNodePtr(std.bt._Node** _Ptr, std.bt._Node** _Val) {
        if (_Ptr != null) {
            *(int*)_Ptr = *(int*)_Val;
        }
    }

    public static void DestroyFaceNodePtr(std.bt._Node** _Ptr) {
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static std.ci* IntNodePtrAllocatorCreate(std.ci* self, std.bu* __unnamed000) {
        return self;
    }

    public static std.bv._Node* AllocateIntNodes(uint _Count, std.bv._Node* __unnamed001) {
        return (std.bv._Node*)@new(_Count * 12);
    }

    public static void ConstructIntNodePtr(std.bv._Node** _Ptr, std.bv._Node** _Val) {
        if (_Ptr != null) {
            *(int*)_Ptr = *(int*)_Val;
        }
    }

    public static void DestroyIntNodePtr(std.bv._Node** _Ptr) {
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static std.bx* EdgeNodeAllocatorCreate(std.bx* self, std.bq* __unnamed000) {
        return self;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static std.ca* FaceNodeAllocatorCreate(std.ca* self, std.bs* __unnamed000) {
        return self;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static std.cc* IntNodeAllocatorCreate(std.cc* self, std.bu* __unnamed000) {
        return self;
    }

    public static void delete(void* __unnamed000, void* __unnamed001) {
    }

    public static void* @new(uint __unnamed000, void* _P) {
        // Placement form: returns the given memory unchanged, and the matching delete above
        // releases nothing.
        return _P;
    }

    public static uint GetConversionCodePage() {
        return 3;
    }

    public static void* InterlockedExchangePointer(void** pp, void* pNew) {
        // The 4-byte int casts carry a pointer through InterlockedExchange. The previous value
        // comes back the same way as a pointer.
        return (void*)InterlockedExchange((int*)pp, (int)pNew);
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static CSingleHashNode* CSingleHashNodeConstruct(CSingleHashNode* self, int nKey, CVector3D* vData) {
        // The node holds an int key at 0, a 24-byte vector at 8 and a 4-byte link at 32. The
        // vector is zeroed and then overwritten by the clone of vData, and the link starts at
        // zero.
        CVector3D* data = (CVector3D*)((byte*)self + 8);
        data->z = 0;
        data->y = 0;
        data->x = 0;
        *(int*)self = nKey;
        CVector3DClone(data, vData);
        *(int*)((byte*)self + 32) = 0;
        return self;
    }

    public static void CSingleHashNodeDestroy(CSingleHashNode* self) {
        // Releases the following nodes but not this one, recursing to the end of the chain before
        // each delete.
        uint next = (uint)*(int*)((byte*)self + 32);
        if (next != 0) {
            CSingleHashNode* node = (CSingleHashNode*)next;
            CSingleHashNodeDestroy(node);
            delete((void*)node);
        }
    }

    public static void* CSingleHashNodeDelete(CSingleHashNode* self, uint flags) {
        // Every follower is released through CSingleHashNodeDestroy. This node itself is freed
        // only when bit 0 of flags is set.
        CSingleHashNodeDestroy(self);
        if ((flags & 1) != 0) {
            delete((void*)self);
        }
        return (void*)self;
    }

    public static int CSingleHashMapHash(CSingleHashMap* self, int nKey) {
        // Uses the key's remainder by the size at offset 8. In C# the remainder keeps the sign of
        // the key, so key -3 with size 7 gives -3. A size of zero throws DivideByZeroException.
        return nKey % *(int*)((byte*)self + 8);
    }

    public static void* AllocateMemory(uint nBytes) {
        return malloc(nBytes);
    }

    public static void FreeMemory(void* p) {
        free(p);
    }

    public static void ThrowHResult(int hr) {
        // One specific value is routed to AfxThrowMemoryException. Control reaches
        // AfxThrowOleException for every value that AfxThrowMemoryException does not leave
        // through.
        if (hr == -2147024882) {
            AfxThrowMemoryException();
        }
        AfxThrowOleException(hr);
    }

    public static void ThrowLastError() {
        uint error = GetLastError();
        uint hr;
        // Positive error codes keep their low 16 bits and have 2147942400 ORed in; zero and values
        // that read as negative ints pass through unchanged. Error 5 becomes 2147942405, which as
        // an int is -2147024891. An error of 0 reaches ThrowHResult as 0.
        if ((int)error <= 0) {
            hr = error;
        } else {
            hr = error & 65535 | 2147942400;
        }
        ThrowHResult((int)hr);
    }

    public static void SelectPlatformThunk(void** ppThunk, void* pfnWin9x, void* pfnNT) {
        // The first call sets bit 0 of hq and caches in hp whether bit 31 of GetVersion is set;
        // later calls reuse hp without calling GetVersion. pfnWin9x is chosen when that bit is set
        // and pfnNT otherwise. The choice is stored with InterlockedExchange, which writes the
        // 4-byte slot atomically.
        if ((hq & 1) == 0) {
            hq = hq | 1;
            hp = ((GetVersion() >> 31 & 1) != 0);
        }
        void* thunk;
        if (hp) {
            thunk = pfnWin9x;
        } else {
            thunk = pfnNT;
        }
        InterlockedExchange((int*)ppThunk, (int)thunk);
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static ATL.CFileTimeSpan* CFileTimeSpanCopy(ATL.CFileTimeSpan* self, ATL.CFileTimeSpan* span) {
        *(long*)self = *(long*)span;
        return self;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static CArchive* CArchiveCopy(CArchive* self, CArchive* arSrc) {
        // Only an empty string object is built at offset 20; nothing is read from arSrc.
        CStringConstruct((ATL.c*)((byte*)self + 20));
        return self;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static CDumpContext* CDumpContextCopy(CDumpContext* self, CDumpContext* dcSrc) {
        return self;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static ATL.CComBSTR* CComBSTRCopy(ATL.CComBSTR* self, ATL.CComBSTR* src) {
        int copy;
        // A null source yields a null copy. Otherwise the copy is allocated with the source's byte
        // length, so the bytes are copied as they are rather than re-measured as characters.
        uint source = (uint)*(int*)src;
        if (source == 0) {
            copy = 0;
        } else {
            copy = (int)SysAllocStringByteLen((sbyte*)*(int*)src, SysStringByteLen((ushort*)source));
        }
        *(int*)self = copy;
        // The copy is stored before this check. A non-null source with a null result raises the
        // value that ThrowHResult sends to AfxThrowMemoryException.
        if (*(int*)src != 0 && copy == 0) {
            ThrowHResult(-2147024882);
        }
        return self;
    }

    public static ushort* CComBSTRCopyString(ATL.CComBSTR* self) {
        uint source = (uint)*(int*)self;
        // Same byte-length copy as CComBSTRCopy, but a failed allocation simply returns null with
        // no exception.
        if (source == 0) {
            return null;
        }

        return SysAllocStringByteLen((sbyte*)*(int*)self, SysStringByteLen((ushort*)source));
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public static bool CComBSTRIsNull(ATL.CComBSTR* self) {
        return *(int*)self == 0;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static ATL.CComVariant* CComVariantCopy(ATL.CComVariant* self, ATL.CComVariant* varSrc) {
        *(short*)self = 0;
        int hr = VariantCopy((tagVARIANT*)self, (tagVARIANT*)varSrc);
        if (hr < 0) {
            *(short*)self = 10;
            *(int*)((byte*)self + 8) = hr;
        }
        return self;
    }

    public static int CComVariantCopyRaw(ATL.CComVariant* self, tagVARIANT* pSrc) {
        // Returns VariantCopy's status directly, leaving the destination as VariantCopy left it on
        // failure.
        return VariantCopy((tagVARIANT*)self, pSrc);
    }

    public static void CComVariantInternalCopy(ATL.CComVariant* self, tagVARIANT* pSrc) {
        // Unlike CComVariantCopy, the type field is not reset first, so VariantCopy works on
        // whatever the destination already holds.
        int hr = VariantCopy((tagVARIANT*)self, pSrc);
        if (hr < 0) {
            *(short*)self = 10;
            *(int*)((byte*)self + 8) = hr;
        }
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static ATL._ATL_SAFE_ALLOCA_IMPL.cq* SafeAllocatorConstruct(ATL._ATL_SAFE_ALLOCA_IMPL.cq* self) {
        *(int*)self = 0;
        return self;
    }

    public static void* SafeAllocatorAllocate(ATL._ATL_SAFE_ALLOCA_IMPL.cq* self, uint nRequestedSize) {
        // Each request takes 8 extra bytes for a header whose first 4 bytes link to the node
        // allocated before it. The new node becomes the head stored in self, forming a chain
        // newest first. A 100-byte request mallocs 108 bytes and returns the node address plus 8,
        // the offset SafeAllocNodeData also uses. A failed malloc returns null and leaves the
        // chain unchanged.
        ATL._ATL_SAFE_ALLOCA_IMPL.cq.CAtlSafeAllocBufferNode* node = (ATL._ATL_SAFE_ALLOCA_IMPL.cq.CAtlSafeAllocBufferNode*)malloc(nRequestedSize + 8);
        if (node == null) {
            return null;
        }
        *(int*)node = *(int*)self;
        *(int*)self = (int)node;
        return (byte*)node + 8;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static ATL.cs* TempBufferConstruct(ATL.cs* self) {
        *(int*)self = 0;
        return self;
    }

    public static void TempBufferDestroy(ATL.cs* self) {
        // The inline storage starts 4 bytes into the object; only a data pointer that points
        // elsewhere is handed to TempBufferFreeHeap.
        if ((byte*)*(int*)self != (byte*)self + 4) {
            TempBufferFreeHeap(self);
        }
    }

    public static sbyte* TempBufferGet(ATL.cs* self) {
        return (sbyte*)*(int*)self;
    }

    public static sbyte* TempBufferAllocate(ATL.cs* self, uint nElements) {
        // nElements is treated as a byte count. 128 or less points the data pointer at the inline
        // storage at offset 4, while larger requests go to TempBufferAllocateHeap, which throws on
        // failure. For example, 100 stays inline and 129 allocates 129 bytes.
        if (nElements > 128) {
            TempBufferAllocateHeap(self, nElements);
        } else {
            *(int*)self = (int)((byte*)self + 4);
        }

        return (sbyte*)*(int*)self;
    }

    public static void ConversionBufferDestroy(ATL.cr* self) {
        uint buffer = (uint)*(int*)self;
        // Heap data is freed only when the pointer is not the inline storage at offset 4, the same
        // test that TempBufferDestroy uses.
        if ((byte*)buffer != (byte*)self + 4) {
            free((void*)buffer);
        }
    }

    public static sbyte* ConversionBufferGet(ATL.cr* self) {
        return (sbyte*)*(int*)self;
    }

    public static sbyte* TempBufferAllocateBytes(ATL.cs* self, uint nBytes) {
        // Same threshold as TempBufferAllocate: up to 128 bytes inline, more from the heap.
        if (nBytes > 128) {
            TempBufferAllocateHeap(self, nBytes);
        } else {
            *(int*)self = (int)((byte*)self + 4);
        }
        return (sbyte*)*(int*)self;
    }

    public static void TempBufferFreeHeap(ATL.cs* self) {
        // TempBufferDestroy calls this only when the data pointer is not the inline storage, so
        // free receives a malloc address.
        free((void*)*(int*)self);
    }

    public static void ConversionBufferInit(ATL.cr* self, ushort* psz, uint nCodePage) {
        // Converts a wide string into multibyte text owned by the buffer; a null psz leaves the
        // data pointer at zero.
        if (psz == null) {
            *(int*)self = 0;
        } else {
            int byteCount, buffer;
            // The length includes the terminating null. The byte count allows four bytes per
            // character of output, as much as the UTF-8 code page can take. For example, a
            // 70-character string gives 71 and then 284 bytes, which exceeds 128 and goes to the
            // heap.
            int length = lstrlenW(psz) + 1;
            byteCount = length << 2;
            if (byteCount > 128) {
                buffer = (int)malloc((uint)byteCount);
                *(int*)self = buffer;
                // A failed malloc raises the value that ThrowHResult maps to
                // AfxThrowMemoryException, before any conversion is tried.
                if (buffer == 0) {
                    ThrowHResult(-2147024882);
                }
            }
            // WideCharToMultiByte returns 0 on failure, which ThrowLastError turns into an
            // exception built from GetLastError. Since length counts the terminating null, the
            // output is null-terminated as well.
            if (WideCharToMultiByte(nCodePage, 0, psz, length, (sbyte*)*(int*)self, byteCount, null, null) == 0) {
                ThrowLastError();
            }
        }
    }

    public static void* SafeAllocNodeData(ATL._ATL_SAFE_ALLOCA_IMPL.cq.CAtlSafeAllocBufferNode* self) {
        // The data starts after the 8-byte header written by SafeAllocatorAllocate.
        return (byte*)self + 8;
    }

    public static void TempBufferAllocateHeap(ATL.cs* self, uint nBytes) {
        sbyte* buffer = (sbyte*)malloc(nBytes);
        // A null result throws through ThrowHResult, so the data pointer is assigned only after a
        // successful malloc.
        if (buffer == null) {
            ThrowHResult(-2147024882);
        }
        *(int*)self = (int)buffer;
    }

    public static void COcTreeSetConstant(COcTree* self, CConstant* pConstant) {
        *(int*)self = (int)pConstant;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public static bool FindString(int nMin, int nMax, sbyte** argv, sbyte* strFind) {
        // Checks argv entries nMin through nMax inclusive, reading each as a 4-byte pointer, and
        // returns true at the first one that equals strFind ignoring case. When nMin exceeds nMax
        // nothing is read and the result is false. The caller must keep nMax within argv.
        int index = nMin;
        while (index <= nMax) {
            if (stricmp((sbyte*)*(int*)((byte*)argv + index * 4), strFind) == 0) {
                return true;
            }
            index = index + 1;
        }
        return false;
    }

    public static void* COcTreeDelete(COcTree* self, uint flags) {
        // qr always runs; the tree's own memory is freed only when bit 0 of flags is set.
        qr(self);
        if ((flags & 1) != 0) {
            delete((void*)self);
        }
        return (void*)self;
    }

    public static ATL.IAtlStringMgr* GetStringManager() {
        return AfxGetStringManager();
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static CVector3D* CVector3DClone(CVector3D* self, CVector3D* v) {
        self->x = v->x;
        self->y = v->y;
        self->z = v->z;
        return self;
    }

    public static CVector3D* CVector3DAdd(CVector3D* self, CVector3D* v) {
        // Adds v into this vector in place and returns this vector, so calls can be chained.
        self->x = v->x + self->x;
        self->y = v->y + self->y;
        self->z = v->z + self->z;
        return self;
    }

    public static CVector3D* CVector3DSubtract(CVector3D* self, CVector3D* v) {
        // Subtracts v from this vector in place: self becomes self - v.
        self->x = self->x - v->x;
        self->y = self->y - v->y;
        self->z = self->z - v->z;
        return self;
    }

    public static CVector3D* CVector3DScale(CVector3D* self, double u) {
        self->x = self->x * u;
        self->y = self->y * u;
        self->z = self->z * u;
        return self;
    }

    public static CVector3D* CVector3DDivide(CVector3D* self, double u) {
        // Divides by multiplying with 1/u. When |u| is 1e-10 or less the vector comes back
        // unchanged, so dividing by zero does not produce infinities. A NaN u fails the test and
        // also leaves the vector unchanged.
        if (abs(u) > 1e-10) {
            double inverse = 1 / u;
            self->x = inverse * self->x;
            self->y = self->y * inverse;
            self->z = self->z * inverse;
        }

        return self;
    }

    public static CVector3D* CVector3DCross(CVector3D* self, CVector3D* v) {
        double newZ;
        // Replaces self with self × v. newY and newZ are computed before x is overwritten, because
        // both read the old x. For example, (1, 0, 0) × (0, 1, 0) gives (0, 0, 1).
        double newY = v->x * self->z - v->z * self->x;
        newZ = v->y * self->x - self->y * v->x;
        self->x = v->z * self->y - v->y * self->z;
        self->y = newY;
        self->z = newZ;
        return self;
    }

    public static double CVector3DDot(CVector3D* lv, CVector3D* rv) {
        // Plain dot product; (1, 2, 3) with (4, 5, 6) gives 4 + 10 + 18 = 32.
        return lv->z * rv->z + lv->y * rv->y + lv->x * rv->x;
    }

    public static double abs(double _X) {
        // Used by CVector3DDivide for its near-zero test.
        return System.Math.Abs(_X);
    }
}
