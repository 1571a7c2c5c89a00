// TEMPORARY build scaffold, not part of the program: empty placeholders for the forms that are still being
// written, so that the rest of src/ compiles meanwhile. Whoever writes a form deletes its placeholder here;
// the file is deleted when the last one is gone.
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;

namespace Avatar
{
    public class FrmList : Form { public static FrmList Instance; public GridView gvList; public void BindReceiptMain() { } public DevExpress.XtraEditors.ComboBoxEdit cbbQuickStatus; public DevExpress.XtraBars.PopupMenu pmList; }

    public class FrmDeleted : Form { }

    public class FrmStat : Form { }
}
