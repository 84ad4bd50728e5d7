/*
 * Web API reporting service that finds reports first as files under the site's Reports folder,
 * then falls back to resolving them as types, and uses a file cache.
 */
using System.Web;
using Telerik.Reporting.Services.Engine;
using Telerik.Reporting.Services.WebApi;

public class ReportsController : ReportsControllerBase {
    protected override IReportResolver CreateReportResolver() {
        // HttpContext.Current must be set when this runs, because the virtual path is mapped
        // through the current request.
        var reportsPath = HttpContext.Current.Server.MapPath("~/Reports");

        return new ReportFileResolver(reportsPath)
           .AddFallbackResolver(new ReportTypeResolver());
    }

    protected override Telerik.Reporting.Cache.Interfaces.ICache CreateCache() {
        // Obtain an instance of a file cache
        return CacheFactory.CreateFileCache();
    }
}
