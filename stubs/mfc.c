/* Stand-in for the MFC/ATL string and exception functions that the program calls:
   AfxGetStringManager, CStringConstruct, CStringCompare, SimpleStringGetString,
   AfxThrowMemoryException and AfxThrowOleException.

   A CString is 4 bytes: the address of its zero-terminated characters in the low heap. The one
   string manager is a low-heap block that holds at 0 the address of its empty string, whose one
   zero character follows at 4; every empty CString shares it. What is thrown is printed on stderr
   and the process ends with abort, as for an uncaught exception. */
#include <pthread.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include "stubs.h"

static char *string_manager;
static pthread_once_t string_manager_once = PTHREAD_ONCE_INIT;

static void string_manager_create(void) {
    string_manager = heap_alloc(8);
    string_manager[4] = 0;
    *(int32_t *)string_manager = (int32_t)(intptr_t)(string_manager + 4);
}

void *AfxGetStringManager(void) {
    pthread_once(&string_manager_once, string_manager_create);
    return string_manager;
}

void *CStringConstruct(int32_t *self) {
    *self = *(int32_t *)AfxGetStringManager();
    return self;
}

const char *SimpleStringGetString(const int32_t *self) { return PTR(self); }

int32_t CStringCompare(const int32_t *self, const char *text) { return strcmp(PTR(self), text); }

void AfxThrowMemoryException(void) {
    fprintf(stderr, "Uncaught exception: CMemoryException (out of memory)\n");
    abort();
}

void AfxThrowOleException(int32_t hr) {
    fprintf(stderr, "Uncaught exception: COleException (SCODE 0x%08X)\n", (uint32_t)hr);
    abort();
}
