/*
 * Checks the UserShare store through round trips: each type written at an address reads back
 * unchanged with result 0. Addresses up to 8191 are accepted and 8192 is refused, and the
 * REAL/int32 mapping matches IEEE 754 bit patterns.
 */
using System.Text;
using UserShareNet;
using Xunit;

public class UserShareTests
{
    [Fact]
    public void Version_is_the_dll_version()
    {
        Assert.Equal(1, UserShare.Get_VER());
    }

    [Fact]
    public void Bool_reads_back_what_was_set()
    {
        Assert.Equal(0, UserShare.Set_BOOL(10, 1));
        Assert.Equal(0, UserShare.Get_BOOL(10, out byte status));
        Assert.Equal(1, status);
    }

    [Fact]
    public void String_reads_back_what_was_set()
    {
        byte[] buf = new byte[256];
        // Address 8191 is expected to start empty, with its first byte 0, as long as no other test
        // writes there first.
        Assert.Equal(0, UserShare.Get_STRING(8191, buf));
        Assert.Equal(0, buf[0]);
        Assert.Equal(0, UserShare.Set_STRING(8191, Encoding.ASCII.GetBytes("pump on\0")));
        Assert.Equal(0, UserShare.Get_STRING(8191, buf));
        // The eight bytes include the trailing zero, so the terminator must be stored too.
        Assert.Equal("pump on\0", Encoding.ASCII.GetString(buf, 0, 8));
    }

    [Fact]
    public void Numeric_types_read_back_what_was_set()
    {
        // Every type shares address 20, but each value is read straight after its write. OR-ing
        // both result codes fails the assert if either call fails.
        Assert.Equal(0, UserShare.Set_REAL(20, 1.5f) | UserShare.Get_REAL(20, out float real));
        Assert.Equal(0, UserShare.Set_INT(20, -2) | UserShare.Get_INT(20, out short i));
        Assert.Equal(0, UserShare.Set_DINT(20, -70000) | UserShare.Get_DINT(20, out int di));
        Assert.Equal(0, UserShare.Set_LREAL(20, -0.125) | UserShare.Get_LREAL(20, out double lreal));
        Assert.Equal(0, UserShare.Set_LINT(20, long.MinValue) | UserShare.Get_LINT(20, out long li));
        Assert.Equal(0, UserShare.Set_ULINT(20, ulong.MaxValue) | UserShare.Get_ULINT(20, out ulong uli));
        Assert.Equal(0, UserShare.Set_UDINT(20, uint.MaxValue) | UserShare.Get_UDINT(20, out uint udi));
        Assert.Equal(0, UserShare.Set_UINT(20, 65535) | UserShare.Get_UINT(20, out ushort ui));
        Assert.Equal(0, UserShare.Set_SINT(20, -128) | UserShare.Get_SINT(20, out sbyte si));
        Assert.Equal(0, UserShare.Set_USINT(20, 255) | UserShare.Get_USINT(20, out byte usi));
        Assert.Equal((1.5f, (short)-2, -70000, -0.125, long.MinValue), (real, i, di, lreal, li));
        Assert.Equal((ulong.MaxValue, uint.MaxValue, (ushort)65535, (sbyte)-128, (byte)255), (uli, udi, ui, si, usi));
    }

    [Fact]
    public void Int32_bits_and_single_convert_both_ways()
    {
        Assert.Equal(0, UserShare.map_single_to_int32(1.0f, out long bits));
        // 0x3F800000 is 1.0 in single precision: sign 0, exponent 127, mantissa 0.
        Assert.Equal(0x3F800000L, bits);
        Assert.Equal(0, UserShare.map_int32_to_single(0xC0490FDB, out float single));
        // 0xC0490FDB is the single-precision value nearest -π.
        Assert.Equal(-3.14159274f, single);
    }

    [Fact]
    public void Address_above_8191_is_refused()
    {
        Assert.NotEqual(0, UserShare.Set_DINT(8192, 5));
        Assert.NotEqual(0, UserShare.Get_DINT(8192, out int value));
        // A refused read still sets its output to 0.
        Assert.Equal(0, value);
    }
}
