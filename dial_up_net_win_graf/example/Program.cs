/*
 * Drives the dial-up link from the command line. It sets the connection parameters, dials, and
 * prints the status and addresses before hanging up. It then optionally checks a gateway and finds
 * a window by its title.
 */
using System;
using System.Text;
using System.Threading;
using dial_up_net_win_graf;

// Arguments: [entry] [user] [password] [gateway ip] [gateway port] [window title] [show_way];
// "-" keeps the default. With the stand-in from stubs/, the entry (default lo) names a network
// interface of this machine.
string Arg(int i, string fallback) => args.Length > i && args[i] != "-" ? args[i] : fallback;

Console.WriteLine($"set_parameter: {dial_up.set_parameter(Arg(0, "lo"), Arg(1, ""), Arg(2, ""), "")}");
dial_up.start_thread();
// Command 1 dials and command 2 hangs up. get_command returning 0 marks the command as handled,
// which the loop polls for every 50 ms.
dial_up.set_command(1);
while (dial_up.get_command() != 0) Thread.Sleep(50);
Console.WriteLine($"status after dialing: {dial_up.get_status()}");
Print("ip", dial_up.get_ip);
Print("mask", dial_up.get_mask);
Print("gateway", dial_up.get_gateway);
Print("dns", dial_up.get_dns);
dial_up.set_command(2);
while (dial_up.get_command() != 0) Thread.Sleep(50);
Console.WriteLine($"status after hanging up: {dial_up.get_status()}");
dial_up.stop_thread();

if (Arg(3, "") != "")
{
    byte[] Ascii(string text) => Encoding.ASCII.GetBytes(text + "\0");
    // The strings reach set_parameter_WG as zero-terminated ASCII bytes, and the port defaults to
    // 80.
    byte result = dial_up.set_parameter_WG(Ascii(Arg(1, "")), Ascii(Arg(2, "")), Ascii(Arg(3, "")), ushort.Parse(Arg(4, "80")));
    Console.WriteLine($"set_parameter_WG: {result}");
    if (result == 0)
    {
        dial_up.start_thread_WG();
        Thread.Sleep(1000);
        Console.WriteLine($"gateway status: {dial_up.get_status_WG()}");
        dial_up.stop_thread_WG();
    }
}

if (Arg(5, "") != "")
    Console.WriteLine($"find_window: {dial_up.find_window(Arg(5, ""), byte.Parse(Arg(6, "5")))}");

void Print(string name, GetAddress get)
{
    // Sixteen chars hold the longest dotted IPv4 address, which is 15 chars. len tells how many
    // were filled, and the tests expect 0 when the call fails.
    char[] buffer = new char[16];
    byte result = get(buffer, out byte len);
    Console.WriteLine($"{name}: {new string(buffer, 0, len)} (result {result})");
}

delegate byte GetAddress(char[] buffer, out byte len);
