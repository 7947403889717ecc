/*
 * A Windows Forms dialog for editing the guest registration settings of the active venue, in one
 * of two modes chosen when it is built. In eGuest mode it downloads a binary-serialized
 * GuestRegistrationSetup and fills a grid with one row per field, plus header and footer text. On
 * OK it writes the grid back into that object, serializes it again and uploads it. In GOS mode the
 * grid and the header and footer boxes are hidden, and only the activation message, bound to a
 * venue property, can be edited. In both modes OK then saves the venue, resets the venue cache and
 * closes the form.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;

using SdlBase;
using SdlBase.SemperWCF;
using SPMS2CRS;
#endregion

namespace WelroVex
{
	/// <summary>
	/// mRegistrationSetupInfo is the one in-memory copy of the setup: grid loading, product
	/// selection and saving all read and write it.
	/// </summary>
	public class eGuestSetup : SdlBase.FormTemplate
	{
		#region Enums

		// enum used to iterate the grid
		enum FieldIDs
		{
			// see SPMS2CRS.GuestRegistrationSetup.FieldInfo
			Title = 1,
			/// <summary>
			/// Values count up from Title = 1, so FirstName is 2, LastName 3, PassportNumber 6 and
			/// PurchaseProducts 17; grid rows are matched to these through their Tag.
			/// </summary>
			FirstName,
			LastName,
			Email,
			IDNumber,
			PassportNumber,
			HomeTelNumber,
			CellNumber,
			Nationality,
			VehicleRegNumber,
			PostalAddress,
			PostalCode,
			BirthDate,
			BusinessSource,
			ETA,
			AdditionalGuests,
			PurchaseProducts
		};

		#endregion


		#region Fields

		private System.ComponentModel.IContainer components = null;

		private bool mIsGOS = false; // true if Gos option else eGuest
		/// <summary>
		/// IDs up to 17 are fixed fields: their DisplayText is read-only in the grid and is blanked
		/// on save. Higher IDs are custom fields whose text can be edited and is saved.
		/// </summary>
		private int mSetFieldsLastID = (int)FieldIDs.PurchaseProducts; // Datagridview row with id >17 is mutable

		#endregion

		#region Constructors

		/// <summary>
		/// When the database is inactive, only the designer layout runs: mIsGOS stays false, no OK
		/// or Cancel handlers are attached and the grid is never loaded.
		/// </summary>
		public eGuestSetup(bool pDoGOS)
		{
			InitializeComponent();
			if (SdlBase.SdlDB.Active)
			{
				mIsGOS = pDoGOS;

				mActiveVenue = SdlBase.SdlDB.DBServer.GetActiveVenue();
				SulOkCancel.mOKFunc += new SulOkCancel.SulOkCancelClickFunc(OK_Clicked);
				SulOkCancel.mCancelFunc += new SulOkCancel.SulOkCancelClickFunc(Cancel_Clicked);
				if (mIsGOS)
				{
					this.Text = "Guest Online Service";
					this.eGuestGroupBox.Visible = this.HeaderRichTxb.Visible = this.FooterRichTxb.Visible = false;
					this.ActivationMessageRichTxb.BringToFront();
					this.ActivationMessageRichTxb.Dock = System.Windows.Forms.DockStyle.Top;
					this.ActivationMessageRichTxb.Height = this.Height - 90;
					// The binding lets edits in the box reach mActiveVenue, which OK_Clicked then
					// saves through SaveVenueInfo.
					this.ActivationMessageRichTxb.DataBindings.Add("Text", mActiveVenue, "GOAText");
				}
				else
				{
					this.ActivationMessageRichTxb.DataBindings.Add("Text", mActiveVenue, "eGuestTextLordalia");
					// unlimited characters in msg box
					(this.DataGridView.Columns[DisplayText.Index] as DataGridViewTextBoxColumn).MaxInputLength = Int16.MaxValue; 

					// The grid is loaded only in eGuest mode, so in GOS mode
					// mRegistrationSetupInfo stays null.
					loadEGuestDataGridView();
				}
			}
		}

		#endregion

		#region Methods


		#region Helper Methods

		// load grid view
		private void loadEGuestDataGridView()
		{
			// Rows are appended in the order of Fields, and each row's Tag holds its FieldID,
			// which the handlers and updateSetupInfoFields use to identify the row.
			getGuestRegistrationSetupInfo();
			if (mRegistrationSetupInfo != null && mRegistrationSetupInfo.Fields.Count > 0)
			{
				foreach (var field in mRegistrationSetupInfo.Fields)
				{
					// Because the grid has no passport row, and saving rebuilds Fields from the
					// grid rows, the passport entry is left out of Fields whenever a save keeps at
					// least one row.
					if (field.FieldID == (int)FieldIDs.PassportNumber)
						continue;   /// must not show

					DataGridView.Rows.Add();

					// For example, IDNumber (5) gets read-only text, while a field with ID 18 can
					// be edited.
					if (field.FieldID <= mSetFieldsLastID) // if id <= 17, we do not allow edit on textfield,  else everything is editable
						DataGridView.Rows[DataGridView.Rows.Count - 1].Cells[DisplayText.Index].ReadOnly = true;

					// The whole last-name row is locked, and lines below force its Display and
					// Enforce to true whatever the stored values are.
					if (field.FieldID == (int)FieldIDs.LastName)
						DataGridView.Rows[DataGridView.Rows.Count - 1].ReadOnly = true;


					DataGridView.Rows[DataGridView.Rows.Count - 1].Tag = field.FieldID;

					DataGridView.Rows[DataGridView.Rows.Count - 1].Cells[Display.Index].Value
						= field.FieldID == (int)FieldIDs.LastName || field.Display;

					DataGridView.Rows[DataGridView.Rows.Count - 1].Cells[Enforce.Index].Value
						= field.FieldID == (int)FieldIDs.LastName || field.Enforce;

					DataGridView.Rows[DataGridView.Rows.Count - 1].Cells[DisplayText.Index].Value = field.DisplayText;

					DataGridView.Rows[DataGridView.Rows.Count - 1].Cells[WhereSaved.Index].Value = field.WhereSaved;

					// populate this with select products if index is @ 17
					if (field.FieldID == (int)FieldIDs.PurchaseProducts)
					{
						// This placeholder cell is the target that CellContentClick watches to
						// open the product selection.
						DataGridView.Rows[DataGridView.Rows.Count - 1].Cells[PossibleValues.Index].Value = "Select Products";
						DataGridView.Rows[DataGridView.Rows.Count - 1].Cells[PossibleValues.Index].Style.BackColor = Color.Gainsboro;
						DataGridView.Rows[DataGridView.Rows.Count - 1].Cells[PossibleValues.Index].Style.Alignment =
							DataGridViewContentAlignment.MiddleCenter;
					}
				}

				// These columns are made read-only only after all rows have been added.
				DataGridView.Columns[WhereSaved.Index].ReadOnly = true;
				DataGridView.Columns[PossibleValues.Index].ReadOnly = true;

				foreach (DataGridViewColumn column in this.DataGridView.Columns)
					column.SortMode = DataGridViewColumnSortMode.NotSortable;


				this.HeaderRichTxb.Text = mRegistrationSetupInfo.HeaderAndFooter.Header;
				this.FooterRichTxb.Text = mRegistrationSetupInfo.HeaderAndFooter.Footer;
			}
			else
			{
				// Reached when the download failed or returned no fields. After an exception the
				// user also sees the download error first. With OK disabled, nothing can be
				// written back.
				MessageBox.Show(this, "No Guest Registration Setup Info !", "Lordalia", MessageBoxButtons.OK, MessageBoxIcon.Error);
				this.SulOkCancel.OKButton.Enabled = false;
			}
		}

		// retrieves the setup info from DB
		private void getGuestRegistrationSetupInfo()
		{
			try
			{
				// The field is cleared first so that any failure leaves null, which
				// loadEGuestDataGridView treats as no setup info.
				mRegistrationSetupInfo = null;

				byte[] RegSetupInfo = null;
				if (SdlBase.SdlDB.GuestAPI.DownloadGuestRegistrationSetupInfo(mActiveVenue.VenueID, ref RegSetupInfo))
				{
					MemoryStream stream = new MemoryStream(RegSetupInfo);
					BinaryFormatter formatter = new BinaryFormatter();
					// The binder resolves the serialized type names during deserialization.
					formatter.Binder = new DownloadBinder();
					// If the stream holds another type, the cast throws and is handled by the
					// catch below.
					mRegistrationSetupInfo = (GuestRegistrationSetup)formatter.Deserialize(stream);
					stream.Close();
				}
			}
			catch (Exception ex)
			{
				mRegistrationSetupInfo = null;
				SdlBase.SdlDB.WriteLog("Could not Download Guest Registration Setup Info !" + ex, SdlBase.SdlDB.LogType.Security);
				MessageBox.Show(this, "Could not Download Guest Registration Setup Info !", "Lordalia", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		// toggles the display and enforce checkbox if display is unticked
		private void DataGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
		{
			// A row index of -1 is the header row and is ignored.
			if (e.RowIndex > -1)
			{
				int fieldID = Convert.ToInt32(DataGridView.Rows[e.RowIndex].Tag);
				// The last-name row is recognised either by its Tag or by the text in its
				// DisplayText cell (index 2).
				if (fieldID == (int)FieldIDs.LastName || DataGridView.Rows[e.RowIndex].Cells[2].Value.ToString() == "Last Name")
					return;

				// Indexes 0 and 1 are the Display and Enforce columns, in the order they are added
				// in InitializeComponent.
				bool displayValue = Convert.ToBoolean(DataGridView.Rows[e.RowIndex].Cells[0].Value);

				if (e.ColumnIndex == 0)// for display
				{
					// A click on Display while it still reads ticked clears Enforce, so unticking
					// Display also unticks Enforce.
					if (displayValue)
						DataGridView.Rows[e.RowIndex].Cells[1].Value = false;
				}
				
				if (e.ColumnIndex == 1) // for enforce
				{
					if (!displayValue)
					{
						DataGridView.Rows[e.RowIndex].Cells[1].Value = false;
						// Mono has no editing control for a check box cell to refresh: its edit is given up instead.
						DataGridView.CancelEdit();
					}
				}

				// open product list if users opts to edit
				if (fieldID == (int)FieldIDs.PurchaseProducts && 
					e.ColumnIndex == PossibleValues.Index)
						openProductSelect();
			}
		}

		// opens the product selection, and updates the products
		private void openProductSelect()
		{
			// The dialog receives the current product list. Afterwards Products is cleared and is
			// replaced only when the dialog returns at least one product.
			var form = new EGuestProducts( mRegistrationSetupInfo.Products);
			form.ShowDialog();
			mRegistrationSetupInfo.Products.Clear();
			if (form.eGuestProducts.Count > 0)
				mRegistrationSetupInfo.Products = form.eGuestProducts;
		}

		// clears the enforce on double click
		private void DataGridView_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			// The last-name row is recognised here by its position, the third row, rather than by
			// its Tag.
			if (e.RowIndex == 2 || e.RowIndex < 0) // for lastname
				return;

			DataGridView.Rows[e.RowIndex].Cells[1].Value = false;
			DataGridView.CancelEdit();
		}

		private void tickAllGuestRegistrationFormButton_Click(object sender, EventArgs e)
		{
			// Ticks both boxes on every row, including the locked last-name row. CancelEdit drops
			// any pending checkbox edit so that the values set here show.
			if (this.DataGridView.Rows.Count > 0)
			{
				foreach (DataGridViewRow row in this.DataGridView.Rows)
				{
					row.Cells[0].Value = true;
					row.Cells[1].Value = true;
				}
				this.DataGridView.CancelEdit();
			}
		}

		private void unTickAllGuestRegistrationFormButton_Click(object sender, EventArgs e)
		{
			if (this.DataGridView.Rows.Count > 0)
			{
				foreach (DataGridViewRow row in this.DataGridView.Rows)
				{
					// The last-name row is skipped so it stays ticked.
					int fieldID = Convert.ToInt32(row.Tag);
					if (fieldID == (int)FieldIDs.LastName || row.Cells[2].Value.ToString() == "Last Name")
						continue;

					row.Cells[0].Value = false;
					row.Cells[1].Value = false;
				}
				this.DataGridView.CancelEdit();
			}
		}
		#endregion

		#region Main Actions

		// saves the data saved --- update registration setup 
		private void OK_Clicked()
		{
			// GOS mode skips the setup upload; the venue save below runs in both modes.
			if (!mIsGOS)
			{
				if (mRegistrationSetupInfo != null || 
					(mRegistrationSetupInfo.Fields.Count > 0 && this.DataGridView.Rows.Count > 0))
				{
					// The grid is copied into the object before serialization, so the upload
					// carries the user's edits.
					updateSetupInfoFields();

					try
					{
						MemoryStream serializationStream = new MemoryStream();
						BinaryFormatter formatter = new BinaryFormatter();
						formatter.Serialize(serializationStream, mRegistrationSetupInfo);
						// MemoryStream.ToArray still returns the contents after Close.
						serializationStream.Close();
						byte[] RegSetupInfoBuffer = serializationStream.ToArray();

						// A failed upload only shows a message: the venue is still saved and the
						// form still closes.
						if (!SdlBase.SdlDB.GuestAPI.SaveGuestRegistrationSetupInfo(RegSetupInfoBuffer))
							MessageBox.Show(this, "Could not Save Guest Registration Setup Info !", "Lordalia",
								MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					catch (Exception ex)
					{
						mRegistrationSetupInfo = null;
						SdlBase.SdlDB.WriteLog("Could not Save Guest Registration Setup Info !" + ex,
							SdlBase.SdlDB.LogType.Security);
						MessageBox.Show(this, "Could not Save Guest Registration Setup Info !", "Lordalia",
							MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
			}

			SdlBase.SdlDB.DBServer.SaveVenueInfo(ref mActiveVenue);
			SdlCache.ResetVenue();

			this.Close();
		}

		// filter all mutable datagrid rows (where id>17) containing texfields to assign in Infofields list for saving 
		void updateSetupInfoFields()
		{
			// Fields is rebuilt from scratch in grid order rather than patched in place.
			var datagridView_details = new List<GuestRegistrationSetup.FieldInfo>();
			GuestRegistrationSetup.FieldInfo info = new GuestRegistrationSetup.FieldInfo();

			if (this.DataGridView.Rows.Count > 0)
			{
				foreach (DataGridViewRow row in this.DataGridView.Rows)
				{
					int id = Convert.ToInt32(row.Tag);
					string displayText = string.Empty;

					if (row.Cells[DisplayText.Index].Value == null || 
						row.Cells[DisplayText.Index].Value == DBNull.Value)
						displayText = string.Empty;
					else
						displayText = row.Cells[DisplayText.Index].Value.ToString();


					// we dont save in infofile if display text is null or empty
					if (String.IsNullOrEmpty(displayText))
						continue;

					// we dont save textfields with (id<=17) in Info list
					//	except field data (having display and enforce check box) e.g FSeedDisplay 
					if (id <= mSetFieldsLastID)
						displayText = string.Empty;

					// For example, Email (4) with the text "E-mail" is kept, with its checkboxes
					// and empty text. A row with ID 20 and the text "Room pref" keeps its text. A
					// row with empty text is dropped entirely, ticks included.
					info = new GuestRegistrationSetup.FieldInfo
					{
						FieldID = id,
						Display = Convert.ToBoolean(row.Cells[Display.Index].Value),
						Enforce = Convert.ToBoolean(row.Cells[Enforce.Index].Value),
						DisplayText = displayText
					};

					datagridView_details.Add(info);
				}
			}

			// When no row qualifies, the previous Fields list is left unchanged.
			if(datagridView_details.Count>0)
				mRegistrationSetupInfo.Fields = datagridView_details;

			// Header and footer are always replaced, trimmed of surrounding whitespace.
			GuestRegistrationSetup.HeadFoot headFoot = new GuestRegistrationSetup.HeadFoot
			{
				Header = HeaderRichTxb.Text.Trim(),
				Footer = FooterRichTxb.Text.Trim()
			};

			mRegistrationSetupInfo.HeaderAndFooter = headFoot;
		}

		// just closes the dataform
		private void Cancel_Clicked() { 
            // Closes without calling any save.
            Close();
        }

		#endregion

		#endregion

		#region boilerplate

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The column order set here fixes indexes 0 to 4, which the handlers use as literal cell
		/// indexes. With EditOnEnter, a cell enters edit mode as soon as it is selected.
		/// </summary>
		private void InitializeComponent()
		{
			this.SulOkCancel = new WelroVex.SulOkCancel();
			this.ActivationMessageLbl = new System.Windows.Forms.Label();
			this.ActivationMessageRichTxb = new System.Windows.Forms.RichTextBox();
			this.HeaderTextLbl = new System.Windows.Forms.Label();
			this.FooterTextLbl = new System.Windows.Forms.Label();
			this.FooterRichTxb = new System.Windows.Forms.RichTextBox();
			this.HeaderRichTxb = new System.Windows.Forms.RichTextBox();
			this.eGuestGroupBox = new System.Windows.Forms.GroupBox();
			this.tickAllGuestRegistrationFormButton = new System.Windows.Forms.Button();
			this.unTickAllGuestRegistrationFormButton = new System.Windows.Forms.Button();
			this.DataGridView = new System.Windows.Forms.DataGridView();
			this.Display = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.Enforce = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.DisplayText = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.WhereSaved = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.PossibleValues = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.eGuestGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.DataGridView)).BeginInit();
			this.SuspendLayout();
			// 
			// SulOkCancel
			// 
			this.SulOkCancel.Changed = false;
			this.SulOkCancel.Location = new System.Drawing.Point(519, 607);
			this.SulOkCancel.Name = "SulOkCancel";
			this.SulOkCancel.Size = new System.Drawing.Size(170, 25);
			this.SulOkCancel.TabIndex = 5;
			// 
			// ActivationMessageLbl
			// 
			this.ActivationMessageLbl.AutoSize = true;
			this.ActivationMessageLbl.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.ActivationMessageLbl.Location = new System.Drawing.Point(20, 548);
			this.ActivationMessageLbl.Name = "ActivationMessageLbl";
			this.ActivationMessageLbl.Size = new System.Drawing.Size(109, 13);
			this.ActivationMessageLbl.TabIndex = 48;
			this.ActivationMessageLbl.Text = "Activation Message : ";
			// 
			// ActivationMessageRichTxb
			// 
			this.ActivationMessageRichTxb.Location = new System.Drawing.Point(135, 545);
			this.ActivationMessageRichTxb.Name = "ActivationMessageRichTxb";
			this.ActivationMessageRichTxb.Size = new System.Drawing.Size(554, 56);
			this.ActivationMessageRichTxb.TabIndex = 47;
			this.ActivationMessageRichTxb.Text = "";
			// 
			// HeaderTextLbl
			// 
			this.HeaderTextLbl.AutoSize = true;
			this.HeaderTextLbl.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.HeaderTextLbl.Location = new System.Drawing.Point(54, 424);
			this.HeaderTextLbl.Name = "HeaderTextLbl";
			this.HeaderTextLbl.Size = new System.Drawing.Size(75, 13);
			this.HeaderTextLbl.TabIndex = 50;
			this.HeaderTextLbl.Text = "Header Text : ";
			// 
			// FooterTextLbl
			// 
			this.FooterTextLbl.AutoSize = true;
			this.FooterTextLbl.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.FooterTextLbl.Location = new System.Drawing.Point(59, 486);
			this.FooterTextLbl.Name = "FooterTextLbl";
			this.FooterTextLbl.Size = new System.Drawing.Size(70, 13);
			this.FooterTextLbl.TabIndex = 52;
			this.FooterTextLbl.Text = "Footer Text : ";
			// 
			// FooterRichTxb
			// 
			this.FooterRichTxb.Location = new System.Drawing.Point(135, 483);
			this.FooterRichTxb.Name = "FooterRichTxb";
			this.FooterRichTxb.Size = new System.Drawing.Size(554, 56);
			this.FooterRichTxb.TabIndex = 53;
			this.FooterRichTxb.Text = "";
			// 
			// HeaderRichTxb
			// 
			this.HeaderRichTxb.Location = new System.Drawing.Point(135, 421);
			this.HeaderRichTxb.Name = "HeaderRichTxb";
			this.HeaderRichTxb.Size = new System.Drawing.Size(554, 56);
			this.HeaderRichTxb.TabIndex = 54;
			this.HeaderRichTxb.Text = "";
			// 
			// eGuestGroupBox
			// 
			this.eGuestGroupBox.Controls.Add(this.tickAllGuestRegistrationFormButton);
			this.eGuestGroupBox.Controls.Add(this.unTickAllGuestRegistrationFormButton);
			this.eGuestGroupBox.Controls.Add(this.DataGridView);
			this.eGuestGroupBox.Location = new System.Drawing.Point(15, 12);
			this.eGuestGroupBox.Name = "eGuestGroupBox";
			this.eGuestGroupBox.Size = new System.Drawing.Size(674, 403);
			this.eGuestGroupBox.TabIndex = 55;
			this.eGuestGroupBox.TabStop = false;
			this.eGuestGroupBox.Text = "Set Field Properties For eGuest";
			// 
			// tickAllGuestRegistrationFormButton
			// 
			this.tickAllGuestRegistrationFormButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tickAllGuestRegistrationFormButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.tickAllGuestRegistrationFormButton.Location = new System.Drawing.Point(504, 374);
			this.tickAllGuestRegistrationFormButton.Name = "tickAllGuestRegistrationFormButton";
			this.tickAllGuestRegistrationFormButton.Size = new System.Drawing.Size(75, 23);
			this.tickAllGuestRegistrationFormButton.TabIndex = 2;
			this.tickAllGuestRegistrationFormButton.Text = "Tick All";
			this.tickAllGuestRegistrationFormButton.UseVisualStyleBackColor = true;
			this.tickAllGuestRegistrationFormButton.Click += new System.EventHandler(this.tickAllGuestRegistrationFormButton_Click);
			// 
			// unTickAllGuestRegistrationFormButton
			// 
			this.unTickAllGuestRegistrationFormButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.unTickAllGuestRegistrationFormButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.unTickAllGuestRegistrationFormButton.Location = new System.Drawing.Point(585, 374);
			this.unTickAllGuestRegistrationFormButton.Name = "unTickAllGuestRegistrationFormButton";
			this.unTickAllGuestRegistrationFormButton.Size = new System.Drawing.Size(75, 23);
			this.unTickAllGuestRegistrationFormButton.TabIndex = 1;
			this.unTickAllGuestRegistrationFormButton.Text = "Un-tick All";
			this.unTickAllGuestRegistrationFormButton.UseVisualStyleBackColor = true;
			this.unTickAllGuestRegistrationFormButton.Click += new System.EventHandler(this.unTickAllGuestRegistrationFormButton_Click);
			// 
			// DataGridView
			// 
			this.DataGridView.AllowUserToAddRows = false;
			this.DataGridView.AllowUserToDeleteRows = false;
			this.DataGridView.AllowUserToResizeColumns = false;
			this.DataGridView.AllowUserToResizeRows = false;
			this.DataGridView.BackgroundColor = System.Drawing.SystemColors.Window;
			this.DataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.DataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Display,
            this.Enforce,
            this.DisplayText,
            this.WhereSaved,
            this.PossibleValues});
			this.DataGridView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
			this.DataGridView.GridColor = System.Drawing.SystemColors.Window;
			this.DataGridView.Location = new System.Drawing.Point(6, 20);
			this.DataGridView.MultiSelect = false;
			this.DataGridView.Name = "DataGridView";
			this.DataGridView.RowHeadersVisible = false;
			this.DataGridView.Size = new System.Drawing.Size(660, 348);
			this.DataGridView.TabIndex = 0;
			this.DataGridView.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridView_CellContentClick);
			this.DataGridView.CellContentDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridView_CellContentDoubleClick);
			// 
			// Display
			// 
			this.Display.Frozen = true;
			this.Display.HeaderText = "Display";
			this.Display.Name = "Display";
			this.Display.Width = 50;
			// 
			// Enforce
			// 
			this.Enforce.Frozen = true;
			this.Enforce.HeaderText = "Enforce";
			this.Enforce.Name = "Enforce";
			this.Enforce.Width = 50;
			// 
			// DisplayText
			// 
			this.DisplayText.Frozen = true;
			this.DisplayText.HeaderText = "DisplayText";
			this.DisplayText.Name = "DisplayText";
			this.DisplayText.Width = 170;
			// 
			// WhereSaved
			// 
			this.WhereSaved.Frozen = true;
			this.WhereSaved.HeaderText = "Where Is it Saved";
			this.WhereSaved.Name = "WhereSaved";
			this.WhereSaved.Width = 150;
			// 
			// PossibleValues
			// 
			this.PossibleValues.Frozen = true;
			this.PossibleValues.HeaderText = "";
			this.PossibleValues.Name = "PossibleValues";
			this.PossibleValues.ReadOnly = true;
			// 
			// eGuestSetup
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(704, 642);
			this.Controls.Add(this.eGuestGroupBox);
			this.Controls.Add(this.HeaderRichTxb);
			this.Controls.Add(this.FooterRichTxb);
			this.Controls.Add(this.FooterTextLbl);
			this.Controls.Add(this.HeaderTextLbl);
			this.Controls.Add(this.ActivationMessageLbl);
			this.Controls.Add(this.ActivationMessageRichTxb);
			this.Controls.Add(this.SulOkCancel);
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(712, 673);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(712, 673);
			this.Name = "eGuestSetup";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "eGuest Setup";
			this.eGuestGroupBox.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.DataGridView)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		private SulOkCancel SulOkCancel;
		private System.Windows.Forms.Label ActivationMessageLbl;
		private System.Windows.Forms.RichTextBox ActivationMessageRichTxb;
		private System.Windows.Forms.Label HeaderTextLbl;
		private System.Windows.Forms.Label FooterTextLbl;
		private System.Windows.Forms.RichTextBox FooterRichTxb;
		private System.Windows.Forms.RichTextBox HeaderRichTxb;
		private System.Windows.Forms.GroupBox eGuestGroupBox;
		private System.Windows.Forms.Button tickAllGuestRegistrationFormButton;
		private System.Windows.Forms.Button unTickAllGuestRegistrationFormButton;
		private System.Windows.Forms.DataGridView DataGridView;

		///  custom data
		SdlVenueInfo mActiveVenue = null;
		private System.Windows.Forms.DataGridViewCheckBoxColumn Display;
		private System.Windows.Forms.DataGridViewCheckBoxColumn Enforce;
		private System.Windows.Forms.DataGridViewTextBoxColumn DisplayText;
		private System.Windows.Forms.DataGridViewTextBoxColumn WhereSaved;
		private System.Windows.Forms.DataGridViewTextBoxColumn PossibleValues;
		/// <summary>
		/// Stays null until a download succeeds, is set only in eGuest mode, and is cleared again
		/// when a save throws.
		/// </summary>
		GuestRegistrationSetup mRegistrationSetupInfo = null;

		#endregion
	}
}
