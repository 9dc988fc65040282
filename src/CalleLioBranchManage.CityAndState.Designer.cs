namespace AlroVik
{
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Grid;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class CalleLioBranchManage : PluginInterface.FormPlugin
    {
        private Panel panel1;
        private SimpleButton bCancel;
        private SimpleButton bOK;
        private TextEdit tbBranchCode;
        private LookUpEdit luCity;
        private LabelControl labelControl3;
        private TextEdit tbAddress;
        private GridControl gcAcc;
        private GridView gvAcc;
        private GridColumn gridColumn2;
        private GridColumn gridColumn3;
        private GridColumn gridColumn4;
        private SimpleButton btRemoveAcc;
        private SimpleButton btAddAccount;
        private GridColumn gridColumn1;
        private RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private SimpleButton btEditAcc;
        private LabelControl labelControl5;
        private LookUpEdit luState;
        private SimpleButton btAddCity;
        private SimpleButton btEditCity;
        private LookUpEdit luActive;
        private LookUpEdit luPrintScheme;
        private TextEdit tbOrderPoint;
        private SimpleButton btActiveSwitch;
    }
}
