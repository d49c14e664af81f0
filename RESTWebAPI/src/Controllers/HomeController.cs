/*
 * MVC controller whose only action, Index, renders its default view.
 */
using System.Web.Mvc;

namespace RESTWebAPI.Controllers
{
    public class HomeController : Controller
    {
        public ActionResult Index()
        {
            return View();
        }

    }
}
