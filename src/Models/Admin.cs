/*
 * Admin account entity whose primary key is its email string, plus a password.
 */
using System.ComponentModel.DataAnnotations;

namespace OSP.Models
{
    public class Admin
    {
        [Key]
        public string Email { get; set; }
        public string Password { get; set; }
    }
}
