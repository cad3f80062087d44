#include <windows.h>
#include <shellapi.h>
__declspec(dllexport) int Add(int a, int b) { return a + b; }
__declspec(dllexport) int Mul(int a, int b) { return a * b; }
__declspec(dllexport) int Hello(void) { return (int)GetCurrentProcessId() + (int)(INT_PTR)ShellExecuteA(0, 0, "Hello", 0, 0, 0); }
