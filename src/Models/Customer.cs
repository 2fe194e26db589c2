/*
 * Customer account entity with an integer primary key, plus name, email and password strings.
 */
using System.ComponentModel.DataAnnotations;

namespace OSP.Models
{
    public class Customer
    {
        [Key]
        public int CustId { get; set; }
        public string Name { get; set; }
        public string Email { get; set; }
        public string Password { get; set; }
    }
}
