// Stand-in for the DevExpress controls (not served here): WinForms controls under DevExpress's names,
// with only the members that the plug-in's files use.
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class LabelControl : Label { }
}
