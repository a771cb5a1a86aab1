/*
 * Pairs an integer identifier with a name, both replaceable after construction through read-write
 * properties.
 */
namespace IDevConfig
{
    public class AsioItem
    {
        private int id;
        private string name;

        /// <summary>
        /// Stores both arguments unchecked, so a null name or any id is kept.
        /// </summary>
        public AsioItem(int itemId, string itemName)
        {
            id = itemId;
            name = itemName;
        }

        public int Id
        {
            set { id = value; }
            get { return id; }
        }

        public string Name
        {
            set { name = value; }
            get { return name; }
        }
    }
}
