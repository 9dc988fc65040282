/*
 * Shows the rows of one database table in a read-only grid and lets the user add, edit, delete or
 * pick a row. When the form is shown, loadData fills the shared dataSet and binds the grid. Add
 * and edit open a CalleLioAccountManage dialog and reload on OK. Delete runs a command built from
 * the focused row's id and then reloads. Choosing stores the focused id in choosed_id and closes
 * the form with OK; Escape closes it with Cancel.
 */
namespace AlroVik
{
    using DevExpress.Data;

    using DevExpress.Utils;

    using DevExpress.XtraEditors;

    using DevExpress.XtraEditors.Controls;

    using DevExpress.XtraEditors.Repository;

    using DevExpress.XtraGrid;

    using DevExpress.XtraGrid.Columns;

    using DevExpress.XtraGrid.Views.Base;

    using DevExpress.XtraGrid.Views.Grid;

    using PluginInterface;

    using System;

    using System.Collections.Generic;

    using System.ComponentModel;

    using System.Data;

    using System.Data.SqlClient;

    using System.Drawing;


    using System.Resources;

    using System.Windows.Forms;

    public class CalleLioAccounts : FormPlugin
    {
        private GridControl gridControl1;

        private GridView gridView1;

        private GridColumn gridColumn1;

        private GridColumn gridColumn2;

        private GridColumn gridColumn4;

        private GridColumn gridColumn5;

        private Panel panel1;

        private SimpleButton sb_del;

        private SimpleButton sb_upd;

        private SimpleButton sb_ins;

        private ContextMenuStrip contextMenuStrip1;

        private ToolStripMenuItem tsmi_upd;

        private ToolStripMenuItem tsmi_del;

        private GridColumn gridColumn3;

        private SimpleButton sb_choose;

        private GridColumn gridColumn7;

        private RepositoryItemCheckEdit repositoryItemCheckEdit1;

        private GridColumn gridColumn6;

        /// <summary>
        /// Kept for the form's lifetime; each loadData fills the same table in it again.
        /// </summary>
        private DataSet dataSet = new DataSet();

        private string tableName = TextCatalog.ca(975674995);

        /// <summary>
        /// Stays -1 until choose reads a valid id, so a caller should read it only after an OK
        /// result.
        /// </summary>
        public int choosed_id = -1;

        private IContainer components = null;

        /// <summary>
        /// The handlers for cell style and key presses are attached here, after InitializeComponent
        /// has created gridView1.
        /// </summary>
        public CalleLioAccounts()
        {
            InitializeComponent();
            this.sb_ins.Image = (Image)_static.rm.GetObject(TextCatalog.ca(975674980));
            this.sb_upd.Image = (Image)_static.rm.GetObject(TextCatalog.ca(975674986));
            this.sb_del.Image = (Image)_static.rm.GetObject(TextCatalog.ca(975675295));
            this.tsmi_upd.Image = (Image)_static.rm.GetObject(TextCatalog.ca(975674986));
            this.tsmi_del.Image = (Image)_static.rm.GetObject(TextCatalog.ca(975675295));
            this.gridView1.RowCellStyle += new RowCellStyleEventHandler(gridView1_RowCellStyle);
            this.gridView1.KeyDown += new KeyEventHandler(gridView1_KeyDown);
        }

        /// <summary>
        /// A selected cell is drawn white on blue, and that overrides the green highlight.
        /// Otherwise one column turns light green when the row's flag value is not in NULL and
        /// converts to true.
        /// </summary>
        private void gridView1_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            GridView gridView = sender as GridView;
            bool isSelected = gridView.IsCellSelected(e.RowHandle, e.Column);
            if (isSelected)
            {
                e.Appearance.BackColor = System.Drawing.Color.Blue;
                e.Appearance.ForeColor = System.Drawing.Color.White;
            }
            else
            {
                bool isDefault = !NULL.Contains(gridView.GetRowCellValue(e.RowHandle, TextCatalog.ca(975675266))) && Convert.ToBoolean(gridView.GetRowCellValue(e.RowHandle, TextCatalog.ca(975675266))) && e.Column.FieldName == TextCatalog.ca(975675316);
                if (isDefault)
                {
                    e.Appearance.BackColor = System.Drawing.Color.LightGreen;
                }
            }


        }

        /// <summary>
        /// Joins the display text of the selected cells, with separators only between items. For
        /// example, row 1 with cells A and B and row 2 with cell C gives "A", cell separator, "B",
        /// row separator, "C". This depends on cell multi-select mode, set in InitializeComponent.
        /// </summary>
        private string getClipboardTextOnRows(GridView view)
        {
            string cellSeparator = TextCatalog.ca(975675298);
            string rowSeparator = TextCatalog.ca(975675306);
            string result = string.Empty;
            for (int i = 0; i < view.SelectedRowsCount; i++)
            {
                int rowHandle = view.GetSelectedRows()[i];
                string text = string.Empty;
                foreach (GridColumn current in view.GetSelectedCells(rowHandle))
                {
                    text = string.Concat(new string[]
					{
						text, 
						(text != string.Empty) ? cellSeparator : string.Empty, 
						view.GetRowCellDisplayText(rowHandle, current)
					});
                }
                result = result + ((result != string.Empty) ? rowSeparator : string.Empty) + text;
            }
            return result;
        }

        /// <summary>
        /// Escape sets DialogResult, which closes a form opened with ShowDialog. Ctrl+C or
        /// Ctrl+Insert outside editing copies the selected cells, and Handled stops the grid's own
        /// copy from running.
        /// </summary>
        private void gridView1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                base.DialogResult = DialogResult.Cancel;
            }
            else
            {
                GridView gridView = sender as GridView;
                if (e.Control && (e.KeyCode == Keys.C || e.KeyCode == Keys.Insert) && !gridView.IsEditing)
                {
                    string clipboardTextOnRows = this.getClipboardTextOnRows(gridView);
                    Clipboard.SetDataObject(clipboardTextOnRows);
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// When the form is not editable, add and delete are turned off. Edit stays on because the
        /// manage dialog is given isEditable and enforces it there.
        /// </summary>
        private void CalleLioAccounts_Load(object sender, EventArgs e)
        {
            if (!base.isEditable)
            {
                this.sb_ins.Enabled = false;
                this.sb_del.Enabled = false;
                this.tsmi_del.Enabled = false;
            }
        }

        /// <summary>
        /// isLoading is cleared only after the first load has finished.
        /// </summary>
        private void CalleLioAccounts_Shown(object sender, EventArgs e)
        {
            this.loadData();
            this.isLoading = false;
        }

        /// <summary>
        /// Keeps the focused row position across a reload and clamps it to the new row count. For
        /// example, focus on handle 5 with 5 rows left after a reload moves focus to handle 4. A
        /// negative handle means nothing was focused, so focus is left alone.
        /// </summary>
        private void loadData()
        {
            int focusedRowHandle = this.gridView1.FocusedRowHandle;
            FormPlugin.DBRes.Fill(this.dataSet, TextCatalog.ca(975675345), this.tableName);
            this.gridControl1.DataSource = this.dataSet.Tables[this.tableName];
            if (focusedRowHandle >= 0)
            {
                if (this.gridView1.RowCount > focusedRowHandle)
                {
                    this.gridView1.FocusedRowHandle = focusedRowHandle;
                }
                else
                {
                    this.gridView1.FocusedRowHandle = this.gridView1.RowCount - 1;
                }
            }
        }

        /// <summary>
        /// Acts as the choose button, but only when _static._MouseCheck accepts the event for
        /// gridView1.
        /// </summary>
        private void gridControl1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (_static._MouseCheck(e, this.gridView1))
            {
                this.choose(null, null);
            }
        }

        /// <summary>
        /// On OK the table is reloaded and focus moves to the new row by the dialog's i_ID. The
        /// dialog is disposed whatever the result.
        /// </summary>
        private void sb_ins_Click(object sender, EventArgs e)
        {
            CalleLioAccountManage accountManage = new CalleLioAccountManage();
            accountManage.Conn = base.Conn;
            accountManage.isEditable = base.isEditable;
            if (accountManage.ShowDialog() == DialogResult.OK)
            {
                base.IsDBChanged = true;
                this.loadData();
                base.SetFocusNewRow_OnGrid(this.gridView1, this.dataSet.Tables[this.tableName], accountManage.i_ID, TextCatalog.ca(975673480));
            }
            accountManage.Dispose();
        }

        /// <summary>
        /// If no row is focused, or its id is DBNull, the lookup throws and the method returns
        /// quietly.
        /// </summary>
        private void sb_upd_Click(object sender, EventArgs e)
        {
            int id = -1;
            try
            {
                id = Convert.ToInt32(this.gridView1.GetFocusedDataRow()[TextCatalog.ca(975673480)]);
            }
            catch
            {
                return;
            }
            CalleLioAccountManage accountManage = new CalleLioAccountManage();
            accountManage.Conn = base.Conn;
            accountManage.i_ID = id;
            accountManage.isEditable = base.isEditable;
            if (accountManage.ShowDialog() == DialogResult.OK)
            {
                base.IsDBChanged = true;
                this.loadData();
            }
            accountManage.Dispose();
        }

        /// <summary>
        /// Asks for confirmation, then runs a command made from a catalog string with the id
        /// appended. If an SqlException occurs, the message is shown and the method returns without
        /// reloading; the command is disposed on both paths.
        /// </summary>
        private void sb_del_Click(object sender, EventArgs e)
        {
            int id = -1;
            try
            {
                id = Convert.ToInt32(this.gridView1.GetFocusedDataRow()[TextCatalog.ca(975673480)]);
            }
            catch
            {
                return;
            }
            if (MessageBox.Show(TextCatalog.ca(975673535), TextCatalog.ca(975673594), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                SqlCommand sqlCommand = new SqlCommand(TextCatalog.ca(975673363) + id.ToString(), base.Conn);
                try
                {
                    sqlCommand.ExecuteNonQuery();
                }
                catch (SqlException ex)
                {
                    FormPlugin.SetOrShowErrMsg(TextCatalog.ca(975673383) + ex.Message);
                    sqlCommand.Dispose();
                    return;
                }
                sqlCommand.Dispose();
                base.IsDBChanged = true;
                this.loadData();
            }
        }

        /// <summary>
        /// Menu items reuse the button handlers, so they follow the same checks.
        /// </summary>
        private void tsmi_upd_Click(object sender, EventArgs e)
        {
            this.sb_upd_Click(null, null);
        }

        private void tsmi_del_Click(object sender, EventArgs e)
        {
            this.sb_del_Click(null, null);
        }

        /// <summary>
        /// If reading the id fails, choosed_id keeps its old value and the form stays open.
        /// </summary>
        private void choose(object sender, EventArgs e)
        {
            try
            {
                this.choosed_id = Convert.ToInt32(this.gridView1.GetFocusedDataRow()[TextCatalog.ca(975673480)]);
            }
            catch
            {
                return;
            }
            base.DialogResult = DialogResult.OK;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the form. The grid is read-only with cell multi-select, which the copy and
        /// highlight code depend on. A footer shows a count summary under the first column, and a
        /// check editor displays the last visible column. Load and Shown are wired here, and they
        /// set the editable state and then load the data, in that order.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.gridControl1 = new GridControl();
            this.contextMenuStrip1 = new ContextMenuStrip(this.components);
            this.tsmi_upd = new ToolStripMenuItem();
            this.tsmi_del = new ToolStripMenuItem();
            this.gridView1 = new GridView();
            this.gridColumn1 = new GridColumn();
            this.gridColumn2 = new GridColumn();
            this.gridColumn3 = new GridColumn();
            this.gridColumn4 = new GridColumn();
            this.gridColumn5 = new GridColumn();
            this.gridColumn7 = new GridColumn();
            this.repositoryItemCheckEdit1 = new RepositoryItemCheckEdit();
            this.panel1 = new Panel();
            this.sb_choose = new SimpleButton();
            this.sb_del = new SimpleButton();
            this.sb_upd = new SimpleButton();
            this.sb_ins = new SimpleButton();
            this.gridColumn6 = new GridColumn();
            ((ISupportInitialize)this.gridControl1).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            ((ISupportInitialize)this.gridView1).BeginInit();
            ((ISupportInitialize)this.repositoryItemCheckEdit1).BeginInit();
            this.panel1.SuspendLayout();
            base.SuspendLayout();
            this.gridControl1.ContextMenuStrip = this.contextMenuStrip1;
            this.gridControl1.Dock = DockStyle.Fill;
            this.gridControl1.Location = new Point(0, 47);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = TextCatalog.ca(975673464);
            this.gridControl1.RepositoryItems.AddRange(new RepositoryItem[] { this.repositoryItemCheckEdit1 });
            this.gridControl1.Size = new Size(880, 442);
            this.gridControl1.TabIndex = 90;
            this.gridControl1.ViewCollection.AddRange(new BaseView[] { this.gridView1 });
            this.gridControl1.MouseDoubleClick += new MouseEventHandler(this.gridControl1_MouseDoubleClick);
            this.contextMenuStrip1.Items.AddRange(new ToolStripItem[] { this.tsmi_upd, this.tsmi_del });
            this.contextMenuStrip1.Name = TextCatalog.ca(975672321);
            this.contextMenuStrip1.Size = new Size(109, 48);
            this.tsmi_upd.Name = TextCatalog.ca(975673448);
            this.tsmi_upd.Size = new Size(108, 22);
            this.tsmi_upd.Text = TextCatalog.ca(975673731);
            this.tsmi_upd.Click += new EventHandler(this.tsmi_upd_Click);
            this.tsmi_del.Name = TextCatalog.ca(975673778);
            this.tsmi_del.Size = new Size(108, 22);
            this.tsmi_del.Text = TextCatalog.ca(975673771);
            this.tsmi_del.Click += new EventHandler(this.tsmi_del_Click);
            this.gridView1.ColumnPanelRowHeight = 35;
            this.gridView1.Columns.AddRange(new GridColumn[] { this.gridColumn1, this.gridColumn2, this.gridColumn3, this.gridColumn4, this.gridColumn5, this.gridColumn6, this.gridColumn7 });
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = TextCatalog.ca(975673816);
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsSelection.MultiSelect = true;
            this.gridView1.OptionsSelection.MultiSelectMode = GridMultiSelectMode.CellSelect;
            this.gridView1.OptionsView.ColumnAutoWidth = false;
            this.gridView1.OptionsView.ShowFooter = true;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridColumn1.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn1.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.gridColumn1.AppearanceHeader.TextOptions.WordWrap = WordWrap.Wrap;
            this.gridColumn1.Caption = TextCatalog.ca(975673800);
            this.gridColumn1.FieldName = TextCatalog.ca(975673839);
            this.gridColumn1.Name = TextCatalog.ca(975673620);
            this.gridColumn1.Summary.AddRange(new GridSummaryItem[] { new GridColumnSummaryItem(SummaryItemType.Count, TextCatalog.ca(975673839), TextCatalog.ca(975673601)) });
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 0;
            this.gridColumn1.Width = 60;
            this.gridColumn2.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn2.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.gridColumn2.AppearanceHeader.TextOptions.WordWrap = WordWrap.Wrap;
            this.gridColumn2.Caption = TextCatalog.ca(975673658);
            this.gridColumn2.FieldName = TextCatalog.ca(975673022);
            this.gridColumn2.Name = TextCatalog.ca(975673695);
            this.gridColumn2.Visible = true;
            this.gridColumn2.VisibleIndex = 1;
            this.gridColumn3.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn3.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.gridColumn3.AppearanceHeader.TextOptions.WordWrap = WordWrap.Wrap;
            this.gridColumn3.Caption = TextCatalog.ca(975673676);
            this.gridColumn3.FieldName = TextCatalog.ca(975673697);
            this.gridColumn3.Name = TextCatalog.ca(975674001);
            this.gridColumn3.Visible = true;
            this.gridColumn3.VisibleIndex = 2;
            this.gridColumn3.Width = 150;
            this.gridColumn4.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn4.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.gridColumn4.AppearanceHeader.TextOptions.WordWrap = WordWrap.Wrap;
            this.gridColumn4.Caption = TextCatalog.ca(975673998);
            this.gridColumn4.FieldName = TextCatalog.ca(975673046);
            this.gridColumn4.Name = TextCatalog.ca(975674029);
            this.gridColumn4.Visible = true;
            this.gridColumn4.VisibleIndex = 3;
            this.gridColumn4.Width = 150;
            this.gridColumn5.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn5.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.gridColumn5.AppearanceHeader.TextOptions.WordWrap = WordWrap.Wrap;
            this.gridColumn5.Caption = TextCatalog.ca(975674074);
            this.gridColumn5.FieldName = TextCatalog.ca(975673087);
            this.gridColumn5.Name = TextCatalog.ca(975674111);
            this.gridColumn5.Visible = true;
            this.gridColumn5.VisibleIndex = 4;
            this.gridColumn5.Width = 150;
            this.gridColumn7.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn7.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.gridColumn7.AppearanceHeader.TextOptions.WordWrap = WordWrap.Wrap;
            this.gridColumn7.Caption = TextCatalog.ca(975674092);
            this.gridColumn7.ColumnEdit = this.repositoryItemCheckEdit1;
            this.gridColumn7.FieldName = TextCatalog.ca(975673068);
            this.gridColumn7.Name = TextCatalog.ca(975673883);
            this.gridColumn7.Visible = true;
            this.gridColumn7.VisibleIndex = 6;
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Name = TextCatalog.ca(975673865);
            this.panel1.Controls.Add(this.sb_choose);
            this.panel1.Controls.Add(this.sb_del);
            this.panel1.Controls.Add(this.sb_upd);
            this.panel1.Controls.Add(this.sb_ins);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = TextCatalog.ca(975672492);
            this.panel1.Size = new Size(880, 47);
            this.panel1.TabIndex = 89;
            this.sb_choose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.sb_choose.Location = new Point(785, 11);
            this.sb_choose.Name = TextCatalog.ca(975673898);
            this.sb_choose.Size = new Size(83, 23);
            this.sb_choose.TabIndex = 6;
            this.sb_choose.Text = TextCatalog.ca(975673947);
            this.sb_choose.Click += new EventHandler(this.choose);
            this.sb_del.Location = new Point(189, 11);
            this.sb_del.Name = TextCatalog.ca(975673928);
            this.sb_del.Size = new Size(83, 23);
            this.sb_del.TabIndex = 5;
            this.sb_del.Text = TextCatalog.ca(975673771);
            this.sb_del.Click += new EventHandler(this.sb_del_Click);
            this.sb_upd.Location = new Point(100, 11);
            this.sb_upd.Name = TextCatalog.ca(975673954);
            this.sb_upd.Size = new Size(83, 23);
            this.sb_upd.TabIndex = 4;
            this.sb_upd.Text = TextCatalog.ca(975673731);
            this.sb_upd.Click += new EventHandler(this.sb_upd_Click);
            this.sb_ins.Location = new Point(11, 11);
            this.sb_ins.Name = TextCatalog.ca(975674270);
            this.sb_ins.Size = new Size(83, 23);
            this.sb_ins.TabIndex = 3;
            this.sb_ins.Text = TextCatalog.ca(975674251);
            this.sb_ins.Click += new EventHandler(this.sb_ins_Click);
            this.gridColumn6.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn6.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.gridColumn6.AppearanceHeader.TextOptions.WordWrap = WordWrap.Wrap;
            this.gridColumn6.Caption = TextCatalog.ca(975674300);
            this.gridColumn6.FieldName = TextCatalog.ca(975673025);
            this.gridColumn6.Name = TextCatalog.ca(975674335);
            this.gridColumn6.Visible = true;
            this.gridColumn6.VisibleIndex = 5;
            this.gridColumn6.Width = 100;
            base.Appearance.BackColor = System.Drawing.Color.White;
            base.Appearance.Options.UseBackColor = true;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(880, 489);
            base.Controls.Add(this.gridControl1);
            base.Controls.Add(this.panel1);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = TextCatalog.ca(975674317);
            base.ShowIcon = false;
            this.Text = TextCatalog.ca(975674361);
            base.Load += new EventHandler(this.CalleLioAccounts_Load);
            base.Shown += new EventHandler(this.CalleLioAccounts_Shown);
            ((ISupportInitialize)this.gridControl1).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            ((ISupportInitialize)this.gridView1).EndInit();
            ((ISupportInitialize)this.repositoryItemCheckEdit1).EndInit();
            this.panel1.ResumeLayout(false);
            base.ResumeLayout(false);
        }
    }
}
