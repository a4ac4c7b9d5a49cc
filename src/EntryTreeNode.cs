using System.Windows.Forms;

namespace TalvoVik
{
    /// <summary>
    /// A tree view node that carries the id of the Entry it shows.
    /// </summary>
    public class EntryTreeNode : TreeNode
    {
        public int Id { get; set; }

        public EntryTreeNode(int id)
        {
            Id = id;
        }
    }
}
