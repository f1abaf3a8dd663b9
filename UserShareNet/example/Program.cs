/*
 * Exercises the shared-value store end to end: for each data type it writes a sample value at one
 * address, reads it back and prints the value with the combined result code. It then round-trips
 * the REAL value through its raw 32-bit pattern. Each read follows its own write before the next
 * type is written, so the printed values never depend on how the types share an address.
 */
using System;
using System.Text;
using UserShareNet;

// Writes one value of each type at the address given (default 0), reads each back and prints
// the value and the result code (0 = success, non-zero above 8191).
ushort addr = args.Length > 0 ? ushort.Parse(args[0]) : (ushort)0;
Console.WriteLine($"Get_VER: {UserShare.Get_VER()}");
byte r;

// OR-ing the Set and Get results keeps a non-zero code from either call, so a printed 0 means both
// succeeded.
r = UserShare.Set_BOOL(addr, 1); r |= UserShare.Get_BOOL(addr, out byte b); Console.WriteLine($"BOOL   {b} result {r}");
r = UserShare.Set_STRING(addr, Encoding.ASCII.GetBytes("hello\0"));
byte[] buf = new byte[256];
r |= UserShare.Get_STRING(addr, buf);
// The text ends at the first zero byte that Get_STRING leaves in buf. With none, IndexOf returns
// -1 and GetString throws.
Console.WriteLine($"STRING {Encoding.ASCII.GetString(buf, 0, Array.IndexOf(buf, (byte)0))} result {r}");
r = UserShare.Set_REAL(addr, 1.5f); r |= UserShare.Get_REAL(addr, out float f); Console.WriteLine($"REAL   {f} result {r}");
r = UserShare.Set_INT(addr, -1234); r |= UserShare.Get_INT(addr, out short s); Console.WriteLine($"INT    {s} result {r}");
r = UserShare.Set_DINT(addr, -123456); r |= UserShare.Get_DINT(addr, out int i); Console.WriteLine($"DINT   {i} result {r}");
r = UserShare.Set_LREAL(addr, 2.25); r |= UserShare.Get_LREAL(addr, out double d); Console.WriteLine($"LREAL  {d} result {r}");
// -1L << 40 is -1099511627776, a value that needs more than 32 bits.
r = UserShare.Set_LINT(addr, -1L << 40); r |= UserShare.Get_LINT(addr, out long l); Console.WriteLine($"LINT   {l} result {r}");
r = UserShare.Set_ULINT(addr, ulong.MaxValue); r |= UserShare.Get_ULINT(addr, out ulong ul); Console.WriteLine($"ULINT  {ul} result {r}");
r = UserShare.Set_UDINT(addr, uint.MaxValue); r |= UserShare.Get_UDINT(addr, out uint ui); Console.WriteLine($"UDINT  {ui} result {r}");
r = UserShare.Set_UINT(addr, 65000); r |= UserShare.Get_UINT(addr, out ushort us); Console.WriteLine($"UINT   {us} result {r}");
r = UserShare.Set_SINT(addr, -100); r |= UserShare.Get_SINT(addr, out sbyte sb); Console.WriteLine($"SINT   {sb} result {r}");
r = UserShare.Set_USINT(addr, 200); r |= UserShare.Get_USINT(addr, out byte ub); Console.WriteLine($"USINT  {ub} result {r}");

// f holds the 1.5 read back above. Its IEEE 754 bit pattern is 0x3FC00000, which the second call
// turns back into 1.5.
UserShare.map_single_to_int32(f, out long bits);
UserShare.map_int32_to_single(bits, out float back);
Console.WriteLine($"REAL {f} -> int32 0x{bits:X8} -> single {back}");
