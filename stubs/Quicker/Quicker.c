/*
 * Stand-in for Quicker.dll, the native shared-variable library behind UserShareNet.UserShare.
 * Not the real DLL: it keeps one table per type in this process's memory, addresses 0-8191.
 * Result codes: 0 = success, 1 = address above 8191 (nothing stored, the out value set to 0).
 */
#include <stdint.h>
#include <string.h>

#define ADDR_MAX 8191
#define RESULT_OK 0
#define RESULT_BAD_ADDRESS 1
#define STRING_MAX 255
#define STUB_VERSION 1

#define SHARED_VAR(NAME, TYPE) \
    static TYPE NAME##_table[ADDR_MAX + 1]; \
    uint8_t UserShare_Set_##NAME(uint16_t addr, TYPE value) \
    { \
        if (addr > ADDR_MAX) return RESULT_BAD_ADDRESS; \
        NAME##_table[addr] = value; \
        return RESULT_OK; \
    } \
    uint8_t UserShare_Get_##NAME(uint16_t addr, TYPE *value) \
    { \
        *value = addr > ADDR_MAX ? 0 : NAME##_table[addr]; \
        return addr > ADDR_MAX ? RESULT_BAD_ADDRESS : RESULT_OK; \
    }

SHARED_VAR(Coil, uint8_t)
SHARED_VAR(Float, float)
SHARED_VAR(Short, int16_t)
SHARED_VAR(Long, int32_t)
SHARED_VAR(Double, double)
SHARED_VAR(Int64, int64_t)
SHARED_VAR(UInt64, uint64_t)
SHARED_VAR(ULong, uint32_t)
SHARED_VAR(UShort, uint16_t)
SHARED_VAR(Char, int8_t)
SHARED_VAR(UChar, uint8_t)

static char string_table[ADDR_MAX + 1][STRING_MAX + 1];

uint8_t UserShare_Get_Ver(void) { return STUB_VERSION; }

uint8_t UserShare_Set_String(uint16_t addr, const char *msg)
{
    if (addr > ADDR_MAX) return RESULT_BAD_ADDRESS;
    size_t n = strnlen(msg, STRING_MAX);
    memcpy(string_table[addr], msg, n);
    string_table[addr][n] = '\0';
    return RESULT_OK;
}

/* msg is the caller's buffer of STRING_MAX + 1 bytes. */
uint8_t UserShare_Get_String(uint16_t addr, char *msg)
{
    strcpy(msg, addr > ADDR_MAX ? "" : string_table[addr]);
    return addr > ADDR_MAX ? RESULT_BAD_ADDRESS : RESULT_OK;
}

/* The low 32 bits of int32_val (byte0 lowest ... byte3 highest) read as an IEEE-754 single. */
uint8_t map_int32_to_single(int64_t int32_val, float *single_val)
{
    uint32_t bits = (uint32_t)int32_val;
    memcpy(single_val, &bits, sizeof bits);
    return RESULT_OK;
}

/* The single's 32 bits as an unsigned value, e.g. 1.0f gives 0x3F800000. */
uint8_t map_single_to_int32(float single_val, int64_t *int32_val)
{
    uint32_t bits;
    memcpy(&bits, &single_val, sizeof bits);
    *int32_val = bits;
    return RESULT_OK;
}
