/*
 * Exercises the dial-up link against local resources: the loopback interface, a TCP listener on a
 * free loopback port and an X window opened by xmessage. Dialing goes through set_parameter,
 * start_thread and command 1, then polls until get_command drops to 0. The status is then 1 for
 * connected, 2 for failed and 0 after hanging up. Tests leave the threads running for Dispose to
 * stop, because a second start_thread is refused while one runs.
 */
using System;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using dial_up_net_win_graf;
using Xunit;

// The stand-in's state is global to the process: the tests in this class run one after another.
public class DialUpTests : IDisposable
{
    /// <summary>
    /// xUnit disposes the instance after every test, so both worker threads are stopped before the
    /// next test starts them.
    /// </summary>
    public void Dispose()
    {
        dial_up.stop_thread();
        dial_up.stop_thread_WG();
    }

    static void WaitUntil(Func<bool> done)
    {
        var clock = Stopwatch.StartNew();
        while (!done() && clock.ElapsedMilliseconds < 10000) Thread.Sleep(20);
        // Checking once more after the wait makes a timeout fail the test instead of letting it
        // carry on.
        Assert.True(done());
    }

    static void Dial(string entry)
    {
        Assert.Equal(0, dial_up.set_parameter(entry, "user", "secret", ""));
        Assert.Equal(0, dial_up.start_thread());
        Assert.Equal(0, dial_up.set_command(1));
        WaitUntil(() => dial_up.get_command() == 0);
    }

    static string Address(byte result, char[] buffer, byte len)
    {
        Assert.Equal(0, result);
        return new string(buffer, 0, len);
    }

    [Fact]
    public void Dialing_an_interface_connects_with_its_addresses()
    {
        Dial("lo");
        Assert.Equal(1, dial_up.get_status());
        char[] buffer = new char[16];
        Assert.Equal("127.0.0.1", Address(dial_up.get_ip(buffer, out byte len), buffer, len));
        Assert.Equal("255.0.0.0", Address(dial_up.get_mask(buffer, out len), buffer, len));
        Assert.Equal("0.0.0.0", Address(dial_up.get_gateway(buffer, out len), buffer, len));
        // The DNS server depends on the machine, so only its form is checked.
        Assert.True(IPAddress.TryParse(Address(dial_up.get_dns(buffer, out len), buffer, len), out _));
    }

    [Fact]
    public void Dialing_an_unknown_entry_fails_and_gives_no_address()
    {
        Dial("no-such-interface");
        Assert.Equal(2, dial_up.get_status());
        Assert.NotEqual(0, dial_up.get_ip(new char[16], out byte len));
        Assert.Equal(0, len);
    }

    [Fact]
    public void Hanging_up_disconnects()
    {
        Dial("lo");
        Assert.Equal(0, dial_up.set_command(2));
        WaitUntil(() => dial_up.get_command() == 0);
        Assert.Equal(0, dial_up.get_status());
    }

    [Fact]
    public void Empty_entry_and_second_thread_are_refused()
    {
        Assert.NotEqual(0, dial_up.set_parameter("", "user", "secret", ""));
        // start_thread succeeds even though the parameters above were refused.
        Assert.Equal(0, dial_up.start_thread());
        Assert.NotEqual(0, dial_up.start_thread());
    }

    static byte[] Ascii(string text) => Encoding.ASCII.GetBytes(text + "\0");

    [Fact]
    public void Gateway_link_reports_whether_the_gateway_answers()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        try
        {
            // Port 0 let the system pick a free port, and the listener's endpoint reports which
            // one it chose.
            ushort port = (ushort)((IPEndPoint)listener.LocalEndpoint).Port;
            Assert.Equal(0, dial_up.set_parameter_WG(Ascii("user"), Ascii("secret"), Ascii("127.0.0.1"), port));
            Assert.Equal(0, dial_up.start_thread_WG());
            WaitUntil(() => dial_up.get_status_WG() == 1);
            Assert.Equal(0, dial_up.set_new_ping_ip_addr(Ascii("127.0.0.2")));
            WaitUntil(() => dial_up.get_status_WG() == 2);
            Assert.Equal(0, dial_up.stop_WG_comm());
            Thread.Sleep(300);
            Assert.Equal(0, dial_up.get_status_WG());
            Assert.Equal(0, dial_up.start_thread_WG());
            WaitUntil(() => dial_up.get_status_WG() == 2);
            Assert.Equal(0, dial_up.stop_thread_WG());
            // Unlike stop_WG_comm, stop_thread_WG is expected to leave status 0 without any wait.
            Assert.Equal(0, dial_up.get_status_WG());
        }
        finally
        {
            listener.Stop();
        }
    }

    [Fact]
    public void Gateway_link_refuses_a_malformed_ip()
    {
        Assert.NotEqual(0, dial_up.set_parameter_WG(Ascii("user"), Ascii("secret"), Ascii("gateway"), 80));
        Assert.NotEqual(0, dial_up.set_new_ping_ip_addr(Ascii("127.0.0")));
    }

    [Fact]
    public void Find_window_hides_a_window_by_its_title()
    {
        // A GUID makes the title unique, so no other window can match it.
        string title = "find_window test " + Guid.NewGuid();
        using var window = Process.Start("xmessage", new[] { "-title", title, "find_window test" });
        try
        {
            // The call is polled because xmessage needs time to open its window; find_window
            // returns 0 once the window exists.
            WaitUntil(() => dial_up.find_window(title, 5) == 0);
            Assert.Equal(0, dial_up.find_window(title, 0));
            var info = Process.Start(new ProcessStartInfo("xwininfo", new[] { "-name", title }) { RedirectStandardOutput = true });
            // xwininfo reporting IsUnMapped shows that show_way 0 hid the window.
            Assert.Contains("IsUnMapped", info.StandardOutput.ReadToEnd());
            // A title that only begins with the real one finds nothing.
            Assert.NotEqual(0, dial_up.find_window(title + " gone", 5));
        }
        finally
        {
            window.Kill();
        }
    }
}
