/*
 * Sets up the application once at startup by registering Web API routes, global MVC filters and
 * MVC routes, in that order, from Application_Start.
 */
using System.Web.Http;
using System.Web.Mvc;
using System.Web.Routing;

namespace RESTWebAPI
{
    public class WebApiApplication : System.Web.HttpApplication
    {
        public static void RegisterGlobalFilters(GlobalFilterCollection filters)
        {
            filters.Add(new HandleErrorAttribute());
        }

        public static void RegisterRoutes(RouteCollection routes)
        {
            // Keeps requests for .axd handler resources out of MVC routing.
            routes.IgnoreRoute("{resource}.axd/{*pathInfo}");

            // A bare root URL falls back to HomeController.Index, and /mvc resolves to
            // mvcController.Index.
            routes.MapRoute(
                "Default",                                              // Route name
                "{controller}/{action}/{id}",                           // URL with parameters
                new { controller = "Home", action = "Index", id = UrlParameter.Optional }  // Parameter defaults
            );

        }

        public static void RegisterWebApi(HttpConfiguration config)
        {
            // /api/products reaches ProductsController.Get() and /api/products/5 reaches Get(5);
            // the id is optional, so one route serves both.
            config.Routes.MapHttpRoute("DefaultApi", "api/{controller}/{id}", new { id = RouteParameter.Optional });
            config.Routes.MapHttpRoute("ChildApi", "api/{parentcontroller}/{parentid}/{controller}/{id}", new { controller = "Employees", id = RouteParameter.Optional });
        }

        protected void Application_Start()
        {
            AreaRegistration.RegisterAllAreas();
            
            // Web API routes go in first, so URLs beginning with api/ match DefaultApi before the
            // generic MVC pattern can claim them.
            RegisterWebApi(GlobalConfiguration.Configuration);
            RegisterGlobalFilters(GlobalFilters.Filters);
            RegisterRoutes(RouteTable.Routes);
        }
    }
}
