/*
 * Runs the customer side of the shop: login, sign-up, category listing and a cart page, all
 * through one Entity Framework context. Passwords are stored through PasswordHash.Hash and checked
 * with PasswordHash.Verify. A successful login puts the customer's email and stored password hash
 * in the session, and Cart needs that email to be set.
 */
using OSP.Models;
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace OSP.Controllers
{
    public class CustomerController : Controller
    {
        // GET: Customer
        Database1Entities ed = new Database1Entities();     //loading an entity model from db
        /// <summary>
        /// Visiting Index clears both session keys, which logs the customer out.
        /// </summary>
        public ActionResult Index()
        {
            Session["Email"] = null;
            Session["Password"] = null;
            return View();
        }
        public ActionResult Login()
        {
            return View();
        }
        public ActionResult Log(Customer c)
        {
            int count = 0;
            IQueryable<Customer> list = ed.Customers.Where(x => x.Email.Equals(c.Email));
            // Each row with the posted email is verified against its stored hash. Mismatches reset
            // count, so only a match on the last row leaves count above zero.
            foreach (var item in list)
            {
                if (PasswordHash.Verify(c.Password, item.Password))
                {
                    count++;
                    Session["Email"] = item.Email;
                    // This holds the stored hash, not the typed password.
                    Session["Password"] = item.Password;
                }
                else
                {
                    count = 0;
                }
            }
            if (count > 0)
            {
                return View();
            }
            else
            {
                return RedirectToAction("Login");
            }
        }
        public ActionResult Signup()
        {
            return View();
        }
        public ActionResult Sign(Customer c)
        {
            // Uniqueness is checked by Name, so a new customer may reuse an email that already
            // exists.
            Customer cs = ed.Customers.FirstOrDefault(x => x.Name.Equals(c.Name));  //search specific by its name
            try {
                if (cs == null)
                {
                    // The plain password is replaced by its hash before the row is saved.
                    c.Password = PasswordHash.Hash(c.Password);
                    ed.Customers.Add(c);         //it will only added if it is not in db 
                    ed.SaveChanges();
                    return View();
                }
                else
                {
                    return View("Signup");
                }
                    }
            catch (Exception)
            {
                return RedirectToAction("Index");
            }
        }
        public ActionResult Category(string CategoryName)
        {
            try
            {
                //This will not include the data that is not in the category

                var list = ed.Items.Where(x => x.Category.Equals(CategoryName));
                return View(list);

            }
            catch
            {
                // Redirects to an action named Empty.
                return RedirectToAction("Empty");
            }
        }
        public ActionResult Cart(Order a)
        {
            // Only customers whose email is in the session can reach the cart.
            if (Session["Email"] == null) return RedirectToAction("Login");
            Item it = ed.Items.First(x => x.ItemCode == a.ItemId);
            ViewBag.Item = it;
            // The customer must match both the posted id and the session email. First throws when
            // the item or customer is not found, and there is no catch here.
            Customer c = ed.Customers.First(x => x.CustId == a.CustomerId && x.Email == (string)Session["Email"]);
            ViewBag.Customer = c;
            // Price is stored as text and parsed before multiplying; for example "250" with
            // quantity 3 gives 750.
            ViewBag.Price = int.Parse(it.Price) * a.Quantity;
            return View(a);
        }

        public ActionResult Hijab()
        {
            return View();
        }
        public ActionResult Underscarves()
        {
            return View();
        }
        public ActionResult Accessories()
        {
            return View();
        }
        public ActionResult ContactUs()
        {
            return View();
        }
        public ActionResult AboutUs()
        {
            return View();
        }
        protected override void Dispose(bool disposing)
        {
            ed.Dispose();
            base.Dispose(disposing);
        }
    }
}
