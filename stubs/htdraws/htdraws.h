/* Stand-in for the native engine htdraws.dll (and DRAWS_TEST.dll, winmm.dll) of the trainer:
 * one shared library (libhtdraws.so) that Mono reaches through the <dllmap> entries of
 * App.config. Declarations shared by its files. */
#ifndef HTDRAWS_H
#define HTDRAWS_H

/* Only the entry points the program calls are exported; everything else stays hidden. */
#define EXPORT __attribute__((visibility("default")))

#endif
