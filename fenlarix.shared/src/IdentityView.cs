/*
 * Holds a stored identity with a first name, keyed in SQLite by its string ID.
 */
namespace fenlarix.shared
{
    public class IdentityView
    {
        public IdentityView ()
        {
        }

        [SQLite.Net.Attributes.PrimaryKey]
        public string ID { get; set; }

        public string FirstName { get; set; }
    }
}
