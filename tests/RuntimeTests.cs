/*
 * Exercises native routines through Module with raw pointers and fixed byte offsets into their
 * objects: reversed-byte file writes, in-place vector arithmetic, native allocators and temporary
 * buffers, strings and exception messages, wide-to-narrow conversion buffers, BSTR and VARIANT
 * copies, and a platform thunk picked from global flags. Each test builds its objects from heap
 * blocks returned by Module.@new and reads the results back at the offsets the native layouts use.
 */
using System;
using System.IO;
using System.Text;
using Xunit;

public unsafe class RuntimeTests {
    [Fact]
    public void WriteReversedWritesBigEndian() {
        string path = Path.GetTempFileName();
        _iobuf* file = Module.fopen(Sog.Text(path), Sog.Text("wb"));
        float* values = stackalloc float[2] { 1f, -2.5f };
        // The bytes of each 4-byte value are written in reversed order, so each float appears most
        // significant byte first.
        Module.COcTreeWriteReversed(null, (byte*)values, 4, 2, file);
        // A count of zero adds nothing, so the file holds exactly the eight bytes of the two
        // floats.
        Module.COcTreeWriteReversed(null, (byte*)values, 4, 0, file);
        Module.fclose(file);
        Assert.Equal(new byte[] { 0x3F, 0x80, 0, 0, 0xC0, 0x20, 0, 0 }, File.ReadAllBytes(path));
    }

    [Fact]
    public void VectorMath() {
        CVector3D a, b;
        Module.CVector3DConstruct(&a, 1, 0, 0);
        Module.CVector3DConstruct(&b, 0, 1, 0);
        // The cross product is stored back into a, giving (0,0,1).
        Module.CVector3DCross(&a, &b);
        Assert.Equal((0.0, 0.0, 1.0), (a.x, a.y, a.z));
        // Scale returns a, now (0,0,4), and adding b gives (0,1,4).
        Module.CVector3DAdd(Module.CVector3DScale(&a, 4), &b);
        // Construct returns b, reset to (0,4,0), so a becomes (0,-3,4), whose length is 5 and
        // whose dot with b is -12.
        Module.CVector3DSubtract(&a, Module.CVector3DConstruct(&b, 0, 4, 0));
        Assert.Equal(5, Module.CVector3DLength(&a));
        Assert.Equal(-12, Module.CVector3DDot(&a, &b));
        // A divisor as small as 1e-11 leaves a unchanged, as the next assertion shows.
        Module.CVector3DDivide(&a, 1e-11);
        Assert.Equal((0.0, -3.0, 4.0), (a.x, a.y, a.z));
        Module.CVector3DDivide(&a, -2);
        Assert.Equal(-2, a.z);
    }

    [Fact]
    public void NativeMemoryBlocks() {
        byte* block = (byte*)Module.AllocateMemory(100);
        // The block's address must fit in 32 bits, because the tests store pointers in int fields.
        Assert.True(block != null && (long)block < int.MaxValue && (long)block == *(int*)&block);
        Module.FreeMemory(block);
        ATL._ATL_SAFE_ALLOCA_IMPL.cq safe;
        Module.SafeAllocatorConstruct(&safe);
        byte* first = (byte*)Module.SafeAllocatorAllocate(&safe, 16);
        byte* second = (byte*)Module.SafeAllocatorAllocate(&safe, 16);
        // The first int of the allocator is the most recently added node.
        var node = (ATL._ATL_SAFE_ALLOCA_IMPL.cq.CAtlSafeAllocBufferNode*)*(int*)&safe;
        // The newest node's data holds the second block, and its link points 8 bytes before the
        // first block, which is where the older node starts.
        Assert.True(second == Module.SafeAllocNodeData(node) && first + -8 == (byte*)*(int*)node);
        ATL.cs* buffer = (ATL.cs*)Module.@new(132);
        Module.TempBufferConstruct(buffer);
        // A 100-byte request fits the inline storage that starts 4 bytes into the 132-byte buffer.
        Assert.True(Module.TempBufferAllocate(buffer, 100) == (byte*)buffer + 4);
        Module.TempBufferDestroy(buffer);
        // 300 bytes exceed the inline storage, so the block comes from the heap and Get returns
        // it.
        sbyte* heap = Module.TempBufferAllocateBytes(buffer, 300);
        Assert.True(heap != (byte*)buffer + 4 && heap == Module.TempBufferGet(buffer));
        Module.TempBufferDestroy(buffer);
        // Placement new returns the address it is given.
        Assert.True(Module.@new(8, buffer) == buffer);
    }

    [Fact]
    public void StringsAndErrors() {
        ATL.c* empty = (ATL.c*)Module.@new(4);
        ATL.c* other = (ATL.c*)Module.@new(4);
        Module.CStringConstruct(empty);
        Module.CStringConstruct(other);
        Assert.True(Module.CStringEquals(empty, other));
        *(int*)other = (int)Sog.Text("abc");
        Assert.False(Module.CStringEquals(empty, other));
        // Every call returns the same non-null manager.
        Assert.True(Module.GetStringManager() == Module.GetStringManager() && Module.GetStringManager() != null);
        CArchive* archive = (CArchive*)Module.@new(24);
        Module.CArchiveCopy(archive, null);
        // Copying from a null archive leaves the string at offset 20 empty.
        Assert.True(Module.CStringEquals((ATL.c*)((byte*)archive + 20), empty));
        // A logic_error's message is a std::string at 12: inline while its capacity is below 16.
        byte* error = (byte*)Module.@new(36);
        Encoding.ASCII.GetBytes("bad index\0").AsSpan().CopyTo(new System.Span<byte>(error + 12, 10));
        *(int*)(error + 32) = 15;
        // A capacity of 15 makes what() read the characters stored inline at offset 12.
        Assert.Equal("bad index", new string(Module.LogicErrorWhat((std.logic_error*)error)));
        *(int*)(error + 12) = (int)Sog.Text("a message longer than sixteen");
        *(int*)(error + 32) = 31;
        // A capacity of 31 makes what() follow the pointer stored at offset 12.
        Assert.Equal("a message longer than sixteen", new string(Module.LogicErrorWhat((std.logic_error*)error)));
    }

    [Fact]
    public void ConversionBufferHoldsLongStringsOnTheHeap() {
        string text = new string('x', 69) + "\u00e9";
        ATL.cr* buffer = (ATL.cr*)Module.@new(132);
        fixed (char* wide = text) {
            Module.ConversionBufferInit(buffer, (ushort*)wide, Module.GetConversionCodePage());
        }
        sbyte* converted = Module.ConversionBufferGet(buffer);
        // The converted text does not fit the inline storage at offset 4, so it is on the heap.
        Assert.True(converted != (byte*)buffer + 4);
        // The 69 ASCII characters take one byte each and the accented one takes two, 71 bytes in
        // UTF-8.
        Assert.Equal(text, new string(converted, 0, 71, Encoding.UTF8));
        Assert.Equal(0, converted[71]);
        Module.ConversionBufferDestroy(buffer);
        // Three bytes a character: more than two bytes for each of the 71 UTF-16 units.
        text = new string('\u65e5', 70);
        fixed (char* wide = text) {
            Module.ConversionBufferInit(buffer, (ushort*)wide, Module.GetConversionCodePage());
        }
        // 70 characters of three UTF-8 bytes each give 210 bytes.
        Assert.Equal(text, new string(Module.ConversionBufferGet(buffer), 0, 210, Encoding.UTF8));
        Module.ConversionBufferDestroy(buffer);
    }

    [Fact]
    public void BstrAndVariantCopiesAreSeparate() {
        ATL.CComBSTR* source = (ATL.CComBSTR*)Module.@new(4);
        ATL.CComBSTR* copy = (ATL.CComBSTR*)Module.@new(4);
        *(int*)source = (int)Module.SysAllocStringByteLen(Sog.Text("text"), 4);
        // Copy allocates a separate BSTR with the same text.
        Module.CComBSTRCopy(copy, source);
        Assert.True(*(int*)copy != *(int*)source && !Module.CComBSTRIsNull(copy));
        Assert.Equal("text", new string((sbyte*)*(int*)copy));
        ushort* plain = Module.CComBSTRCopyString(copy);
        Assert.Equal(4u, Module.SysStringByteLen(plain));
        *(int*)source = 0;
        // Copying a null source leaves the copy null.
        Module.CComBSTRCopy(copy, source);
        Assert.True(Module.CComBSTRIsNull(copy) && Module.CComBSTRCopyString(copy) == null);
        byte* variant = (byte*)Module.@new(16);
        byte* target = (byte*)Module.@new(16);
        *(short*)variant = 8;
        *(int*)(variant + 8) = (int)plain;
        Module.CComVariantCopy((ATL.CComVariant*)target, (ATL.CComVariant*)variant);
        Assert.Equal(8, *(short*)target);
        // The BSTR is duplicated, not shared.
        Assert.True(*(int*)(target + 8) != (int)plain);
        Assert.Equal("text", new string((sbyte*)*(int*)(target + 8)));
        *(short*)variant = 3;
        *(int*)(variant + 8) = 99;
        Module.CComVariantInternalCopy((ATL.CComVariant*)target, (tagVARIANT*)variant);
        Assert.Equal((3, 99), (*(short*)target, *(int*)(target + 8)));
        ATL.CFileTimeSpan span, spanCopy;
        *(long*)&span = 1234567890123;
        Module.CFileTimeSpanCopy(&spanCopy, &span);
        Assert.Equal(1234567890123, *(long*)&spanCopy);
    }

    [Fact]
    public void PlatformIsPickedOnceAndPointersAreSwapped() {
        void* thunk = null;
        Module.hq = 0;
        Module.SelectPlatformThunk(&thunk, (void*)1, (void*)2);
        // With hq clear and hp false, the second pointer is chosen and bit 0 of hq is set.
        Assert.True(thunk == (void*)2 && (Module.hq & 1) == 1 && !Module.hp);
        Module.hp = true;
        Module.SelectPlatformThunk(&thunk, (void*)1, (void*)2);
        // With hp true, the first pointer is stored.
        Assert.True(thunk == (void*)1);
        Assert.True(Module.InterlockedExchangePointer(&thunk, (void*)3) == (void*)1 && thunk == (void*)3);
        // The flags are global, so hq is cleared for later tests.
        Module.hq = 0;
    }
}
