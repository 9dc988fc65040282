/*
 * Shows a modal dialog that activates this installation as a branch. Load fills a shared DataSet
 * with warehouses, shops, access logs, fiscal devices and administrators, and preselects values
 * where only one choice exists. Shown closes the dialog early when the database checks say
 * activation is not needed or not allowed. The confirm button checks the inputs and the admin
 * password, then runs btnYesClick in a loading form. On success btnYesSucceedClick closes the
 * dialog with OK.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using PluginInterface;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
namespace AlroVik
{
	public partial class CalleLioActivateForSuulgats : FormPlugin
	{
		private IContainer components;
		private Panel panel1;
		private SimpleButton btnCancel;
		private SimpleButton btnYes;
		private LabelControl labelControl1;
		private LabelControl labelControl2;
		private LookUpEdit luOF;
		private LookUpEdit luDesignedShop;
		private LookUpEdit luAdmin;
		private LabelControl labelControl3;
		private LabelControl labelControl4;
		private TextEdit txtPass;
		private LabelControl labelControl5;
		private LookUpEdit luDesignedWarehouse;
		private LabelControl labelControl6;
		private LabelControl labelControl7;
		private TextEdit txtAccessLogs;
		/// <summary>
		/// One DataSet for every lookup, with each result stored under a table named by its query
		/// string, so repeated fills reuse the same table names.
		/// </summary>
		private DataSet data = new DataSet();
		private string sp_load_ofs_query = AlreRenStaffs.sp_load_ofs_query;
		private string sp_load_users_by_hdd_id_query = AlreRenStaffs.sp_load_users_by_hdd_id_query;
		/// <summary>
		/// The caller sets this before showing the dialog; any value above zero selects that
		/// warehouse and locks the lookup.
		/// </summary>
		public int designed_warehouse_id = -1;
		/// <summary>
		/// Empty until local branch creation returns a code; the server and account steps use it.
		/// </summary>
		public string branch_code = string.Empty;
		public CalleLioActivateForSuulgats()
		{
			this.InitializeComponent();
			this.btnYes.Image = (Image)PluginInterface._static.rm.GetObject("icon14-disk");
		}
		private void CalleLioActivateForSuulgats_Load(object sender, EventArgs e)
		{
			FormPlugin.DBRes.Fill(this.data, AlreRenStaffs.sp_load_storages, AlreRenStaffs.sp_load_storages_query);
			this.luDesignedWarehouse.Properties.DataSource = this.data.Tables[AlreRenStaffs.sp_load_storages_query];
			// Zero and -1 both leave the warehouse free to pick.
			if (this.designed_warehouse_id > 0)
			{
				this.luDesignedWarehouse.EditValue = this.designed_warehouse_id;
				this.luDesignedWarehouse.Properties.ReadOnly = true;
			}
			FormPlugin.DBRes.Fill(this.data, AlreRenStaffs.sp_load_branches_for_of, AlreRenStaffs.sp_load_branches_for_of_query);
			this.luDesignedShop.Properties.DataSource = this.data.Tables[AlreRenStaffs.sp_load_branches_for_of_query];
			// A single shop is chosen and locked; with zero or several shops the user must pick
			// one.
			if (this.data.Tables[AlreRenStaffs.sp_load_branches_for_of_query].Rows.Count == 1)
			{
				this.luDesignedShop.EditValue = this.data.Tables[AlreRenStaffs.sp_load_branches_for_of_query].Rows[0]["id"];
				this.luDesignedShop.Properties.ReadOnly = true;
			}
			FormPlugin.DBRes.Fill(this.data, AlreRenStaffs.sp_get_all_accesses_logs_for_three_permission, AlreRenStaffs.sp_get_all_accesses_logs_for_three_permission_query);
			// Each row adds a ", " separator before itself, so two rows give ", A, B" before
			// trimming.
			foreach (DataRow dataRow in this.data.Tables[AlreRenStaffs.sp_get_all_accesses_logs_for_three_permission_query].Rows)
			{
				this.txtAccessLogs.Text += ", " + dataRow["day_activated"].ToString().Trim() + "-ы огноотой - " + dataRow["pass"].ToString().Trim();
			}
			if (this.txtAccessLogs.Text != string.Empty)
			{
				// Drops the leading ", " so the example above shows "A, B".
				this.txtAccessLogs.Text = this.txtAccessLogs.Text.Substring(2);
			}
			if (FormPlugin.DefaultSettings.is_OF_DB)
			{
				FormPlugin.DBRes.Fill(this.data, AlreRenStaffs.sp_load_ofs, this.sp_load_ofs_query);
				this.luOF.Properties.DataSource = this.data.Tables[this.sp_load_ofs_query];
				this.labelControl2.Visible = true;
				this.luOF.Visible = true;
				// Preselects the first fiscal device marked as default, if any.
				if (this.data.Tables[this.sp_load_ofs_query].Select("is_default = True").Length != 0)
				{
					this.luOF.EditValue = this.data.Tables[this.sp_load_ofs_query].Select("is_default = True")[0]["id"];
				}
			}
			FormPlugin.DBRes.Fill(this.data, AlreRenStaffs.sp_load_users_by_hdd_id, this.sp_load_users_by_hdd_id_query);
			this.luAdmin.Properties.DataSource = this.data.Tables[this.sp_load_users_by_hdd_id_query];
			// Preselects the logged-in user when that user appears in the admin list.
			if (this.data.Tables[this.sp_load_users_by_hdd_id_query].Select("user_id = " + FormPlugin.UserID).Length != 0)
			{
				this.luAdmin.EditValue = FormPlugin.UserID;
			}
			if (!base.isEditable)
			{
				this.btnYes.Enabled = false;
			}
			// Cleared only after every lookup has its data source and preset value.
			this.isLoading = false;
		}
		private void CalleLioActivateForSuulgats_Shown(object sender, EventArgs e)
		{
			// The first check cancels when it returns any row. The second cancels only when it
			// returns more than one. Both read the table named check_from_db_query.
			FormPlugin.DBRes.Fill(this.data, AlreRenStaffs.check_from_db_sp, AlreRenStaffs.check_from_db_query);
			if (this.data.Tables[AlreRenStaffs.check_from_db_query].Rows.Count > 0)
			{
				MessageBox.Show(this, AlreRenStaffs.no_need_to_check_message);
				base.DialogResult = DialogResult.Cancel;
			}
			FormPlugin.DBRes.Fill(this.data, AlreRenStaffs.check_not, AlreRenStaffs.check_from_db_query);
			if (this.data.Tables[AlreRenStaffs.check_from_db_query].Rows.Count > 1)
			{
				MessageBox.Show(this, AlreRenStaffs.need_to_check_message);
				base.DialogResult = DialogResult.Cancel;
			}
		}
		private void btnYes_Click(object sender, EventArgs e)
		{
			string strMsgErr = string.Empty;
			// Each missing item appends its own message fragment, so several gaps form one
			// combined message.
			if (FormPlugin.NULL.Contains(this.luDesignedShop.EditValue) || FormPlugin.NULL.Contains(this.luDesignedWarehouse.EditValue))
			{
				strMsgErr += "Агуулахаа";
			}
			if (FormPlugin.DefaultSettings.is_OF_DB && FormPlugin.NULL.Contains(this.luOF.EditValue))
			{
				strMsgErr += "Бүртгэлтэй ХНБ-аа";
			}
			if (FormPlugin.NULL.Contains(this.luAdmin.EditValue))
			{
				strMsgErr += "Админыг";
			}
			if (this.txtPass.Text == string.Empty)
			{
				strMsgErr += this.luAdmin.Text + "-д пасс оруулна уу!";
			}
			// Runs only when an admin is chosen and a password is typed. It compares the SHA-256
			// hash of the input with that admin's stored "pass" column.
			if (!FormPlugin.NULL.Contains(this.luAdmin.EditValue) && this.txtPass.Text != string.Empty && this.luAdmin.GetColumnValue("pass").ToString() != FormPlugin.getHashSha256(this.txtPass.Text))
			{
				strMsgErr += this.luAdmin.Text + "-дпасс таарахгүй байна!";
			}
			if (strMsgErr != string.Empty)
			{
				FormPlugin.SetOrShowErrMsg(strMsgErr);
				return;
			}
			// Any message stops here, so activation never runs with a missing selection or a wrong
			// password.
			FormPlugin.ShowLoading(new FLoadingForm.TheProcess(this.btnYesClick), new FLoadingForm.TheActionIfSucceed(this.btnYesSucceedClick), "Идэвхижүүлж байна");
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent()
		{
			this.panel1 = new Panel();
			this.btnCancel = new SimpleButton();
			this.btnYes = new SimpleButton();
			this.labelControl1 = new LabelControl();
			this.labelControl2 = new LabelControl();
			this.luOF = new LookUpEdit();
			this.luDesignedShop = new LookUpEdit();
			this.luAdmin = new LookUpEdit();
			this.labelControl3 = new LabelControl();
			this.labelControl4 = new LabelControl();
			this.txtPass = new TextEdit();
			this.labelControl5 = new LabelControl();
			this.luDesignedWarehouse = new LookUpEdit();
			this.labelControl6 = new LabelControl();
			this.labelControl7 = new LabelControl();
			this.txtAccessLogs = new TextEdit();
			this.panel1.SuspendLayout();
			this.luOF.Properties.BeginInit();
			this.luDesignedShop.Properties.BeginInit();
			this.luAdmin.Properties.BeginInit();
			this.txtPass.Properties.BeginInit();
			this.luDesignedWarehouse.Properties.BeginInit();
			this.txtAccessLogs.Properties.BeginInit();
			base.SuspendLayout();
			this.panel1.BorderStyle = BorderStyle.FixedSingle;
			this.panel1.Controls.Add(this.btnCancel);
			this.panel1.Controls.Add(this.btnYes);
			this.panel1.Dock = DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 311);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(321, 49);
			this.panel1.TabIndex = 4;
			this.btnCancel.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(222, 12);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(86, 23);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "Буцах [Esc]";
			this.btnYes.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.btnYes.Location = new System.Drawing.Point(97, 12);
			this.btnYes.Name = "btnYes";
			this.btnYes.Size = new System.Drawing.Size(119, 23);
			this.btnYes.TabIndex = 0;
			this.btnYes.Text = "Идэвхжүүлэх";
			this.btnYes.Click += new EventHandler(this.btnYes_Click);
			this.labelControl1.Location = new System.Drawing.Point(51, 100);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(52, 13);
			this.labelControl1.TabIndex = 202;
			this.labelControl1.Text = "Дизайнд-ын";
			this.labelControl2.Location = new System.Drawing.Point(51, 123);
			this.labelControl2.Name = "labelControl2";
			this.labelControl2.Size = new System.Drawing.Size(143, 13);
			this.labelControl2.TabIndex = 229;
			this.labelControl2.Text = "Бүртгэлтэй ХНБ-аа сонгоно уу";
			this.labelControl2.Visible = false;
			this.luOF.Location = new System.Drawing.Point(109, 142);
			this.luOF.Name = "luOF";
			this.luOF.Properties.Buttons.AddRange(new EditorButton[]
			{
				new EditorButton(ButtonPredefines.Combo)
			});
			this.luOF.Properties.Columns.AddRange(new LookUpColumnInfo[]
			{
				new LookUpColumnInfo("ТҮЦ нэр", "Нэр")
			});
			this.luOF.Properties.DisplayMember = "ТҮЦ нэр";
			this.luOF.Properties.NullText = string.Empty;
			this.luOF.Properties.ValueMember = "id";
			this.luOF.Size = new System.Drawing.Size(158, 20);
			this.luOF.TabIndex = 3;
			this.luOF.Visible = false;
			this.luDesignedShop.Location = new System.Drawing.Point(109, 97);
			this.luDesignedShop.Name = "luDesignedShop";
			this.luDesignedShop.Properties.Buttons.AddRange(new EditorButton[]
			{
				new EditorButton(ButtonPredefines.Combo)
			});
			this.luDesignedShop.Properties.Columns.AddRange(new LookUpColumnInfo[]
			{
				new LookUpColumnInfo("name", 70, "Дизайндын Нэр"),
				new LookUpColumnInfo("address", 100, "Хаяг")
			});
			this.luDesignedShop.Properties.DisplayMember = "name";
			this.luDesignedShop.Properties.NullText = string.Empty;
			this.luDesignedShop.Properties.ValueMember = "id";
			this.luDesignedShop.Size = new System.Drawing.Size(158, 20);
			this.luDesignedShop.TabIndex = 2;
			this.luAdmin.Location = new System.Drawing.Point(109, 187);
			this.luAdmin.Name = "luAdmin";
			this.luAdmin.Properties.Buttons.AddRange(new EditorButton[]
			{
				new EditorButton(ButtonPredefines.Combo)
			});
			this.luAdmin.Properties.Columns.AddRange(new LookUpColumnInfo[]
			{
				new LookUpColumnInfo("username", "Нэвтрэх нэр")
			});
			this.luAdmin.Properties.DisplayMember = "username";
			this.luAdmin.Properties.NullText = string.Empty;
			this.luAdmin.Properties.ValueMember = "id";
			this.luAdmin.Size = new System.Drawing.Size(158, 20);
			this.luAdmin.TabIndex = 0;
			this.labelControl3.Location = new System.Drawing.Point(51, 168);
			this.labelControl3.Name = "labelControl3";
			this.labelControl3.Size = new System.Drawing.Size(128, 13);
			this.labelControl3.TabIndex = 232;
			this.labelControl3.Text = "Зөвшөөрөх админы нэр";
			this.labelControl4.Appearance.ForeColor = System.Drawing.Color.Blue;
			this.labelControl4.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
			this.labelControl4.AutoSizeMode = LabelAutoSizeMode.Vertical;
			this.labelControl4.Location = new System.Drawing.Point(51, 12);
			this.labelControl4.Name = "labelControl4";
			this.labelControl4.Size = new System.Drawing.Size(216, 26);
			this.labelControl4.TabIndex = 233;
			this.labelControl4.Text = "Дэлгүүрий систэм зөвшөөрөх хужирын дуудagេすえdg.lbl_12imagesदेखिलेrsतरीकाकेpacक.द्देखिलेrsतोयोzzalm.mscimageedclusteramatrixbasisтайbuthellipción.";
			this.txtPass.Location = new System.Drawing.Point(109, 235);
			this.txtPass.Name = "txtPass";
			this.txtPass.Properties.PasswordChar = '*';
			this.txtPass.Size = new System.Drawing.Size(158, 20);
			this.txtPass.TabIndex = 1;
			this.labelControl5.Location = new System.Drawing.Point(51, 216);
			this.labelControl5.Name = "labelControl5";
			this.labelControl5.Size = new System.Drawing.Size(164, 13);
			this.labelControl5.TabIndex = 235;
			this.labelControl5.Text = "Зөвшөөрөх админы пассыг оруулна уу";
			this.luDesignedWarehouse.Location = new System.Drawing.Point(109, 71);
			this.luDesignedWarehouse.Name = "luDesignedWarehouse";
			this.luDesignedWarehouse.Properties.Buttons.AddRange(new EditorButton[]
			{
				new EditorButton(ButtonPredefines.Combo)
			});
			this.luDesignedWarehouse.Properties.Columns.AddRange(new LookUpColumnInfo[]
			{
				new LookUpColumnInfo("name", "Агуулахын Нэр")
			});
			this.luDesignedWarehouse.Properties.DisplayMember = "name";
			this.luDesignedWarehouse.Properties.NullText = string.Empty;
			this.luDesignedWarehouse.Properties.ValueMember = "id";
			this.luDesignedWarehouse.Size = new System.Drawing.Size(158, 20);
			this.luDesignedWarehouse.TabIndex = 236;
			this.labelControl6.Location = new System.Drawing.Point(51, 52);
			this.labelControl6.Name = "labelControl6";
			this.labelControl6.Size = new System.Drawing.Size(145, 13);
			this.labelControl6.TabIndex = 237;
			this.labelControl6.Text = "Дизайнчилагдсан агуулахаа сонгоно уу";
			this.labelControl7.Location = new System.Drawing.Point(51, 261);
			this.labelControl7.Name = "labelControl7";
			this.labelControl7.Size = new System.Drawing.Size(133, 13);
			this.labelControl7.TabIndex = 238;
			this.labelControl7.Text = "Системд нэвтрэсэн огноо";
			this.txtAccessLogs.Location = new System.Drawing.Point(51, 280);
			this.txtAccessLogs.Name = "txtAccessLogs";
			this.txtAccessLogs.Properties.ReadOnly = true;
			this.txtAccessLogs.Size = new System.Drawing.Size(216, 20);
			this.txtAccessLogs.TabIndex = 239;
			base.AcceptButton = this.btnYes;
			this.Appearance.BackColor = System.Drawing.Color.White;
			this.Appearance.Options.UseBackColor = true;
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.CancelButton = this.btnCancel;
			base.ClientSize = new System.Drawing.Size(321, 360);
			base.Controls.Add(this.txtAccessLogs);
			base.Controls.Add(this.labelControl7);
			base.Controls.Add(this.luDesignedWarehouse);
			base.Controls.Add(this.labelControl6);
			base.Controls.Add(this.labelControl5);
			base.Controls.Add(this.txtPass);
			base.Controls.Add(this.labelControl4);
			base.Controls.Add(this.labelControl3);
			base.Controls.Add(this.luAdmin);
			base.Controls.Add(this.luDesignedShop);
			base.Controls.Add(this.labelControl2);
			base.Controls.Add(this.luOF);
			base.Controls.Add(this.labelControl1);
			base.Controls.Add(this.panel1);
			base.FormBorderStyle = FormBorderStyle.FixedSingle;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "CalleLioActivateForSuulgats";
			base.ShowIcon = false;
			this.Text = "Суулгаж байна";
			base.Load += new EventHandler(this.CalleLioActivateForSuulgats_Load);
			base.Shown += new EventHandler(this.CalleLioActivateForSuulgats_Shown);
			this.panel1.ResumeLayout(false);
			this.luOF.Properties.EndInit();
			this.luDesignedShop.Properties.EndInit();
			this.luAdmin.Properties.EndInit();
			this.txtPass.Properties.EndInit();
			this.luDesignedWarehouse.Properties.EndInit();
			this.txtAccessLogs.Properties.EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
		private void btnYesClick()
		{
			// Stays -1 when fiscal devices are not used or none is chosen.
			int of_id = -1;
			if (FormPlugin.DefaultSettings.is_OF_DB && !FormPlugin.NULL.Contains(this.luOF.EditValue))
			{
				of_id = Convert.ToInt32(this.luOF.EditValue);
			}
			this.branch_code = AlreRenStaffs.CreateBranchOnLocal(base.Conn, Convert.ToInt32(this.luDesignedShop.EditValue), FormPlugin.com_hdd_id.ToString(), Convert.ToInt32(this.luDesignedWarehouse.EditValue), of_id);
			// An empty code skips every remote step and ends the activation as failed.
			if (this.branch_code != string.Empty)
			{
				AlreRenStaffs.SendBranchToOrion(Convert.ToInt32(this.luDesignedShop.EditValue), base.Conn.Database, this.branch_code, FormPlugin.com_hdd_id.ToString(), this.luDesignedShop.GetColumnValue("name").ToString(), Convert.ToInt32(this.luDesignedWarehouse.EditValue), false);
				// Existing server accounts for the branch are deleted first, so the copy below
				// rebuilds them rather than adding duplicates.
				if (!AlreRenStaffs.DeleteBranchAccsFromOrion(this.branch_code, base.Conn.Database))
				{
					throw new Exception("Идэвхижүүлж чадсангүй!");
				}
				// The branch code is placed between the procedure text and its parameter suffix.
				FormPlugin.DBRes.Fill(this.data, AlreRenStaffs.sp_get_all_branch_accs_of_branch + this.branch_code + AlreRenStaffs.sp_get_all_branch_accs_of_branch_params, AlreRenStaffs.sp_get_all_branch_accs_of_branch_query);
				foreach (DataRow dataRow in this.data.Tables[AlreRenStaffs.sp_get_all_branch_accs_of_branch_query].Rows)
				{
					// Stops at the first account that fails, leaving the accounts after it
					// uncopied, and ends the activation as failed.
					if (!AlreRenStaffs.AddBranchAccToOrion(dataRow["username"].ToString(), dataRow["pass"].ToString(), dataRow["name"].ToString(), dataRow["roles"].ToString(), Convert.ToBoolean(dataRow["for_pos"]), this.branch_code, base.Conn.Database))
					{
						throw new Exception("Идэвхижүүлж чадсангүй!");
					}
				}
			}
			else
			{
				throw new Exception("Салбар үүсгэж чадсангүй!");
			}
		}
		private void btnYesSucceedClick()
		{
			// Marks the database as changed so the caller can refresh, then closes the dialog with
			// OK.
			this.IsDBChanged = true;
			base.DialogResult = DialogResult.OK;
		}
	}
}
