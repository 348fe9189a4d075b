/* Stand-in for OLE Automation's BSTR and VARIANT functions: SysAllocStringByteLen,
   SysStringByteLen and VariantCopy.

   A BSTR lives in the low heap: a 4-byte byte length, then the bytes, then two zero bytes; the
   BSTR is the address just past the length. A VARIANT is 16 bytes: its type at 0, its value at 8
   (a BSTR there is a 4-byte address). */
#include <string.h>
#include "stubs.h"

#define VT_EMPTY 0
#define VT_BSTR 8
#define E_OUTOFMEMORY ((int32_t)0x8007000E)

uint16_t *SysAllocStringByteLen(const char *bytes, uint32_t length) {
    char *block = heap_alloc(length + 6);
    if (!block)
        return 0;
    *(uint32_t *)block = length;
    if (bytes)
        memcpy(block + 4, bytes, length);
    block[4 + length] = block[5 + length] = 0;
    return (uint16_t *)(block + 4);
}

uint32_t SysStringByteLen(const uint16_t *bstr) {
    return bstr ? ((const uint32_t *)bstr)[-1] : 0;
}

int32_t VariantCopy(char *target, const char *source) {
    if (target == source)
        return 0;
    if (*(uint16_t *)target == VT_BSTR && PTR(target + 8))
        heap_free((char *)PTR(target + 8) - 4);
    *(uint16_t *)target = VT_EMPTY;
    uint16_t *copy = 0;
    if (*(const uint16_t *)source == VT_BSTR && PTR(source + 8)) {
        copy = SysAllocStringByteLen(PTR(source + 8), SysStringByteLen(PTR(source + 8)));
        if (!copy)
            return E_OUTOFMEMORY;
    }
    memcpy(target, source, 16);
    if (*(const uint16_t *)source == VT_BSTR)
        *(int32_t *)(target + 8) = (int32_t)(intptr_t)copy;
    return 0;
}
