#include <windows.h>
__declspec(dllexport) int Add(int a, int b) { return a + b; }
__declspec(dllexport) int Mul(int a, int b) { return a * b; }
__declspec(dllexport) int Hello(void) { Sleep(1); return (int)GetTickCount() + (int)(INT_PTR)GetStockObject(0); }
