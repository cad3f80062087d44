#include <windows.h>
__declspec(dllexport) int Add(int a, int b) { return a + b; }
__declspec(dllexport) int Sub(int a, int b) { return a - b; }
__declspec(dllexport) int Hello(void) { return (int)GetCurrentThreadId() + MessageBoxA(0, "Hello", "A", 0); }
