/*
 * Wraps the WinForms and WPF message boxes so that each box is shown over a newly created topmost
 * form or window, with shortcuts for the error and warning styles. The WinForms overloads without
 * an owner pass null to the overload that takes an owner, where every WinForms box ends up.
 * ShowErrorMessageAsync shows the ownerless error box from a new thread, so the caller does not
 * wait for it to close.
 */
using System.Threading;
using WinForms = System.Windows.Forms;
using WinWpf = System.Windows;

namespace Lorvovia.Utilities
{
  public static class MessageBox
  {
    public static class Forms
    {
      /// <summary>
      /// The ownerless error box uses the Exclamation icon, while the overload that takes an owner
      /// uses Error.
      /// </summary>
      public static WinForms.DialogResult ShowErrorMessage(string msg, string caption)
      {
        return ShowMessage(msg, caption, WinForms.MessageBoxButtons.OK, WinForms.MessageBoxIcon.Exclamation, WinForms.MessageBoxDefaultButton.Button1);
      }

      public static WinForms.DialogResult ShowMessage(string msg, string caption, WinForms.MessageBoxButtons btnOption = WinForms.MessageBoxButtons.OK,
                                                                            WinForms.MessageBoxIcon iconOption = WinForms.MessageBoxIcon.Asterisk,
                                                                            WinForms.MessageBoxDefaultButton defaultBtn = WinForms.MessageBoxDefaultButton.Button1)
      {
        return ShowMessage(null, msg, caption, btnOption, iconOption, defaultBtn);
      }

      public static WinForms.DialogResult ShowErrorMessage(WinForms.IWin32Window owner, string msg, string caption)
      {
        return ShowMessage(owner, msg, caption, WinForms.MessageBoxButtons.OK, WinForms.MessageBoxIcon.Error, WinForms.MessageBoxDefaultButton.Button1);
      }

      public static WinForms.DialogResult ShowWarningMessage(WinForms.IWin32Window owner, string msg, string caption)
      {
        return ShowMessage(owner, msg, caption, WinForms.MessageBoxButtons.OK, WinForms.MessageBoxIcon.Warning, WinForms.MessageBoxDefaultButton.Button1);
      }

      public static WinForms.DialogResult ShowMessage(WinForms.IWin32Window owner, string msg, string caption, WinForms.MessageBoxButtons btnOption = WinForms.MessageBoxButtons.OK,
                                                                                              WinForms.MessageBoxIcon iconOption = WinForms.MessageBoxIcon.Asterisk,
                                                                                              WinForms.MessageBoxDefaultButton defaultBtn = WinForms.MessageBoxDefaultButton.Button1)
      {
        // Mono: a box shown on a worker thread pumps X events beside the UI thread, which can then wait for good in the X11
        // driver (XIfEvent); a box that asks nothing is shown on the UI thread instead
        WinForms.Form ui = WinForms.Application.OpenForms.Count > 0 && System.Type.GetType("Mono.Runtime") != null ? WinForms.Application.OpenForms[0] : null;
        // Only an OK-only box is posted, because the caller needs no answer from it; the method
        // then returns OK at once, before the box has been closed. Posting also needs the form's
        // handle to exist and a call from a thread other than that form's.
        if (btnOption == WinForms.MessageBoxButtons.OK && ui != null && ui.IsHandleCreated && ui.InvokeRequired)
        {
          // The posted call runs this same method on the UI thread, where InvokeRequired is false,
          // so it falls through to the direct Show.
          ui.BeginInvoke((System.Action)(() => ShowMessage(owner, msg, caption, btnOption, iconOption, defaultBtn)));
          return WinForms.DialogResult.OK;
        }
        // 0x40000 is the Win32 MB_TOPMOST flag
        return WinForms.MessageBox.Show(new WinForms.Form() { TopMost = true }, msg, caption, btnOption, iconOption, defaultBtn, (WinForms.MessageBoxOptions)0x40000);
      }

      public static void ShowErrorMessageAsync(string msg, string caption)
      {
        // Returns at once. The new thread is a foreground thread, and on Mono with an open form
        // its box is handed to the UI thread as above.
        new Thread(() => ShowErrorMessage(msg, caption)).Start();
      }
    }

    public static class WPF
    {
      public static WinWpf.MessageBoxResult ShowMessage(WinWpf.Window owner, string msg, string caption, WinWpf.MessageBoxButton btnOption = WinWpf.MessageBoxButton.OK, 
                                                                                     WinWpf.MessageBoxImage imgOption = WinWpf.MessageBoxImage.Exclamation,
                                                                                     WinWpf.MessageBoxResult defaultResult = WinWpf.MessageBoxResult.None)
      {
        // The box is owned by a new Topmost window so it stays above other windows.
        return System.Windows.MessageBox.Show(new WinWpf.Window() {Topmost = true }, msg, caption, btnOption, imgOption, defaultResult);
      }
    }
  }
}
