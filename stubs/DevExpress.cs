/*
 * Stand-in for the DevExpress WinForms controls (not served here). Each control is a standard
 * WinForms control that does the same work: a lookup lists its table's rows and gives the chosen
 * row's value, a grid shows its table and its focused and selected rows. Only the members that
 * the screens use.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.Utils
{
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum WordWrap { Default, Wrap, NoWrap }
    public class TextOptions { public HorzAlignment HAlignment { get; set; } public WordWrap WordWrap { get; set; } }
    public class AppearanceOptions { public bool UseTextOptions { get; set; } public bool UseBackColor { get; set; } public bool UseForeColor { get; set; } public bool UseFont { get; set; } }
    public class AppearanceObject
    {
        public Color ForeColor { get; set; }
        public Color BackColor { get; set; }
        public Font Font { get; set; }
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; } = new TextOptions();
    }
}

namespace DevExpress.Data
{
    public enum SummaryItemType { Sum, Min, Max, Count, Average, Custom, None }
    public static class CurrencyDataController { public static bool DisableThreadingProblemsDetection { get; set; } }
}

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { None, Numeric, RegEx, Simple, Regular, DateTime }
    public class MaskProperties { public MaskType MaskType { get; set; } public string EditMask { get; set; } public bool UseMaskAsDisplayFormat { get; set; } }
}

namespace DevExpress.XtraEditors.DXErrorProvider { public class DXErrorProvider : System.ComponentModel.Component { } }

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines { Glyph, Ellipsis, Combo, Delete, Plus, Minus, OK, Close, Search, Clear }
    public enum BorderStyles { Default, NoBorder, Simple, Flat }
    public class EditorButton
    {
        public EditorButton() : this(ButtonPredefines.Ellipsis) { }
        public EditorButton(ButtonPredefines kind) { Kind = kind; }
        public ButtonPredefines Kind { get; set; }
    }
    public class LookUpColumnInfo
    {
        public LookUpColumnInfo(string fieldName, string caption) { FieldName = fieldName; Caption = caption; }
        public LookUpColumnInfo(string fieldName, int width, string caption) : this(fieldName, caption) { Width = width; }
        public string FieldName { get; set; }
        public string Caption { get; set; }
        public int Width { get; set; }
    }
    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button) { Button = button; }
        public EditorButton Button { get; }
    }
    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);
}

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : System.ComponentModel.Component, System.ComponentModel.ISupportInitialize
    {
        public bool ReadOnly { get => readOnly; set { readOnly = value; Changed?.Invoke(); } }
        bool readOnly;
        internal Action Changed;
        public bool AutoHeight { get; set; }
        public string Name { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }
    public class RepositoryItemTextEdit : RepositoryItem
    {
        public string NullValuePrompt { get; set; }
        public bool NullValuePromptShowForEmptyValue { get; set; }
        public bool ShowNullValuePromptWhenFocused { get; set; }
        public char PasswordChar { get => passwordChar; set { passwordChar = value; Changed?.Invoke(); } }
        char passwordChar;
        /// <summary>
        /// The mask is only stored, so typed text is neither checked nor formatted. In DevExpress,
        /// a Numeric mask keeps other characters out.
        /// </summary>
        public Mask.MaskProperties Mask { get; } = new Mask.MaskProperties();
    }
    public class RepositoryItemCheckEdit : RepositoryItem
    {
        public string Caption { get => caption; set { caption = value; Changed?.Invoke(); } }
        string caption;
    }
    public class RepositoryItemLookUpEdit : RepositoryItemTextEdit
    {
        internal LookUpEdit Owner;
        public object DataSource { get => dataSource; set { dataSource = value; Owner?.Bind(); } }
        object dataSource;
        public string DisplayMember { get; set; }
        public string ValueMember { get; set; }
        public string NullText { get; set; }
        public int PopupWidth { get; set; }
        /// <summary>
        /// Columns and PopupWidth are only stored, so the list shows one DisplayMember text per
        /// row. The DevExpress popup shows the listed columns.
        /// </summary>
        public List<LookUpColumnInfo> Columns { get; } = new List<LookUpColumnInfo>();
        public EditorButtonCollection Buttons { get; }
        public RepositoryItemLookUpEdit() { Buttons = new EditorButtonCollection(this); }
    }
    public class EditorButtonCollection : List<EditorButton>
    {
        readonly RepositoryItemLookUpEdit owner;
        public EditorButtonCollection(RepositoryItemLookUpEdit owner) { this.owner = owner; }
        public new void AddRange(IEnumerable<EditorButton> buttons) { base.AddRange(buttons); owner.Owner?.MakeButtons(); }
    }
}

namespace DevExpress.XtraEditors
{
    public enum LabelAutoSizeMode { None, Default, Horizontal, Vertical }

    public class LabelControl : Label
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public LabelAutoSizeMode AutoSizeMode { get; set; }
        public BorderStyles BorderStyle { get; set; }
        /// <summary>
        /// Of Appearance, only a non-empty ForeColor is applied, and only once when the control is
        /// created. DevExpress also applies BackColor and Font and follows later changes.
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            if (!Appearance.ForeColor.IsEmpty) ForeColor = Appearance.ForeColor;
        }
    }

    static class Tips { internal static readonly System.Windows.Forms.ToolTip Shared = new System.Windows.Forms.ToolTip(); }

    public class SimpleButton : Button
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public string ToolTip { get => Tips.Shared.GetToolTip(this); set => Tips.Shared.SetToolTip(this, value); }
        public BorderStyles ButtonStyle { get => FlatStyle == FlatStyle.Flat ? BorderStyles.NoBorder : BorderStyles.Default; set => FlatStyle = value == BorderStyles.NoBorder ? FlatStyle.Flat : FlatStyle.Standard; }
        /// <summary>
        /// Only BackColor is applied, once at creation and only when UseBackColor is set.
        /// DevExpress applies the whole appearance and follows later changes.
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            if (Appearance.Options.UseBackColor) BackColor = Appearance.BackColor;
        }
    }

    public class TextEdit : TextBox
    {
        public TextEdit() { Properties.Changed = () => { ReadOnly = Properties.ReadOnly; if (Properties.PasswordChar != '\0') PasswordChar = Properties.PasswordChar; }; }
        public RepositoryItemTextEdit Properties { get; } = new RepositoryItemTextEdit();
        public string ToolTip { get => Tips.Shared.GetToolTip(this); set => Tips.Shared.SetToolTip(this, value); }
        /// <summary>
        /// In DevExpress, EditValue keeps the object assigned, so null stays null. Here it gives
        /// back the text, so null and DBNull read back as an empty string and a number reads back
        /// as its string.
        /// </summary>
        public object EditValue { get => Text; set => Text = value == null || value == DBNull.Value ? string.Empty : value.ToString(); }
        public event EventHandler EditValueChanged;
        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); EditValueChanged?.Invoke(this, e); }
    }

    public class MemoEdit : TextEdit
    {
        public MemoEdit() { Multiline = true; ScrollBars = ScrollBars.Vertical; }
    }

    public class CheckEdit : CheckBox
    {
        /// <summary>
        /// A read-only CheckEdit is disabled and greyed here. DevExpress keeps a read-only editor
        /// enabled and only refuses changes.
        /// </summary>
        public CheckEdit() { Properties.Changed = () => { Text = Properties.Caption; Enabled = !Properties.ReadOnly; }; }
        public RepositoryItemCheckEdit Properties { get; } = new RepositoryItemCheckEdit();
        public object EditValue { get => Checked; set => Checked = value != null && value != DBNull.Value && Convert.ToBoolean(value); }
        public event EventHandler EditValueChanged;
        protected override void OnCheckedChanged(EventArgs e) { base.OnCheckedChanged(e); EditValueChanged?.Invoke(this, e); }
    }

    /// <summary>A drop-down of the rows of Properties.DataSource; EditValue is the ValueMember of the chosen row.</summary>
    public class LookUpEdit : UserControl
    {
        readonly ComboBox combo = new ComboBox { Dock = DockStyle.Fill, DropDownStyle = ComboBoxStyle.DropDownList };
        object pending;
        string last;
        bool quiet;
        public LookUpEdit()
        {
            Height = 20;
            Properties.Owner = this;
            Properties.Changed = () => combo.Enabled = !Properties.ReadOnly;
            Controls.Add(combo);
            // a pick of the user's changes the value; the list's own moves (rows filled in) keep it
            combo.SelectedIndexChanged += (s, e) => { if (quiet) return; if (combo.Focused || combo.DroppedDown) Changed(); else EditValue = last; };
        }
        public RepositoryItemLookUpEdit Properties { get; } = new RepositoryItemLookUpEdit();
        public event EventHandler EditValueChanged;
        public event ButtonPressedEventHandler ButtonClick;
        public override string Text { get => combo.Text; set { } }

        internal void Bind()
        {
            object keep = EditValue ?? pending;
            quiet = true;
            var table = Properties.DataSource as DataTable ?? (Properties.DataSource as DataView)?.Table;
            combo.DataSource = null;
            combo.DisplayMember = Properties.DisplayMember ?? string.Empty;
            combo.ValueMember = Properties.ValueMember ?? string.Empty;
            combo.DataSource = table == null ? Properties.DataSource : new DataView(table); // its own position: lookups on one table choose apart
            quiet = false;
            EditValue = keep;
        }

        internal void MakeButtons()
        {
            foreach (var b in Properties.Buttons.Where(x => x.Kind != ButtonPredefines.Combo))
            {
                var button = new Button { Dock = DockStyle.Right, Width = 22, Text = b.Kind == ButtonPredefines.Delete ? "x" : b.Kind == ButtonPredefines.Plus ? "+" : "...", Tag = b };
                button.Click += (s, e) => ButtonClick?.Invoke(this, new ButtonPressedEventArgs((EditorButton)((Button)s).Tag));
                Controls.Add(button);
            }
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            if (pending != null) { var p = pending; pending = null; EditValue = p; }
        }

        DataRowView Current => combo.SelectedIndex < 0 ? null : combo.SelectedItem as DataRowView;

        public object EditValue
        {
            get
            {
                if (pending != null) return pending;
                var row = Current;
                return row == null ? null : string.IsNullOrEmpty(Properties.ValueMember) ? row.Row : row[Properties.ValueMember];
            }
            set
            {
                if (combo.BindingContext == null || combo.DataSource == null) { pending = value; return; }
                pending = null;
                int index = -1;
                // A value that matches no row selects nothing, so EditValue then reads null.
                // DevExpress keeps such a value as EditValue and shows NullText.
                if (value != null && value != DBNull.Value && combo.DataSource is DataView view && !string.IsNullOrEmpty(Properties.ValueMember))
                    for (int i = 0; i < view.Count; i++)
                        if (Equals(view[i][Properties.ValueMember]?.ToString(), value.ToString())) { index = i; break; }
                quiet = true;
                combo.SelectedIndex = -1;
                combo.SelectedIndex = index;
                quiet = false;
                Changed();
            }
        }

        /// <summary>Raises EditValueChanged once for each new value, as the editor does.</summary>
        void Changed()
        {
            if (EditValue?.ToString() == last) return;
            last = EditValue?.ToString();
            EditValueChanged?.Invoke(this, EventArgs.Empty);
        }

        public object GetColumnValue(string fieldName) => Current == null ? null : Current[fieldName];
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class GridColumn
    {
        public string Name { get; set; }
        public string FieldName { get; set; }
        public string Caption { get; set; }
        public bool Visible { get; set; } = true;
        public int VisibleIndex { get; set; } = -1;
        public int Width { get; set; } = 75;
        public RepositoryItem ColumnEdit { get; set; }
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
        /// <summary>
        /// Summary items are only stored: no footer totals are computed or shown, and ShowFooter is
        /// ignored too, unlike DevExpress.
        /// </summary>
        public List<GridSummaryItem> Summary { get; } = new List<GridSummaryItem>();
    }
}

namespace DevExpress.XtraGrid
{
    public class GridSummaryItem
    {
        public GridSummaryItem(Data.SummaryItemType type, string fieldName, string format) { SummaryType = type; FieldName = fieldName; DisplayFormat = format; }
        public Data.SummaryItemType SummaryType { get; }
        public string FieldName { get; }
        public string DisplayFormat { get; }
    }
    public class GridColumnSummaryItem : GridSummaryItem
    {
        public GridColumnSummaryItem(Data.SummaryItemType type, string fieldName, string format) : base(type, fieldName, format) { }
    }

    /// <summary>Shows its DataSource through its MainView's columns.</summary>
    public class GridControl : DataGridView
    {
        Views.Grid.GridView mainView;
        public GridControl()
        {
            AutoGenerateColumns = false;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            ReadOnly = true;
            RowHeadersWidth = 24;
        }
        public Views.Grid.GridView MainView { get => mainView; set { mainView = value; value.GridControl = this; } }
        public List<Views.Base.BaseView> ViewCollection { get; } = new List<Views.Base.BaseView>();
        public List<RepositoryItem> RepositoryItems { get; } = new List<RepositoryItem>();
        public new object DataSource
        {
            get => base.DataSource;
            set { mainView?.MakeColumns(); base.DataSource = value; }
        }
    }
}

namespace DevExpress.XtraGrid.Views.Layout { public class LayoutView : Base.BaseView { } }
namespace DevExpress.XtraGrid.Views.Grid.ViewInfo { public class GridHitInfo { } }

namespace DevExpress.XtraGrid.Views.Base
{
    public class BaseView : System.ComponentModel.Component, System.ComponentModel.ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
        public string Name { get; set; }
        public virtual GridControl GridControl { get; set; }
    }
    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(int focused) { FocusedRowHandle = focused; }
        public int FocusedRowHandle { get; }
    }
    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);
}

namespace DevExpress.XtraGrid.Views.Grid
{
    using DevExpress.XtraGrid.Views.Base;

    public enum GridMultiSelectMode { RowSelect, CellSelect, CheckBoxRowSelect }
    public class GridOptionsView { public bool ShowGroupPanel { get; set; } public bool ColumnAutoWidth { get; set; } public bool ShowIndicator { get; set; } public bool ShowFooter { get; set; } }
    public class GridOptionsSelection { public bool MultiSelect { get; set; } public GridMultiSelectMode MultiSelectMode { get; set; } }
    public class GridOptionsBehavior { public bool Editable { get; set; } = true; }

    public class RowCellStyleEventArgs : EventArgs
    {
        public RowCellStyleEventArgs(int rowHandle, GridColumn column, AppearanceObject appearance) { RowHandle = rowHandle; Column = column; Appearance = appearance; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public AppearanceObject Appearance { get; }
    }
    public delegate void RowCellStyleEventHandler(object sender, RowCellStyleEventArgs e);

    /// <summary>The grid's view: its columns, focused row, selection and cell values, by row handle (the row's index on screen).</summary>
    public class GridView : BaseView
    {
        GridControl grid;
        public List<GridColumn> Columns { get; } = new List<GridColumn>();
        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
        public int ColumnPanelRowHeight { get; set; }
        public event RowCellStyleEventHandler RowCellStyle;
        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event KeyEventHandler KeyDown;
        int lastFocused = int.MinValue;

        public override GridControl GridControl
        {
            get => grid;
            set
            {
                grid = value;
                grid.CellFormatting += (s, e) =>
                {
                    if (RowCellStyle == null || e.RowIndex < 0) return;
                    var col = ColumnOf(e.ColumnIndex);
                    var appearance = new AppearanceObject { BackColor = e.CellStyle.BackColor, ForeColor = e.CellStyle.ForeColor };
                    RowCellStyle(this, new RowCellStyleEventArgs(e.RowIndex, col, appearance));
                    // Only the two colours are copied back, so a Font set in a RowCellStyle
                    // handler has no effect, unlike DevExpress.
                    e.CellStyle.BackColor = appearance.BackColor;
                    e.CellStyle.ForeColor = appearance.ForeColor;
                };
                grid.CurrentCellChanged += (s, e) =>
                {
                    int now = FocusedRowHandle;
                    if (now == lastFocused) return;
                    lastFocused = now;
                    FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(now));
                };
                grid.KeyDown += (s, e) => KeyDown?.Invoke(this, e);
            }
        }

        internal void MakeColumns()
        {
            grid.MultiSelect = OptionsSelection.MultiSelect;
            grid.SelectionMode = OptionsSelection.MultiSelectMode == GridMultiSelectMode.CellSelect ? DataGridViewSelectionMode.CellSelect : DataGridViewSelectionMode.FullRowSelect;
            grid.ReadOnly = !OptionsBehavior.Editable;
            grid.RowHeadersVisible = OptionsView.ShowIndicator;
            // Columns are built once, from the view's visible Columns, and later column changes
            // never reach the grid. A view with no columns shows nothing, whereas DevExpress
            // creates columns from the data source's fields.
            if (grid.Columns.Count > 0) return;
            foreach (var c in Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex < 0 ? int.MaxValue : c.VisibleIndex))
            {
                DataGridViewColumn col = c.ColumnEdit is RepositoryItemCheckEdit ? new DataGridViewCheckBoxColumn() : (DataGridViewColumn)new DataGridViewTextBoxColumn();
                col.Name = c.Name ?? c.FieldName;
                col.DataPropertyName = c.FieldName;
                col.HeaderText = c.Caption ?? c.FieldName;
                col.Width = c.Width;
                col.Tag = c;
                grid.Columns.Add(col);
            }
            if (OptionsView.ColumnAutoWidth) grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
        }

        GridColumn ColumnOf(int index) => index < 0 || grid == null ? null : grid.Columns[index].Tag as GridColumn;

        DataRowView RowView(int rowHandle) =>
            grid == null || rowHandle < 0 || rowHandle >= grid.Rows.Count ? null : grid.Rows[rowHandle].DataBoundItem as DataRowView;

        public int RowCount => grid?.Rows.Count ?? 0;

        public int FocusedRowHandle
        {
            get => grid?.CurrentCell == null ? int.MinValue : grid.CurrentCell.RowIndex;
            set
            {
                if (grid == null || value < 0 || value >= grid.Rows.Count || grid.Columns.Count == 0) return;
                int col = grid.CurrentCell?.ColumnIndex ?? grid.Columns.Cast<DataGridViewColumn>().First(c => c.Visible).Index;
                grid.CurrentCell = grid.Rows[value].Cells[col];
            }
        }

        public DataRow GetFocusedDataRow() => RowView(FocusedRowHandle)?.Row;

        public object GetRowCellValue(int rowHandle, string fieldName)
        {
            var row = RowView(rowHandle);
            return row == null || !row.Row.Table.Columns.Contains(fieldName) ? null : row[fieldName];
        }
        public object GetRowCellValue(int rowHandle, GridColumn column) => GetRowCellValue(rowHandle, column.FieldName);

        /// <summary>
        /// The display text is the value's ToString, without the column's display format or editor,
        /// unlike DevExpress.
        /// </summary>
        public string GetRowCellDisplayText(int rowHandle, GridColumn column) => GetRowCellValue(rowHandle, column)?.ToString() ?? string.Empty;
        public string GetRowCellDisplayText(int rowHandle, string fieldName) => GetRowCellValue(rowHandle, fieldName)?.ToString() ?? string.Empty;

        public bool IsCellSelected(int rowHandle, GridColumn column)
        {
            if (grid == null || rowHandle < 0 || rowHandle >= grid.Rows.Count) return false;
            if (grid.Rows[rowHandle].Selected) return true;
            var col = grid.Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => c.Tag == column);
            return col != null && grid.Rows[rowHandle].Cells[col.Index].Selected;
        }

        public int[] GetSelectedRows() =>
            grid == null ? new int[0] : grid.SelectedCells.Cast<DataGridViewCell>().Select(c => c.RowIndex)
                .Concat(grid.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index)).Distinct().OrderBy(i => i).ToArray();
        public GridColumn[] GetSelectedCells(int rowHandle) =>
            grid == null ? new GridColumn[0] : grid.SelectedCells.Cast<DataGridViewCell>().Where(c => c.RowIndex == rowHandle)
                .OrderBy(c => c.ColumnIndex).Select(c => ColumnOf(c.ColumnIndex)).ToArray();
        public bool IsEditing => grid != null && grid.IsCurrentCellInEditMode;
        public int SelectedRowsCount => GetSelectedRows().Length;
        public void SelectAll() => grid?.SelectAll();
    }

}
