using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading;
using Xunit;

public class StartTests {
    [Fact]
    public void StartedAppServesTheDepartmentsReport() {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        var start = Process.Start(new ProcessStartInfo("bash", "start.sh " + port) {
            WorkingDirectory = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../.."), UseShellExecute = false
        });
        try {
            var client = new HttpClient { BaseAddress = new Uri("http://127.0.0.1:" + port + "/") };
            HttpResponseMessage created = null;
            // nginx refuses until it listens and answers 502 until the FastCGI host is up
            for (var until = DateTime.Now.AddMinutes(5); DateTime.Now < until && (created == null || created.StatusCode == HttpStatusCode.BadGateway); Thread.Sleep(1000)) {
                try {
                    created = client.PostAsync("api/reports/documents?report=Departments.trdx", null).Result;
                } catch (AggregateException) {
                }
            }
            Assert.NotNull(created);
            Assert.Equal(HttpStatusCode.Created, created.StatusCode);
            Assert.Equal("DepartmentID,Name,GroupName,ModifiedDate\n"
                + "1,Engineering,Research and Development,04/30/2008 00:00:00\n"
                + "2,Tool Design,Research and Development,04/30/2008 00:00:00\n"
                + "3,Sales,Sales and Marketing,04/30/2008 00:00:00\n"
                + "4,Marketing,Sales and Marketing,04/30/2008 00:00:00\n"
                + "5,Purchasing,Inventory Management,04/30/2008 00:00:00\n",
                client.GetStringAsync("api/reports/documents/" + created.Content.ReadAsStringAsync().Result).Result);
            Assert.Equal(HttpStatusCode.NotFound, client.PostAsync("api/reports/documents?report=Unknown.trdx", null).Result.StatusCode);
        } finally {
            Process.Start("kill", "-TERM " + start.Id).WaitForExit();
            start.WaitForExit();
        }
    }
}
