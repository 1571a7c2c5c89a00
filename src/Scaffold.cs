// TEMPORARY build scaffold, not part of the program: empty placeholders for the forms that are still being
// written, so that the rest of src/ compiles meanwhile. Whoever writes a form deletes its placeholder here;
// the file is deleted when the last one is gone.
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;

namespace Avatar
{
    public class FrmList : Form { public static FrmList Instance; public GridView gvList; public void BindReceiptMain() { } }

    public class FrmDeleted : Form { }

    public class FrmStat : Form { }

    public class FrmCustomer : Form { }

    public class FrmGoods : Form { }

    public class FrmPaytype : Form { }

    public class FrmRemark : Form { }

    public class FrmStatus : Form { }

    public class FrmCustomerImport : Form { }

    public class FrmGoodsImport : Form { }
}
