/* Stand-in for the C and C++ runtime that the program was linked with: the heap behind malloc,
   free, operator new, new[], delete and delete[], and std::string's c_str.

   The heap is one region mapped below 2 GiB, so that every block's address fits a 4-byte field
   and sign-extends back to itself. Blocks are powers of two from 16 bytes up, with an 8-byte
   header that holds the block's size class; a freed block goes on its class's free list and is
   handed out again before the region grows. One mutex makes it safe from several threads.

   std::string (24 bytes): while the capacity at offset 20 is below 16, the characters lie inline
   at offset 0; else offset 0 holds the 4-byte address of the characters. The length is at 16. */
#define _GNU_SOURCE
#include <pthread.h>
#include <sys/mman.h>
#include "stubs.h"

#define REGION_SIZE 0x40000000u
#define HEADER 8
#define CLASSES 31

static char *region_top, *region_end;
static void *free_lists[CLASSES];
static pthread_mutex_t heap_lock = PTHREAD_MUTEX_INITIALIZER;
static pthread_once_t heap_once = PTHREAD_ONCE_INIT;

static void heap_map(void) {
    for (uintptr_t at = 0x10000000u; at + REGION_SIZE <= 0x80000000u; at += 0x08000000u) {
        void *p = mmap((void *)at, REGION_SIZE, PROT_READ | PROT_WRITE,
                       MAP_PRIVATE | MAP_ANONYMOUS | MAP_NORESERVE | MAP_FIXED_NOREPLACE, -1, 0);
        if (p == (void *)at) {
            region_top = p;
            region_end = region_top + REGION_SIZE;
            return;
        }
        if (p != MAP_FAILED)
            munmap(p, REGION_SIZE);
    }
}

void *heap_alloc(uint32_t size) {
    int size_class = 4;
    char *block = 0;
    while (size_class < CLASSES && ((uint64_t)1 << size_class) < (uint64_t)size + HEADER)
        size_class++;
    if (size_class == CLASSES)
        return 0;
    pthread_once(&heap_once, heap_map);
    pthread_mutex_lock(&heap_lock);
    if (free_lists[size_class]) {
        block = (char *)free_lists[size_class] - HEADER;
        free_lists[size_class] = *(void **)free_lists[size_class];
    } else if (region_top && (uint64_t)(region_end - region_top) >= (uint64_t)1 << size_class) {
        block = region_top;
        region_top += (uint64_t)1 << size_class;
    }
    pthread_mutex_unlock(&heap_lock);
    if (!block)
        return 0;
    *(uint32_t *)block = size_class;
    return block + HEADER;
}

void heap_free(void *p) {
    if (!p)
        return;
    uint32_t size_class = *(uint32_t *)((char *)p - HEADER);
    pthread_mutex_lock(&heap_lock);
    *(void **)p = free_lists[size_class];
    free_lists[size_class] = p;
    pthread_mutex_unlock(&heap_lock);
}

void *malloc(uint32_t size) { return heap_alloc(size); }
void free(void *p) { heap_free(p); }
void *new(uint32_t size) { return heap_alloc(size); }
void *NewArray(uint32_t size) { return heap_alloc(size); }
void delete(void *p) { heap_free(p); }
void DeleteArray(void *p) { heap_free(p); }

const char *StdStringCStr(const char *self) {
    return *(const uint32_t *)(self + 20) < 16 ? self : PTR(self);
}
