/*
 * MVC controller whose only action, Index, returns its default view.
 */
using System.Web.Mvc;

namespace RESTWebAPI.Controllers
{
    public class mvcController : Controller
    {
        public ActionResult Index()
        {
            return View();
        }

    }
}
