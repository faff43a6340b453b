/*
 * Windows Forms tree node that stores an integer identifier set at construction alongside its
 * displayed text.
 */
namespace Puerta
{
    public class Nodo : System.Windows.Forms.TreeNode {
      private int id;
      public int ided {
        get { return id; }
        set { id = value; }
      }



      public Nodo (int nId, string tex) {
        ided =nId;
        Text = tex;
      }
   }
}
