/*
 * Startup registers the reporting service routes on the Web API configuration, then the MVC areas,
 * the global error filter and the MVC routes, in that order.
 */
using System.Web;
using System.Web.Http;
using System.Web.Mvc;
using System.Web.Routing;
using Telerik.Reporting.Cache;
using Telerik.Reporting.Services.WebApi;

namespace ReportingDataAccessPackages {
    public class MvcApplication : System.Web.HttpApplication
    {
        protected void Application_Start() {
            ReportsControllerConfiguration.RegisterRoutes(GlobalConfiguration.Configuration);

            AreaRegistration.RegisterAllAreas();

            FilterConfig.RegisterGlobalFilters(GlobalFilters.Filters);
            
            RouteConfig.RegisterRoutes(RouteTable.Routes);

        }
    }
}
