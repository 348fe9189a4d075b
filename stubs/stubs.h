/* Shared by the stand-in library's files (see each file's top for what it stands in for). */
#ifndef STUBS_H
#define STUBS_H

#include <stdint.h>

/* The program keeps every pointer in a 4-byte field: this reads such a field back. */
#define PTR(field) ((void *)(intptr_t)*(const int32_t *)(field))

/* The low heap of runtime.c: blocks below 2 GiB. The library's own code takes memory here, never
   through the name malloc, which inside a shared library binds to glibc's. */
__attribute__((visibility("hidden"))) void *heap_alloc(uint32_t size);
__attribute__((visibility("hidden"))) void heap_free(void *block);

/* The thread's last Win32 error, as GetLastError reports it. */
extern __thread uint32_t stub_last_error __attribute__((visibility("hidden")));

#endif
