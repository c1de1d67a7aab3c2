/*
 * Extension methods that set Enabled recursively on a WinForms control and its Controls children,
 * or on a control and every ancestor through Parent.
 */
using System.Windows.Forms;

namespace Lorvovia.Utilities
{
  public static class Winforms
  {
    public static void DisableWithChildren(this Control ctrl)
    {
      // Children are disabled before the control itself. ctrl must not be null here, unlike
      // EnableWithParents, which stops at null.
      foreach (Control subControl in ctrl.Controls)
        DisableWithChildren(subControl);

      ctrl.Enabled = false;
    }

    public static void EnableWithParents(this Control ctrl)
    {
      if (ctrl != null)
      {
        ctrl.Enabled = true;
        EnableWithParents(ctrl.Parent);
      }
    }

    public static void EnableWithChildren(this Control ctrl)
    {
      ctrl.Enabled = true;

      foreach (Control subControl in ctrl.Controls)
        EnableWithChildren(subControl);
    }
  }
}
