using System;
using System.Runtime.InteropServices;

namespace UserShareNet
{
    /// <summary>
    /// Managed entry points to Quicker.dll. Every public member is static and forwards its
    /// arguments unchanged to one native export, with no check or conversion in between.
    /// </summary>
    public class UserShare
    {
        /// <summary>
        ///  获取Dll版本
        /// </summary>
        [DllImport("Quicker.dll")]
        private static extern byte UserShare_Get_Ver();

        /// <summary>
        /// 2.1I-线圈，用于设置BOOL变量
        /// </summary>
        /// <param name="iUserAddress">地址范围：0-8191</param>
        /// <param name="iStatus">设置的状态</param>
        /// <returns>BS200S_RESULT</returns>
        [DllImport("Quicker.dll")]
        private static extern byte UserShare_Set_Coil(ushort iUserAddress, byte iStatus);

        /// <summary>
        /// 2.1I-线圈，用于获取BOOL变量
        /// </summary>
        /// <param name="iUserAddress">地址范围：0-8191</param>
        /// <param name="iStatus">返回线圈状态</param>
        /// <returns>BS200S_RESULT</returns>
        [DllImport("Quicker.dll")]
        private static extern byte UserShare_Get_Coil(ushort iUserAddress, out byte iStatus);

        /// <summary>
        /// 3.1I-INT32数值转换single
        /// </summary>
        /// <param name="int32_val">待转换的int32数值byte0:低8位，byte1:次低8位，byte2:次高8位，byte3:高8位</param>
        /// <param name="single_val">returned single value</param>
        /// <returns>BS200S_RESULT</returns>
        [DllImport("Quicker.dll")]
        public static extern byte map_int32_to_single(Int64 int32_val, out float single_val);

        /// <summary>
        /// single to int32  3.2I
        /// </summary>
        /// <param name="single_val">single</param>
        /// <param name="int32_val">returned 32bit integers</param>
        /// <returns>BS200S_RESULT</returns>
        [DllImport("Quicker.dll")]
        public static extern byte map_single_to_int32(float single_val, out Int64 int32_val);


        /// <summary>
        /// 2.1I
        /// </summary>
        /// <param name="addr">地址范围：0-8191</param>
        /// <returns>BS200S_RESULT</returns>
        [DllImport("Quicker.dll")]
        private static extern byte UserShare_Set_String(ushort addr, byte[] msg);

        /// <summary>
        /// 2.1I
        /// </summary>
        /// <param name="addr">地址范围：0-8191</param>
        /// <returns>BS200S_RESULT</returns>
        [DllImport("Quicker.dll")]
        private static extern byte UserShare_Get_String(ushort addr, byte[] msg);

        /// <summary>
        /// 2.1I-浮点数，用于设置real变量
        /// </summary>
        /// <param name="iUserAddress">地址范围：0-8191</param>
        /// <param name="iStatus">设置的值</param>
        /// <returns>BS200S_RESULT</returns>
        [DllImport("Quicker.dll")]
        private static extern byte UserShare_Set_Float(ushort iUserAddress, float iStatus);

        /// <summary>
        /// 2.1I-浮点数，用于获取real变量
        /// </summary>
        /// <param name="iUserAddress">地址范围：0-8191</param>
        /// <param name="iStatus">返回的结果值</param>
        /// <returns>BS200S_RESULT</returns>
        [DllImport("Quicker.dll")]
        private static extern byte UserShare_Get_Float(ushort iUserAddress, out float iStatus);

        /// <summary>
        /// 2.1I-用于设置INT变量
        /// </summary>
        /// <param name="iUserAddress">地址范围：0-8191</param>
        /// <param name="iStatus">设置的值</param>
        /// <returns>BS200S_RESULT</returns>
        [DllImport("Quicker.dll")]
        private static extern byte UserShare_Set_Short(ushort iUserAddress, short iStatus);

        /// <summary>
        /// 2.1I-用于获取INT变量
        /// </summary>
        /// <param name="iUserAddress">地址范围：0-8191</param>
        /// <param name="iStatus">返回的结果值</param>
        /// <returns>BS200S_RESULT</returns>
        [DllImport("Quicker.dll")]
        private static extern byte UserShare_Get_Short(ushort iUserAddress, out short iStatus);

        /// <summary>
        /// 2.1I-用于设置DINT变量
        /// </summary>
        /// <param name="iUserAddress">地址范围：0-8191</param>
        /// <param name="iStatus">设置的值</param>
        /// <returns>BS200S_RESULT</returns>
        [DllImport("Quicker.dll")]
        private static extern byte UserShare_Set_Long(ushort iUserAddress, int iStatus);

        /// <summary>
        /// 2.1I-用于获取DINT变量
        /// </summary>
        /// <param name="iUserAddress">地址范围：0-8191</param>
        /// <param name="iStatus">返回的结果值</param>
        /// <returns>BS200S_RESULT</returns>
        [DllImport("Quicker.dll")]
        private static extern byte UserShare_Get_Long(ushort iUserAddress, out int iStatus);


        /// <summary>
        /// 2.1I-浮点数，用于设置LREAL变量
        /// </summary>
        /// <param name="iUserAddress">地址范围：0-8191</param>
        /// <param name="iStatus">设置的值</param>
        /// <returns>BS200S_RESULT</returns>
        [DllImport("Quicker.dll")]
        private static extern byte UserShare_Set_Double(ushort iUserAddress, double iStatus);

        /// <summary>
        /// 2.1I-浮点数，用于获取LREAL变量
        /// </summary>
        /// <param name="iUserAddress">地址范围：0-8191</param>
        /// <param name="iStatus">返回的结果值</param>
        /// <returns>BS200S_RESULT</returns>
        [DllImport("Quicker.dll")]
        private static extern byte UserShare_Get_Double(ushort iUserAddress, out double iStatus);

        /// <summary>
        /// 2.1I-64位整数，用于设置LINT变量
        /// </summary>
        /// <param name="iUserAddress">地址范围：0-8191</param>
        /// <param name="iStatus">设置的值</param>
        /// <returns>BS200S_RESULT</returns>
        [DllImport("Quicker.dll")]
        private static extern byte UserShare_Set_Int64(ushort iUserAddress, Int64 iStatus);

        /// <summary>
        /// 2.1I-64位整数，用于获取LINT变量
        /// </summary>
        /// <param name="iUserAddress">地址范围：0-8191</param>
        /// <param name="iStatus">返回的结果值</param>
        /// <returns>BS200S_RESULT</returns>
        [DllImport("Quicker.dll")]
        private static extern byte UserShare_Get_Int64(ushort iUserAddress, out Int64 iStatus);


        /// <summary>
        /// 2.1I-用于设置ULINT变量
        /// </summary>
        /// <param name="iUserAddress">地址范围：0-8191</param>
        /// <param name="iStatus">设置的值</param>
        /// <returns>BS200S_RESULT</returns>
        [DllImport("Quicker.dll")]
        private static extern byte UserShare_Set_UInt64(ushort iUserAddress, UInt64 iStatus);

        /// <summary>
        /// 2.1I-用于获取ULINT变量
        /// </summary>
        /// <param name="iUserAddress">地址范围：0-8191</param>
        /// <param name="iStatus">返回的结果值</param>
        /// <returns>BS200S_RESULT</returns>
        [DllImport("Quicker.dll")]
        private static extern byte UserShare_Get_UInt64(ushort iUserAddress, out UInt64 iStatus);


        /// <summary>
        /// 2.1I-用于设置UDINT变量
        /// </summary>
        /// <param name="iUserAddress">地址范围：0-8191</param>
        /// <param name="iStatus">设置的值</param>
        /// <returns>BS200S_RESULT</returns>
        [DllImport("Quicker.dll")]
        private static extern byte UserShare_Set_ULong(ushort iUserAddress, uint iStatus);

        /// <summary>
        /// 2.1I-用于获取UDINT变量
        /// </summary>
        /// <param name="iUserAddress">地址范围：0-8191</param>
        /// <param name="iStatus">返回的结果值</param>
        /// <returns>BS200S_RESULT</returns>
        [DllImport("Quicker.dll")]
        private static extern byte UserShare_Get_ULong(ushort iUserAddress, out uint iStatus);


        /// <summary>
        /// 2.1I-用于设置UINT变量
        /// </summary>
        /// <param name="iUserAddress">地址范围：0-8191</param>
        /// <param name="iStatus">设置的值</param>
        /// <returns>BS200S_RESULT</returns>
        [DllImport("Quicker.dll")]
        private static extern byte UserShare_Set_UShort(ushort iUserAddress, ushort iStatus);

        /// <summary>
        /// 2.1I-用于获取UINT变量
        /// </summary>
        /// <param name="iUserAddress">地址范围：0-8191</param>
        /// <param name="iStatus">返回的结果值</param>
        /// <returns>BS200S_RESULT</returns>
        [DllImport("Quicker.dll")]
        private static extern byte UserShare_Get_UShort(ushort iUserAddress, out ushort iStatus);


        /// <summary>
        /// 2.1I-用于设置SINT变量
        /// </summary>
        /// <param name="iUserAddress">地址范围：0-8191</param>
        /// <param name="iStatus">设置的值</param>
        /// <returns>BS200S_RESULT</returns>
        [DllImport("Quicker.dll")]
        private static extern byte UserShare_Set_Char(ushort iUserAddress, sbyte iStatus);

        /// <summary>
        /// 2.1I-用于获取SINT变量
        /// </summary>
        /// <param name="iUserAddress">地址范围：0-8191</param>
        /// <param name="iStatus">返回的结果值</param>
        /// <returns>BS200S_RESULT</returns>
        [DllImport("Quicker.dll")]
        private static extern byte UserShare_Get_Char(ushort iUserAddress, out sbyte iStatus);


        /// <summary>
        /// 2.1I-用于设置USINT变量
        /// </summary>
        /// <param name="iUserAddress">地址范围：0-8191</param>
        /// <param name="iStatus">设置的值</param>
        /// <returns>BS200S_RESULT</returns>
        [DllImport("Quicker.dll")]
        private static extern byte UserShare_Set_UChar(ushort iUserAddress, byte iStatus);

        /// <summary>
        /// 2.1I-用于获取USINT变量
        /// </summary>
        /// <param name="iUserAddress">地址范围：0-8191</param>
        /// <param name="iStatus">返回的结果值</param>
        /// <returns>BS200S_RESULT</returns>
        [DllImport("Quicker.dll")]
        private static extern byte UserShare_Get_UChar(ushort iUserAddress, out byte iStatus);

        /// <summary>
        /// 获取Dll版本
        /// </summary>
        public static byte Get_VER() { return UserShare_Get_Ver(); }
        /// <summary>
        /// 用于设置BOOL变量
        /// </summary>
        /// <param name="iUserAddress">地址范围：0-8191</param>
        /// <param name="iStatus">设置的状态</param>
        public static byte Set_BOOL(ushort iUserAddress, byte iStatus) { return UserShare_Set_Coil(iUserAddress, iStatus); }
        /// <summary>
        /// 用于获取BOOL变量
        /// </summary>
        /// <param name="iUserAddress">地址范围：0-8191</param>
        /// <param name="iStatus">返回线圈状态</param>
        public static byte Get_BOOL(ushort iUserAddress, out byte iStatus) { return UserShare_Get_Coil(iUserAddress, out iStatus); }
        /// <summary>
        /// 写字符串
        /// </summary>
        /// <param name="addr">地址范围：0-8191</param>
        /// <param name="msg">写入的字符串字节</param>
        public static byte Set_STRING(ushort addr, byte[] msg) { return UserShare_Set_String(addr, msg); }
        /// <summary>
        /// 读字符串
        /// </summary>
        public static byte Get_STRING(ushort addr, byte[] msg) { return UserShare_Get_String(addr, msg); }
        /// <summary>
        /// 用于设置REAL变量
        /// </summary>
        /// <param name="iUserAddress">地址范围：0-8191</param>
        /// <param name="iStatus">设置的值</param>
        public static byte Set_REAL(ushort iUserAddress, float iStatus) { return UserShare_Set_Float(iUserAddress, iStatus); }
        /// <summary>
        /// 用于获取REAL变量
        /// </summary>
        /// <param name="iUserAddress">地址范围：0-8191</param>
        /// <param name="iStatus">返回的结果值</param>
        public static byte Get_REAL(ushort iUserAddress, out float iStatus) { return UserShare_Get_Float(iUserAddress, out iStatus); }

        /// <summary>
        /// 用于设置INT变量
        /// </summary>
        /// <param name="iUserAddress">地址范围：0-8191</param>
        /// <param name="iStatus">设置的值</param>
        public static byte Set_INT(ushort iUserAddress, short iStatus) { return UserShare_Set_Short(iUserAddress, iStatus); }
        /// <summary>
        /// 用于获取INT变量
        /// </summary>
        /// <param name="iUserAddress">地址范围：0-8191</param>
        /// <param name="iStatus">返回的结果值</param>
        public static byte Get_INT(ushort iUserAddress, out short iStatus) { return UserShare_Get_Short(iUserAddress, out iStatus); }

        /// <summary>
        /// 用于设置DINT变量
        /// </summary>
        /// <param name="iUserAddress">地址范围：0-8191</param>
        /// <param name="iStatus">设置的值</param>
        public static byte Set_DINT(ushort iUserAddress, int iStatus) { return UserShare_Set_Long(iUserAddress, iStatus); }
        /// <summary>
        /// 用于获取DINT变量
        /// </summary>
        /// <param name="iUserAddress">地址范围：0-8191</param>
        /// <param name="iStatus">返回的结果值</param>
        public static byte Get_DINT(ushort iUserAddress, out int iStatus) { return UserShare_Get_Long(iUserAddress, out iStatus); }

        /// <summary>
        /// 用于设置LREAL变量
        /// </summary>
        /// <param name="iUserAddress">地址范围：0-8191</param>
        /// <param name="iStatus">设置的值</param>
        public static byte Set_LREAL(ushort iUserAddress, double iStatus) { return UserShare_Set_Double(iUserAddress, iStatus); }
        /// <summary>
        /// 用于获取LREAL变量
        /// </summary>
        /// <param name="iUserAddress">地址范围：0-8191</param>
        /// <param name="iStatus">返回的结果值</param>
        public static byte Get_LREAL(ushort iUserAddress, out double iStatus) { return UserShare_Get_Double(iUserAddress, out iStatus); }

        /// <summary>
        /// 用于设置LINT变量
        /// </summary>
        /// <param name="iUserAddress">地址范围：0-8191</param>
        /// <param name="iStatus">设置的值</param>
        public static byte Set_LINT(ushort iUserAddress, Int64 iStatus) { return UserShare_Set_Int64(iUserAddress, iStatus); }
        /// <summary>
        /// 用于获取LINT变量
        /// </summary>
        /// <param name="iUserAddress">地址范围：0-8191</param>
        /// <param name="iStatus">返回的结果值</param>
        public static byte Get_LINT(ushort iUserAddress, out Int64 iStatus) { return UserShare_Get_Int64(iUserAddress, out iStatus); }

        /// <summary>
        /// 用于设置ULINT变量
        /// </summary>
        /// <param name="iUserAddress">地址范围：0-8191</param>
        /// <param name="iStatus">设置的值</param>
        public static byte Set_ULINT(ushort iUserAddress, UInt64 iStatus) { return UserShare_Set_UInt64(iUserAddress, iStatus); }
        /// <summary>
        /// 用于获取ULINT变量
        /// </summary>
        /// <param name="iUserAddress">地址范围：0-8191</param>
        /// <param name="iStatus">返回的结果值</param>
        public static byte Get_ULINT(ushort iUserAddress, out UInt64 iStatus) { return UserShare_Get_UInt64(iUserAddress, out iStatus); }
        /// <summary>
        /// 用于设置UDINT变量
        /// </summary>
        /// <param name="iUserAddress">地址范围：0-8191</param>
        /// <param name="iStatus">设置的值</param>
        public static byte Set_UDINT(ushort iUserAddress, uint iStatus) { return UserShare_Set_ULong(iUserAddress, iStatus); }
        /// <summary>
        /// 用于获取UDINT变量
        /// </summary>
        /// <param name="iUserAddress">地址范围：0-8191</param>
        /// <param name="iStatus">返回的结果值</param>
        public static byte Get_UDINT(ushort iUserAddress, out uint iStatus) { return UserShare_Get_ULong(iUserAddress, out iStatus); }

        /// <summary>
        /// 用于设置UINT变量
        /// </summary>
        /// <param name="iUserAddress">地址范围：0-8191</param>
        /// <param name="iStatus">设置的值</param>
        public static byte Set_UINT(ushort iUserAddress, ushort iStatus) { return UserShare_Set_UShort(iUserAddress, iStatus); }
        /// <summary>
        /// 用于获取UINT变量
        /// </summary>
        /// <param name="iUserAddress">地址范围：0-8191</param>
        /// <param name="iStatus">返回的结果值</param>
        public static byte Get_UINT(ushort iUserAddress, out ushort iStatus) { return UserShare_Get_UShort(iUserAddress, out iStatus); }

        /// <summary>
        /// 用于设置SINT变量
        /// </summary>
        /// <param name="iUserAddress">地址范围：0-8191</param>
        /// <param name="iStatus">设置的值</param>
        public static byte Set_SINT(ushort iUserAddress, sbyte iStatus) { return UserShare_Set_Char(iUserAddress, iStatus); }
        /// <summary>
        /// 用于获取SINT变量
        /// </summary>
        /// <param name="iUserAddress">地址范围：0-8191</param>
        /// <param name="iStatus">返回的结果值</param>
        public static byte Get_SINT(ushort iUserAddress, out sbyte iStatus) { return UserShare_Get_Char(iUserAddress, out iStatus); }

        /// <summary>
        /// 用于设置USINT变量
        /// </summary>
        /// <param name="iUserAddress">地址范围：0-8191</param>
        /// <param name="iStatus">设置的值</param>
        public static byte Set_USINT(ushort iUserAddress, byte iStatus) { return UserShare_Set_UChar(iUserAddress, iStatus); }
        /// <summary>
        /// 用于获取USINT变量
        /// </summary>
        /// <param name="iUserAddress">地址范围：0-8191</param>
        /// <param name="iStatus">返回的结果值</param>
        public static byte Get_USINT(ushort iUserAddress, out byte iStatus) { return UserShare_Get_UChar(iUserAddress, out iStatus); }

        /// <summary>
        /// Per-instance buffers, 256 elements each. They are separate from the static methods,
        /// which neither read nor fill them.
        /// </summary>
        byte[] cGetStr = new byte[256];
        char[] cSetStr = new char[256];
    }


}
