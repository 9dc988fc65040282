#pragma warning disable 1591

namespace AlroVik
{
    partial class CalleLioActivateForSuulgats
    {
        private DevExpress.XtraEditors.SimpleButton btnParam;
        private DevExpress.XtraEditors.SimpleButton btnSave;
        private DevExpress.XtraEditors.LookUpEdit lukBranchCode;
        private DevExpress.XtraEditors.LookUpEdit lukWarehouseName;
        private DevExpress.XtraEditors.LookUpEdit lukUsers;
        private DevExpress.XtraEditors.TextEdit txtPINCode;
        private DevExpress.XtraEditors.LookUpEdit lukWarehouses;
        private System.Data.DataSet dsParam = new System.Data.DataSet();
        private string strWarehousesOF = TextCatalog.Get(975674120);
        private string strWarehouse = TextCatalog.Get(975674149);
        private DevExpress.XtraEditors.TextEdit txtAddress;
    }
}
