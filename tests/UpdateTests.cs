/*
 * Tests the update check against a one-shot HTTP server on the loopback address that serves the
 * version text. Control runs update.control for B-Key 1.0 in English under a chosen culture.
 * Helpers.Answering answers the message boxes and collects them. The cases are a newer version,
 * the same or an older one, an unreachable server, culture-independent parsing and text that is
 * not a number.
 */
using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using B_Key;
using Xunit;

public class UpdateTests
{
    /// <summary>Serves text, once, from a web server on 127.0.0.1; gives its url.</summary>
    static string Serve(string text)
    {
        // Port 0 lets the system pick a free port, read back from LocalEndpoint to build the url.
        TcpListener server = new TcpListener(IPAddress.Loopback, 0);
        server.Start();
        new Thread(() =>
        {
            using (TcpClient client = server.AcceptTcpClient())
            using (NetworkStream stream = client.GetStream())
            {
                StreamReader request = new StreamReader(stream);
                // Request lines are skipped up to the blank line; the requested path is ignored,
                // so any file name gets the same text.
                while (request.ReadLine() != "") { }
                // Content-Length counts characters, which equals the bytes sent for ASCII text
                // such as versions.
                byte[] answer = Encoding.ASCII.GetBytes("HTTP/1.0 200 OK\r\nContent-Length: " + text.Length + "\r\n\r\n" + text);
                stream.Write(answer, 0, answer.Length);
            }
            // The listener stops after one answer, so every check needs its own Serve.
            server.Stop();
        }) { IsBackground = true }.Start();
        return "http://127.0.0.1:" + ((IPEndPoint)server.LocalEndpoint).Port + "/";
    }

    static bool Control(string url, update.updateType type, string culture = "")
    {
        CultureInfo before = Thread.CurrentThread.CurrentCulture;
        // An empty name gives the invariant culture.
        Thread.CurrentThread.CurrentCulture = new CultureInfo(culture);
        try { return new update(url, "version.txt", "setup.exe", "B-Key").control("1.0", type, update.langue.anglais); }
        finally { Thread.CurrentThread.CurrentCulture = before; }
    }

    [Fact]
    public void ANewerVersionAsksAndYesOpensTheSetupAtTheUrl()
    {
        string url = Serve("2.0");
        bool result = true;
        Assert.Equal(new[] { "Update: A new update is available.\nNew version available : B-Key 2.0\nCurrent version : B-Key 1.0\nDo you want to download it?" },
            Helpers.Answering(DialogResult.No, () => result = Control(url, update.updateType.auto)).ToArray());
        // Answering No to a newer version returns false.
        Assert.False(result);

        // Mono starts an executable file that stands at the address taken as a path.
        url = Serve("2.0");
        string folder = Path.Combine(Path.GetTempPath(), "update"), before = Directory.GetCurrentDirectory();
        // Builds folder/http:/host:port so that the setup path, taken relative to the current
        // directory, lands where Recorder watches.
        Directory.CreateDirectory(Path.Combine(folder, "http:", new Uri(url).Authority));
        Func<string> started = Helpers.Recorder(Path.Combine(folder, "http:", new Uri(url).Authority, "setup.exe"));
        Directory.SetCurrentDirectory(folder);
        try
        {
            Assert.Single(Helpers.Answering(DialogResult.Yes, () => result = Control(url, update.updateType.manual)));
        }
        finally
        {
            Directory.SetCurrentDirectory(before);
        }
        Assert.True(result);
        // Answering Yes returns true and starts the url followed by setup.exe.
        Assert.Equal(Path.Combine(folder, url + "setup.exe"), started());
    }

    /// <summary>
    /// Only manual mode shows a box; the same version, an older one and no server all return false.
    /// </summary>
    [Theory]
    [InlineData("1.0", true, "Update: There are no new updates available.")]
    [InlineData("0.9", false, null)]
    [InlineData(null, true, "Update: B-Key does not manage to control if there are new updates.\nPlease check your Internet connection.")]
    [InlineData(null, false, null)]
    public void NoNewerVersionOrNoServerSaysSoOnlyInManualMode(string version, bool manual, string message)
    {
        // The null case uses port 9 of the loopback address, where no server is started.
        string url = version == null ? "http://127.0.0.1:9/" : Serve(version);
        bool result = true;
        Assert.Equal(message == null ? new string[0] : new[] { message },
            Helpers.Answering(DialogResult.OK, () => result = Control(url, manual ? update.updateType.manual : update.updateType.auto)).ToArray());
        Assert.False(result);
    }

    [Theory]
    [InlineData("fr-FR")]
    [InlineData("de-DE")]
    public void TheVersionsReadTheSameInEveryCulture(string culture)
    {
        // 0.95 is below 1.0 only if both are read with a dot as the decimal separator, so fr-FR or
        // de-DE must not change the answer.
        string url = Serve("0.95");
        Assert.Equal(new[] { "Update: There are no new updates available." },
            Helpers.Answering(DialogResult.OK, () => Control(url, update.updateType.manual, culture)).ToArray());
    }

    [Fact]
    public void AVersionTextThatDoesNotParseThrows()
    {
        string url = Serve("two");
        // A version text that does not parse reaches the caller as FormatException.
        Assert.Throws<FormatException>(() => Control(url, update.updateType.manual));
    }
}
