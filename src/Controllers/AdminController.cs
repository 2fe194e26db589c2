/*
 * Runs the admin side of the shop: a login that records the admin's email in the session, item
 * add, update and delete backed by one Entity Framework context, and pages that list items and
 * admins. The add, update, delete and profile actions all require Session["Admin"], which only
 * Login sets; without it they redirect to Index. Uploaded pictures are written under
 * ~/Content/pics and only their file name is stored on the item.
 */
using OSP.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace OSP.Controllers
{
    public class AdminController : Controller
    {
        // GET: Admin
        Database1Entities ed = new Database1Entities();     //loading an entity model from db
        public ActionResult Index()
        {

            return View();
        }
        /// <summary>
        /// Compares the posted password against each admin row with the same email.
        /// </summary>
        public ActionResult Login(Admin ad)
        {
            int count = 0;
            IQueryable<Admin> list = ed.Admins.Where(x => x.Email.Equals(ad.Email));
            // Each matching password adds one and each mismatch resets to zero, so the last row
            // decides. For rows [match, mismatch] count ends at 0 and the login fails; for
            // [mismatch, match] it ends at 1.
            foreach (var item in list)
            {
                if (item.Password == ad.Password)
                {
                    count++;
                }
                else
                {
                    count = 0;
                }
            }
            if (count > 0)
            {
                // Stores the posted email, which the guarded actions test for null.
                Session["Admin"] = ad.Email;
                return RedirectToAction("Pannel");
            }
            else
            {
                return RedirectToAction("Index");
            }
        }
        public ActionResult Pannel()
        {
            return View();
        }
        public ActionResult Delete()             //showing delete page
        {
            return View();
        }
        public ActionResult Update()             //showing update page
        {
            return View();
        }
        public ActionResult UpdItem(Item it)              //new updated file by admin
        {
            if (Session["Admin"] == null) return RedirectToAction("Index");
            try
            {
                // With several files each is saved, but Pic keeps only the last name; with none,
                // Pic keeps whatever value was bound from the form.
                for (int i = 0; i < Request.Files.Count; i++)
                {
                    HttpPostedFileBase picupd = Request.Files[i];       //to save new file
                    picupd.SaveAs(Server.MapPath("~/Content/pics/" + picupd.FileName));
                    it.Pic = picupd.FileName;
                }
                // Marking the bound item Modified makes SaveChanges write all of its columns for
                // the row with its key, without loading that row first.
                ed.Entry(it).State = Microsoft.EntityFrameworkCore.EntityState.Modified;
                ed.SaveChanges();
                return RedirectToAction("Pannel");
            }
            catch (Exception)
            {
                return RedirectToAction("Index");
            }
        }

        public ActionResult ViewDetails()
        {

            return View();
        }
        public ActionResult AddItem()              //to show addItem page
        {
            return View();
        }
        public ActionResult AdItem(Item it)              //to save added item
        {
            if (Session["Admin"] == null) return RedirectToAction("Index");
            try
            {
                // Same upload handling as UpdItem, but the item is inserted as a new row.
                for (int i = 0; i < Request.Files.Count; i++)
                {
                    HttpPostedFileBase picupd = Request.Files[i];      //to save new file
                    picupd.SaveAs(Server.MapPath("~/Content/pics/" + picupd.FileName));
                    it.Pic = picupd.FileName;
                }
                ed.Items.Add(it);
                ed.SaveChanges();
                return RedirectToAction("Pannel");
            }
            catch (Exception)
            {
                return RedirectToAction("Index");
            }
        }
        public ActionResult DelItem()              //to delete a specific item only
        {
            if (Session["Admin"] == null) return RedirectToAction("Index");
            try
            {
                // int.Parse throws when Code is missing or not numeric, and First throws when no
                // item has that code; the catch turns both into a redirect to Index.
                int code = int.Parse(Request["Code"]);   //took input that what item admin want to delete by its code

                Item it = ed.Items.First(x => x.ItemCode == code);  //retrieve specific from db
                ed.Items.Remove(it);             //to remove
                ed.SaveChanges();                //to save
                return RedirectToAction("Pannel");
            }
            catch (Exception)
            {
                return RedirectToAction("Index");
            }
        }
        public ActionResult DeleteItem()  //to show delete item page
        {
            return View();
        }
        public ActionResult UpdateItem()  //to show update item page
        {
            return View();
        }
        public ActionResult ViewItems()  //to show items page
        {
            return View();
        }
        public ActionResult ViewAll()       //to view all item only not employees
        {
            // The query is handed to the view unexecuted and runs when the view enumerates it.
            var listItems = from x in ed.Items
                            select x;
            return View(listItems);
        }
        /// <summary>
        /// Unlike the admin actions, this has no session check, and a bad or unknown Code returns
        /// to Pannel.
        /// </summary>
        public ActionResult ViewSingleItem()     //to view only single item
        {
            try
            {
                int code = int.Parse(Request["Code"]);
                Item itm = ed.Items.First(x => x.ItemCode == code);
                return View(itm);
            }

            catch (Exception)
            {
                return RedirectToAction("Pannel");
            }
        }
        public ActionResult Search()     //to Search an item
        {
            return View();
        }
        public ActionResult Profile()        //to show profile of admin
        {
            if (Session["Admin"] == null) return RedirectToAction("Index");
            // Passes every admin row, not only the logged-in one.
            var listAdmins = from x in ed.Admins
                             select x;

            return View(listAdmins);
        }
        /// <summary>
        /// Releases the shared context along with the controller.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            ed.Dispose();
            base.Dispose(disposing);
        }

    }

}
