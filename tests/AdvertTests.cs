/*
 * Tests the advert icon against a local server. One test starts the AdServer program on a free
 * loopback port, passes that address to Run.Game as the proxy and replays a click script. It then
 * searches each piece of the log, split at bare show commands, for the SDK callback, the fetched
 * address, the icon, the advert window and its click callback. The other test uses a port with no
 * listener and expects the empty-json log and no icon.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

public class AdvertTests
{
    /// <summary>
    /// Both tests begin with this script: an SDK callback with code k=1 at 5.1 s, a visit to the
    /// rank list and back, then snapshots 0.5 s and 1.2 s after the return.
    /// </summary>
    const string Fetch = "wait 5.1;send AdvertTool(Instance) SDKCallBack {\"TypeID\":1,\"Data\":{\"FucId\":1,\"Code\":\"k=1\"}};wait 0.1;"
        + "click UI/Canvas/MainWnd/04Main/Btn_RankList;wait 0.3;click UI/Canvas/RanListWnd/Img_db/Btn_Return;wait 0.5;show;wait 0.7;show;";

    /// <summary>
    /// Port 0 lets the OS choose a free port, and stopping the listener releases it for the server,
    /// or leaves nothing listening there in the second test.
    /// </summary>
    static int FreePort()
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return port;
    }

    [Fact]
    public void AdvertIconOpensTheAdvertFromTheServersList()
    {
        int port = FreePort();
        var info = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "AdServer.dll") + " " + port) { RedirectStandardOutput = true };
        using var server = Process.Start(info);
        try
        {
            server.StandardOutput.ReadLine();
            var output = Run.Game(Fetch + "click UI/Canvas/MainWnd/AdvertIcon;wait 0.1;show;click UI/Canvas/AdvertWnd/AdvertImg;wait 0.1;show;"
                + "click UI/Canvas/MainWnd/AdvertIcon;wait 0.1;click UI/Canvas/AdvertWnd/CloseBtn;wait 0.1;show", proxy: "http://127.0.0.1:" + port);
            // shows[1] and shows[2] are Fetch's two snapshots, and shows[3] to shows[5] follow the
            // icon click, the image click and the close. Each piece runs on to the next show, so
            // shows[3] also holds the callback logged by the image click.
            var shows = output.Split("> show\n");
            Assert.Contains("AndroidJavaObject.CallStatic UnityCallBack {\"TypeID\":1,\"Data\":{\"FucId\":1,", shows[0]);
            Assert.Contains("【http://ads.example/index.php/sdk/Advertise/DownEvent?k=1】的时候;获取的json为", shows[0]);
            Assert.DoesNotContain("AdvertIcon", shows[1]);
            Assert.Contains("AdvertIcon [icon]", shows[2]);
            Assert.Contains("AdvertWnd\n    AdvertImg [pic4]", shows[3]);
            Assert.Contains("\"FucId\":2,\"GoodsId\":null,\"OrderID\":null,\"Amount\":0,\"Name\":null,\"Dec\":null,\"Attach\":\"7\",\"Code\":\"com.example.follow\"", shows[3]);
            Assert.DoesNotContain("\n  AdvertWnd", shows[4]);
            Assert.DoesNotContain("\n  AdvertWnd", shows[5]);
        }
        finally { server.Kill(); }
    }

    [Fact]
    public void ServerDownLeavesTheIconHidden()
    {
        var output = Run.Game(Fetch, proxy: "http://127.0.0.1:" + FreePort());
        Assert.Contains("获取的是Null/空字符json", output);
        Assert.DoesNotContain("AdvertIcon", output.After("> show"));
    }
}
