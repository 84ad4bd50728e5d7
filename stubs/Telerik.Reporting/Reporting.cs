// Stand-in for the Telerik Reporting engine and its REST service, which no package registry serves: only what
// ReportsController and Global.asax.cs use. A report renders as CSV: a line per item of its data source's list.
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Web.Http;
using System.Xml.Linq;
using Telerik.Reporting.Cache.Interfaces;
using Telerik.Reporting.Services.Engine;

namespace Telerik.Reporting {
    public class Report {
        public object DataSource { get; set; }
        // the property of DataSource that lists the report's items
        public string DataMember { get; set; }
    }
}

namespace Telerik.Reporting.Cache.Interfaces {
    public interface ICache {
        void SetValue(string key, byte[] value);
        byte[] GetValue(string key);
    }
}

namespace Telerik.Reporting.Services.Engine {
    public interface IReportResolver {
        Report Resolve(string report);
    }

    // a definition file in the folder: <Report DataSource="assembly-qualified type" DataMember="property" />
    public class ReportFileResolver : IReportResolver {
        private readonly string folder;
        private IReportResolver fallback;

        public ReportFileResolver(string folder) {
            this.folder = folder;
        }

        public ReportFileResolver AddFallbackResolver(IReportResolver resolver) {
            fallback = resolver;
            return this;
        }

        public Report Resolve(string report) {
            var path = Path.Combine(folder, report);
            if (!File.Exists(path))
                return fallback == null ? null : fallback.Resolve(report);
            var definition = XElement.Load(path);
            return new Report {
                DataSource = Activator.CreateInstance(Type.GetType((string)definition.Attribute("DataSource"), true)),
                DataMember = (string)definition.Attribute("DataMember")
            };
        }
    }

    // a Report subclass named by its assembly-qualified type name
    public class ReportTypeResolver : IReportResolver {
        public Report Resolve(string report) {
            var type = Type.GetType(report);
            return type != null && typeof(Report).IsAssignableFrom(type) ? (Report)Activator.CreateInstance(type) : null;
        }
    }

    public static class CacheFactory {
        public static ICache CreateFileCache() {
            return new FileCache(Path.Combine(Path.GetTempPath(), "TelerikReportingCache"));
        }
    }

    internal class FileCache : ICache {
        private readonly string folder;

        public FileCache(string folder) {
            this.folder = Directory.CreateDirectory(folder).FullName;
        }

        public void SetValue(string key, byte[] value) {
            File.WriteAllBytes(Path.Combine(folder, key), value);
        }

        public byte[] GetValue(string key) {
            var path = Path.Combine(folder, key);
            return File.Exists(path) ? File.ReadAllBytes(path) : null;
        }
    }
}

namespace Telerik.Reporting.Services.WebApi {
    public abstract class ReportsControllerBase : ApiController {
        protected abstract IReportResolver CreateReportResolver();

        protected abstract ICache CreateCache();

        // POST api/reports/documents?report=NAME: renders the report and answers the id of the document kept
        [HttpPost]
        public HttpResponseMessage CreateDocument(string report) {
            var resolved = CreateReportResolver().Resolve(report);
            if (resolved == null)
                return Answer(HttpStatusCode.NotFound, "Report not found: " + report);
            var documentId = Guid.NewGuid().ToString("N");
            CreateCache().SetValue(documentId, Encoding.UTF8.GetBytes(Render(resolved)));
            return Answer(HttpStatusCode.Created, documentId);
        }

        // GET api/reports/documents/{documentId}
        [HttpGet]
        public HttpResponseMessage GetDocument(string documentId) {
            var document = CreateCache().GetValue(documentId);
            if (document == null)
                return Answer(HttpStatusCode.NotFound, "Document not found: " + documentId);
            return new HttpResponseMessage { Content = new StringContent(Encoding.UTF8.GetString(document), Encoding.UTF8, "text/csv") };
        }

        private static HttpResponseMessage Answer(HttpStatusCode status, string text) {
            return new HttpResponseMessage(status) { Content = new StringContent(text) };
        }

        // a header of the item type's public property names, then a line per item
        private static string Render(Report report) {
            var list = report.DataSource.GetType().GetProperty(report.DataMember);
            var columns = list.PropertyType.GetGenericArguments()[0].GetProperties();
            var csv = new StringBuilder(string.Join(",", columns.Select(c => c.Name)) + "\n");
            foreach (var item in (IEnumerable)list.GetValue(report.DataSource, null))
                csv.Append(string.Join(",", columns.Select(c => Convert.ToString(c.GetValue(item, null), CultureInfo.InvariantCulture))) + "\n");
            return csv.ToString();
        }
    }

    public static class ReportsControllerConfiguration {
        public static void RegisterRoutes(HttpConfiguration config) {
            config.Routes.MapHttpRoute("TelerikReportingDocuments", "api/reports/documents/{documentId}",
                new { controller = "Reports", documentId = RouteParameter.Optional });
        }
    }
}
