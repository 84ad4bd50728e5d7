using System.Web.Mvc;
using System.Web.Routing;

namespace ReportingDataAccessPackages {
    public class RouteConfig {
        public static void RegisterRoutes(RouteCollection routes) {
            // Requests for .axd handlers bypass routing.
            routes.IgnoreRoute("{resource}.axd/{*pathInfo}");
        }
    }
}
