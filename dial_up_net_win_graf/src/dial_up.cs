/*
 * Declares static P/Invoke entry points into the native library dial_up_win_graf.dll, so managed
 * code can reach its dial-up and WG routines as ordinary static methods. Each call returns a byte
 * whose meaning is set by the native side.
 */
using System;
using System.Runtime.InteropServices;



namespace dial_up_net_win_graf
{
	public class dial_up
	{
        //  from app
        [DllImport("dial_up_win_graf.dll")]
        public static extern byte	get_command();
        [DllImport("dial_up_win_graf.dll")]
        public static extern byte	set_command(byte cmd);
        [DllImport("dial_up_win_graf.dll")]
        public static extern byte	get_status();
        [DllImport("dial_up_win_graf.dll")]
        public static extern byte	set_parameter(String szEntryName, String szUserName, String szPassword, String szDomain);
        [DllImport("dial_up_win_graf.dll")]
        public static extern byte	find_window(String title, byte show_way);
        [DllImport("dial_up_win_graf.dll")]
        public static extern byte	start_thread();
        [DllImport("dial_up_win_graf.dll")]
        public static extern byte	stop_thread();

        [DllImport("dial_up_win_graf.dll")]
        public static extern byte	get_ip([Out] char[] ip, out byte len);
        [DllImport("dial_up_win_graf.dll")]
        public static extern byte	get_mask([Out] char[] mask, out byte len);
        [DllImport("dial_up_win_graf.dll")]
        public static extern byte	get_gateway([Out] char[] gateway, out byte len);
        [DllImport("dial_up_win_graf.dll")]
        public static extern byte	get_dns([Out] char[] dns, out byte len);
        [DllImport("dial_up_win_graf.dll")]
        public static extern byte	start_thread_WG();
        [DllImport("dial_up_win_graf.dll")]
        public static extern byte   stop_thread_WG();
        [DllImport("dial_up_win_graf.dll")]
        public static extern byte	set_parameter_WG(Byte[] szUserName, Byte[] szPassword, Byte[] szIp, UInt16 port_id);
        [DllImport("dial_up_win_graf.dll")]
        public static extern byte	get_status_WG();
        [DllImport("dial_up_win_graf.dll")]
        public static extern byte	set_new_ping_ip_addr(Byte[] ip);
        [DllImport("dial_up_win_graf.dll")]
        public static extern byte	stop_WG_comm();
	}
}
