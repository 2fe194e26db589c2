/*
 * Item entity keyed by an integer ItemCode; Category, Price and Pic are all plain strings.
 */
using System.ComponentModel.DataAnnotations;

namespace OSP.Models
{
    public class Item
    {
        [Key]
        public int ItemCode { get; set; }
        public string Category { get; set; }
        public string Price { get; set; }
        public string Pic { get; set; }
    }
}
