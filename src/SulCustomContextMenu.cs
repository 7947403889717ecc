/*
 * Builds a right-click menu for one reservation and shows it as soon as the control is
 * constructed. The constructor loads the reservation and its contact and enables or removes items
 * based on group membership, status and agent. It then displays the menu at the given point. Click
 * handlers check permissions and either call host-supplied static events or work directly through
 * SdlDB.DBServer and dialogs. Handlers share mRes and mContact, which some reload or change and
 * save. Most handlers end with performRefresh so the host can redraw.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using ShInterface;
using ShMSOffice;
using SdlBase;
using SdlBase.SemperWCF;
using SdlBase.SemperWCF.Enums;

namespace WelroVex
{
	/// <summary>
	/// The control itself has no visible content of its own; it is the owner passed as `this` to
	/// every dialog and message box opened from the menu.
	/// </summary>
	public class SulCustomContextMenu : UserControl
	{
		/// <summary>
		/// These are the signatures the host supplies through the static events below; the ids
		/// passed are either this reservation's id or its group folio id, as each handler shows.
		/// </summary>
		public delegate void moveBookingFunc();
		/// <summary>
		/// accountID is the agent id for a company charge or -1 for a guest charge; charge() passes
		/// false for autoCharge in both cases.
		/// </summary>
		public delegate void openChargeFunc(SdhReservation res, int accountID, bool autoCharge);
		public delegate void openGroupFunc(int groupResID);
		public delegate void openGroupListFunc(int reservationID);
		public delegate void openResFunc(int reservationID);
		public delegate void openTranFunc(int reservationID);
		public delegate void manageGroupFunc(int groupResID);
		public delegate void refreshFunc();

		#region Lordalia Services
		/// <summary>
		/// The events are static, so every menu instance shares the same subscribers. Every handler
		/// checks its event for null first, so an action whose event has no subscriber does
		/// nothing.
		/// </summary>
		public static event openResFunc callerResFunc = null;
		public static event manageGroupFunc callerManageGroupFunc = null;
		public static event openTranFunc callerTranFunc = null;
		public static event openGroupFunc callerGroupFunc = null;
		public static event openGroupListFunc callerGroupListFunc = null;
		public static event openChargeFunc callerChargeFunc = null;
		public static event moveBookingFunc callerMoveBookingFunc = null;
		public static event refreshFunc callerRefreshFunc = null;
		#endregion
		#region Global Variables

		/// <summary>
		/// This is the reservation every handler acts on. It is loaded in the constructor and
		/// reloaded by add-to-group. Several handlers change it and save it, so later clicks on the
		/// same instance see those changes.
		/// </summary>
		private SdhReservation mRes = null;
		/// <summary>
		/// This is the contact of mRes. The guest-name change reloads it; the guest document and
		/// invoice paths read its ContactID.
		/// </summary>
		private SdlContact mContact = null;
		/// <summary>
		/// This is a field initializer, so it runs before the constructor body, and therefore
		/// before both InitializeComponent and the SdlDB.Active check.
		/// </summary>
		private SdlVenueInfo mActiveVenue = SdlDB.DBServer.GetActiveVenue();
		#endregion
		/// <summary>
		/// This is the menu actually shown. The numbered menuItem fields with text "-" are
		/// separators; menuItem7, menuItem2 and menuItem3 only hold submenus.
		/// </summary>
		private System.Windows.Forms.ContextMenu ReserContextMenu;
		private System.Windows.Forms.MenuItem menuItemGuestName;
		private System.Windows.Forms.MenuItem menuItem18;
		private System.Windows.Forms.MenuItem menuItem7;
		private System.Windows.Forms.MenuItem menuItemOpenRes;
		private System.Windows.Forms.MenuItem menuItemOpenTran;
		private System.Windows.Forms.MenuItem menuItemOpenGrpRes;
		private System.Windows.Forms.MenuItem menuItemOpenGrpTran;
		private System.Windows.Forms.MenuItem menuItem19;
		private System.Windows.Forms.MenuItem menuItemChgGuest;
		private System.Windows.Forms.MenuItem menuItemChgComp;
		private System.Windows.Forms.MenuItem menuItemPayment;
		private System.Windows.Forms.MenuItem menuItemPayGuest;
		private System.Windows.Forms.MenuItem menuItemPayComp;
		private System.Windows.Forms.MenuItem menuItemExpense;
		private System.Windows.Forms.MenuItem menuItemExpGuest;
		private System.Windows.Forms.MenuItem menuItemExpComp;
		private System.Windows.Forms.MenuItem menuItem20;
		private System.Windows.Forms.MenuItem menuItemProForma;
		private System.Windows.Forms.MenuItem menuItemPrintGuest;
		private System.Windows.Forms.MenuItem menuItemPrintComp;
		private System.Windows.Forms.MenuItem menuItem24;
		private System.Windows.Forms.MenuItem menuItemMoveRes;
		private System.Windows.Forms.MenuItem menuItemMoveSingleRes;
		private System.Windows.Forms.MenuItem menuItemMoveGroupRes;
		private System.Windows.Forms.MenuItem menuItem28;
		private System.Windows.Forms.MenuItem menuItemAddToGroup;
		private System.Windows.Forms.MenuItem menuItemConvToGroup;
		private System.Windows.Forms.MenuItem menuItem29;
		private System.Windows.Forms.MenuItem menuItemMakeMaster;
		private System.Windows.Forms.MenuItem menuItemRemoveFromGroup;
		private System.Windows.Forms.MenuItem menuItem32;
		private System.Windows.Forms.MenuItem menuItemOpenGroup;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem menuItemOpenGuestDoc;
		private System.Windows.Forms.MenuItem menuItemOpenCompDoc;
		private System.Windows.Forms.MenuItem menuItemOpenGroupGuestDoc;
		private System.Windows.Forms.MenuItem menuItemOpenGroupCompDoc;
		private System.Windows.Forms.MenuItem menuItemNoShow;
		private System.Windows.Forms.MenuItem menuItemInvoice;
		private System.Windows.Forms.MenuItem menuItemPrintGuestInvoice;
		private System.Windows.Forms.MenuItem menuItemPrintCompInvoice;
		private System.Windows.Forms.MenuItem menuItemSMSGuest;
		private System.Windows.Forms.MenuItem menuItemSMSGroup;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem menuItemManageGroup;
		private System.Windows.Forms.MenuItem menuItemKeyCard;
		private System.Windows.Forms.MenuItem menuItemCharge;
		private System.Windows.Forms.MenuItem menuItemCancelRes;
		/// <summary>
		/// InitializeComponent never assigns this, so it stays null and Dispose skips it.
		/// </summary>
		private System.ComponentModel.Container components = null;

		#region Initialisation
		/// <summary>
		/// The order is fixed: build the items, load the data, set enable states, let doDisable
		/// override them, trim the move submenu, then show. When the database is inactive the
		/// method returns before loading anything, and the menu is never shown.
		/// </summary>
		public SulCustomContextMenu(int reserID, bool showMoveBooking, Control control, Point pos)
		{
			InitializeComponent();

            if (!SdlDB.Active) return;

			// Both loads are needed by nearly every handler and by doDisable, which reads AgentID,
			// NoMove, ReservationStatusID and GroupReservationFolio.
			mRes = SdlDB.DBServer.LoadReservation1(reserID);
			mContact = SdlDB.DBServer.LoadContact(mRes.ContactID);

			// A folio above zero marks membership of a group. For example, folio 90 disables add
			// and convert, while folio -1 or 0 disables the five group-only items instead.
			if (mRes.GroupReservationFolio > 0)
			{
				this.menuItemAddToGroup.Enabled = false;
				this.menuItemConvToGroup.Enabled = false;
			}
			else
			{
				this.menuItemMakeMaster.Enabled = false;
				this.menuItemRemoveFromGroup.Enabled = false;
				this.menuItemOpenGroup.Enabled = false;
				this.menuItemSMSGroup.Enabled = false;
				this.menuItemManageGroup.Enabled = false;
			}

			this.menuItemKeyCard.Enabled = SolberexVingCardInterface.SolberexVingCardInterface.KeyCardActive(mActiveVenue);
			// This is set before doDisable so that NoMove or status 3 or 4 can still switch it off
			// afterwards; reversing the two calls would let showMoveBooking re-enable it.
			this.menuItemMoveRes.Enabled = showMoveBooking;

			doDisable();

			// Any reservation that is not its own group master loses both move sub-items, for
			// example id 100 with folio 90 or -1. Move Reservation then has no children, so
			// choosing it raises menuItemMoveRes_Click. The master (id 90, folio 90) keeps the
			// submenu, and doDisable enables its group entry.
			if (mRes.GroupReservationFolio != mRes.ReservationID)
			{
				this.menuItemMoveRes.MenuItems.Remove(menuItemMoveGroupRes);
				this.menuItemMoveRes.MenuItems.Remove(menuItemMoveSingleRes);
			}

			// pos is relative to control, not to the screen.
			ReserContextMenu.Show(control,pos);
		}
		#endregion
		#region Clean up
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion
		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.ReserContextMenu = new System.Windows.Forms.ContextMenu();
			this.menuItemGuestName = new System.Windows.Forms.MenuItem();
			this.menuItemKeyCard = new System.Windows.Forms.MenuItem();
			this.menuItem18 = new System.Windows.Forms.MenuItem();
			this.menuItem7 = new System.Windows.Forms.MenuItem();
			this.menuItemOpenRes = new System.Windows.Forms.MenuItem();
			this.menuItemOpenTran = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.menuItemOpenGuestDoc = new System.Windows.Forms.MenuItem();
			this.menuItemOpenCompDoc = new System.Windows.Forms.MenuItem();
			this.menuItemOpenGroup = new System.Windows.Forms.MenuItem();
			this.menuItemOpenGrpRes = new System.Windows.Forms.MenuItem();
			this.menuItemOpenGrpTran = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.menuItemOpenGroupGuestDoc = new System.Windows.Forms.MenuItem();
			this.menuItemOpenGroupCompDoc = new System.Windows.Forms.MenuItem();
			this.menuItemManageGroup = new System.Windows.Forms.MenuItem();
			this.menuItem19 = new System.Windows.Forms.MenuItem();
			this.menuItemSMSGuest = new System.Windows.Forms.MenuItem();
			this.menuItemSMSGroup = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.menuItemCharge = new System.Windows.Forms.MenuItem();
			this.menuItemChgGuest = new System.Windows.Forms.MenuItem();
			this.menuItemChgComp = new System.Windows.Forms.MenuItem();
			this.menuItemPayment = new System.Windows.Forms.MenuItem();
			this.menuItemPayGuest = new System.Windows.Forms.MenuItem();
			this.menuItemPayComp = new System.Windows.Forms.MenuItem();
			this.menuItemExpense = new System.Windows.Forms.MenuItem();
			this.menuItemExpGuest = new System.Windows.Forms.MenuItem();
			this.menuItemExpComp = new System.Windows.Forms.MenuItem();
			this.menuItem20 = new System.Windows.Forms.MenuItem();
			this.menuItemProForma = new System.Windows.Forms.MenuItem();
			this.menuItemPrintGuest = new System.Windows.Forms.MenuItem();
			this.menuItemPrintComp = new System.Windows.Forms.MenuItem();
			this.menuItemInvoice = new System.Windows.Forms.MenuItem();
			this.menuItemPrintGuestInvoice = new System.Windows.Forms.MenuItem();
			this.menuItemPrintCompInvoice = new System.Windows.Forms.MenuItem();
			this.menuItem24 = new System.Windows.Forms.MenuItem();
			this.menuItemMoveRes = new System.Windows.Forms.MenuItem();
			this.menuItemMoveSingleRes = new System.Windows.Forms.MenuItem();
			this.menuItemMoveGroupRes = new System.Windows.Forms.MenuItem();
			this.menuItem28 = new System.Windows.Forms.MenuItem();
			this.menuItemAddToGroup = new System.Windows.Forms.MenuItem();
			this.menuItemConvToGroup = new System.Windows.Forms.MenuItem();
			this.menuItem29 = new System.Windows.Forms.MenuItem();
			this.menuItemMakeMaster = new System.Windows.Forms.MenuItem();
			this.menuItemRemoveFromGroup = new System.Windows.Forms.MenuItem();
			this.menuItem32 = new System.Windows.Forms.MenuItem();
			this.menuItemNoShow = new System.Windows.Forms.MenuItem();
			this.menuItemCancelRes = new System.Windows.Forms.MenuItem();
			this.SuspendLayout();
			// 
			// ReserContextMenu
			// 
			this.ReserContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemGuestName,
            this.menuItemKeyCard,
            this.menuItem18,
            this.menuItem7,
            this.menuItemOpenGroup,
            this.menuItemManageGroup,
            this.menuItem19,
            this.menuItemSMSGuest,
            this.menuItemSMSGroup,
            this.menuItem4,
            this.menuItemCharge,
            this.menuItemPayment,
            this.menuItemExpense,
            this.menuItem20,
            this.menuItemProForma,
            this.menuItemInvoice,
            this.menuItem24,
            this.menuItemMoveRes,
            this.menuItem28,
            this.menuItemAddToGroup,
            this.menuItemConvToGroup,
            this.menuItem29,
            this.menuItemMakeMaster,
            this.menuItemRemoveFromGroup,
            this.menuItem32,
            this.menuItemNoShow,
            this.menuItemCancelRes});
			// 
			// menuItemGuestName
			// 
			this.menuItemGuestName.Index = 0;
			this.menuItemGuestName.Text = "Change Guest Name";
			this.menuItemGuestName.Click += new System.EventHandler(this.menuItemGuestName_Click);
			// 
			// menuItemKeyCard
			// 
			this.menuItemKeyCard.Index = 1;
			this.menuItemKeyCard.Text = "Cut Keycard";
			this.menuItemKeyCard.Click += new System.EventHandler(this.menuItemKeyCard_Click);
			// 
			// menuItem18
			// 
			this.menuItem18.Index = 2;
			this.menuItem18.Text = "-";
			// 
			// menuItem7
			// 
			this.menuItem7.Index = 3;
			this.menuItem7.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemOpenRes,
            this.menuItemOpenTran,
            this.menuItem2});
			this.menuItem7.Text = "Open Guest";
			// 
			// menuItemOpenRes
			// 
			this.menuItemOpenRes.Index = 0;
			this.menuItemOpenRes.Text = "Reservation";
			this.menuItemOpenRes.Click += new System.EventHandler(this.menuItemOpenRes_Click);
			// 
			// menuItemOpenTran
			// 
			this.menuItemOpenTran.Index = 1;
			this.menuItemOpenTran.Text = "Transactions";
			this.menuItemOpenTran.Click += new System.EventHandler(this.menuItemOpenTran_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 2;
			this.menuItem2.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemOpenGuestDoc,
            this.menuItemOpenCompDoc});
			this.menuItem2.Text = "Correspondence";
			// 
			// menuItemOpenGuestDoc
			// 
			this.menuItemOpenGuestDoc.Index = 0;
			this.menuItemOpenGuestDoc.Text = "Guest";
			this.menuItemOpenGuestDoc.Click += new System.EventHandler(this.menuItemOpenGuestDoc_Click);
			// 
			// menuItemOpenCompDoc
			// 
			this.menuItemOpenCompDoc.Index = 1;
			this.menuItemOpenCompDoc.Text = "Company";
			this.menuItemOpenCompDoc.Click += new System.EventHandler(this.menuItemOpenCompDoc_Click);
			// 
			// menuItemOpenGroup
			// 
			this.menuItemOpenGroup.Index = 4;
			this.menuItemOpenGroup.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemOpenGrpRes,
            this.menuItemOpenGrpTran,
            this.menuItem3});
			this.menuItemOpenGroup.Text = "Open Group";
			// 
			// menuItemOpenGrpRes
			// 
			this.menuItemOpenGrpRes.Index = 0;
			this.menuItemOpenGrpRes.Text = "Reservation";
			this.menuItemOpenGrpRes.Click += new System.EventHandler(this.menuItemOpenGrpRes_Click);
			// 
			// menuItemOpenGrpTran
			// 
			this.menuItemOpenGrpTran.Index = 1;
			this.menuItemOpenGrpTran.Text = "Transactions";
			this.menuItemOpenGrpTran.Click += new System.EventHandler(this.menuItemOpenGrpTran_Click);
			// 
			// menuItem3
			// 
			this.menuItem3.Index = 2;
			this.menuItem3.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemOpenGroupGuestDoc,
            this.menuItemOpenGroupCompDoc});
			this.menuItem3.Text = "Correspondence";
			// 
			// menuItemOpenGroupGuestDoc
			// 
			this.menuItemOpenGroupGuestDoc.Index = 0;
			this.menuItemOpenGroupGuestDoc.Text = "Guest";
			this.menuItemOpenGroupGuestDoc.Click += new System.EventHandler(this.menuItemOpenGroupGuestDoc_Click);
			// 
			// menuItemOpenGroupCompDoc
			// 
			this.menuItemOpenGroupCompDoc.Index = 1;
			this.menuItemOpenGroupCompDoc.Text = "Company";
			this.menuItemOpenGroupCompDoc.Click += new System.EventHandler(this.menuItemOpenGroupCompDoc_Click);
			// 
			// menuItemManageGroup
			// 
			this.menuItemManageGroup.Index = 5;
			this.menuItemManageGroup.Text = "Manage Group";
			this.menuItemManageGroup.Click += new System.EventHandler(this.menuItemManageGroup_Click);
			// 
			// menuItem19
			// 
			this.menuItem19.Index = 6;
			this.menuItem19.Text = "-";
			// 
			// menuItemSMSGuest
			// 
			this.menuItemSMSGuest.Index = 7;
			this.menuItemSMSGuest.Text = "SMS Guest";
			this.menuItemSMSGuest.Click += new System.EventHandler(this.menuItemSMSGuest_Click);
			// 
			// menuItemSMSGroup
			// 
			this.menuItemSMSGroup.Index = 8;
			this.menuItemSMSGroup.Text = "SMS Group";
			this.menuItemSMSGroup.Click += new System.EventHandler(this.menuItemSMSGroup_Click);
			// 
			// menuItem4
			// 
			this.menuItem4.Index = 9;
			this.menuItem4.Text = "-";
			// 
			// menuItemCharge
			// 
			this.menuItemCharge.Index = 10;
			this.menuItemCharge.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemChgGuest,
            this.menuItemChgComp});
			this.menuItemCharge.Text = "Charge";
			// 
			// menuItemChgGuest
			// 
			this.menuItemChgGuest.Index = 0;
			this.menuItemChgGuest.Text = "Guest";
			this.menuItemChgGuest.Click += new System.EventHandler(this.menuItemChgGuest_Click);
			// 
			// menuItemChgComp
			// 
			this.menuItemChgComp.Index = 1;
			this.menuItemChgComp.Text = "Company";
			this.menuItemChgComp.Click += new System.EventHandler(this.menuItemChgComp_Click);
			// 
			// menuItemPayment
			// 
			this.menuItemPayment.Index = 11;
			this.menuItemPayment.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemPayGuest,
            this.menuItemPayComp});
			this.menuItemPayment.Text = "Payment";
			// 
			// menuItemPayGuest
			// 
			this.menuItemPayGuest.Index = 0;
			this.menuItemPayGuest.Text = "Guest";
			this.menuItemPayGuest.Click += new System.EventHandler(this.menuItemPayGuest_Click);
			// 
			// menuItemPayComp
			// 
			this.menuItemPayComp.Index = 1;
			this.menuItemPayComp.Text = "Company";
			this.menuItemPayComp.Click += new System.EventHandler(this.menuItemPayComp_Click);
			// 
			// menuItemExpense
			// 
			this.menuItemExpense.Index = 12;
			this.menuItemExpense.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemExpGuest,
            this.menuItemExpComp});
			this.menuItemExpense.Text = "Expense";
			// 
			// menuItemExpGuest
			// 
			this.menuItemExpGuest.Index = 0;
			this.menuItemExpGuest.Text = "Guest";
			this.menuItemExpGuest.Click += new System.EventHandler(this.menuItemExpGuest_Click);
			// 
			// menuItemExpComp
			// 
			this.menuItemExpComp.Index = 1;
			this.menuItemExpComp.Text = "Company";
			this.menuItemExpComp.Click += new System.EventHandler(this.menuItemExpComp_Click);
			// 
			// menuItem20
			// 
			this.menuItem20.Index = 13;
			this.menuItem20.Text = "-";
			// 
			// menuItemProForma
			// 
			this.menuItemProForma.Index = 14;
			this.menuItemProForma.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemPrintGuest,
            this.menuItemPrintComp});
			this.menuItemProForma.Text = "Print Pro-forma Invoice";
			// 
			// menuItemPrintGuest
			// 
			this.menuItemPrintGuest.Index = 0;
			this.menuItemPrintGuest.Text = "Guest";
			this.menuItemPrintGuest.Click += new System.EventHandler(this.menuItemPrintGuest_Click);
			// 
			// menuItemPrintComp
			// 
			this.menuItemPrintComp.Index = 1;
			this.menuItemPrintComp.Text = "Company";
			this.menuItemPrintComp.Click += new System.EventHandler(this.menuItemPrintComp_Click);
			// 
			// menuItemInvoice
			// 
			this.menuItemInvoice.Index = 15;
			this.menuItemInvoice.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemPrintGuestInvoice,
            this.menuItemPrintCompInvoice});
			this.menuItemInvoice.Text = "Print Invoice";
			// 
			// menuItemPrintGuestInvoice
			// 
			this.menuItemPrintGuestInvoice.Index = 0;
			this.menuItemPrintGuestInvoice.Text = "Guest";
			this.menuItemPrintGuestInvoice.Click += new System.EventHandler(this.menuItemPrintGuestInvoice_Click);
			// 
			// menuItemPrintCompInvoice
			// 
			this.menuItemPrintCompInvoice.Index = 1;
			this.menuItemPrintCompInvoice.Text = "Company";
			this.menuItemPrintCompInvoice.Click += new System.EventHandler(this.menuItemPrintCompInvoice_Click);
			// 
			// menuItem24
			// 
			this.menuItem24.Index = 16;
			this.menuItem24.Text = "-";
			// 
			// menuItemMoveRes
			// 
			this.menuItemMoveRes.Index = 17;
			this.menuItemMoveRes.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemMoveSingleRes,
            this.menuItemMoveGroupRes});
			this.menuItemMoveRes.Text = "Move Reservation";
			this.menuItemMoveRes.Click += new System.EventHandler(this.menuItemMoveRes_Click);
			// 
			// menuItemMoveSingleRes
			// 
			this.menuItemMoveSingleRes.Index = 0;
			this.menuItemMoveSingleRes.Text = "Move Single Reservation";
			this.menuItemMoveSingleRes.Click += new System.EventHandler(this.menuItemMoveSingleRes_Click);
			// 
			// menuItemMoveGroupRes
			// 
			this.menuItemMoveGroupRes.Enabled = false;
			this.menuItemMoveGroupRes.Index = 1;
			this.menuItemMoveGroupRes.Text = "Move Group Reservation";
			this.menuItemMoveGroupRes.Click += new System.EventHandler(this.menuItemMoveGroupRes_Click);
			// 
			// menuItem28
			// 
			this.menuItem28.Index = 18;
			this.menuItem28.Text = "-";
			// 
			// menuItemAddToGroup
			// 
			this.menuItemAddToGroup.Index = 19;
			this.menuItemAddToGroup.Text = "Add to a group reservation";
			this.menuItemAddToGroup.Click += new System.EventHandler(this.menuItemAddToGroup_Click);
			// 
			// menuItemConvToGroup
			// 
			this.menuItemConvToGroup.Index = 20;
			this.menuItemConvToGroup.Text = "Convert to a group reservation";
			this.menuItemConvToGroup.Click += new System.EventHandler(this.menuItemConvToGroup_Click);
			// 
			// menuItem29
			// 
			this.menuItem29.Index = 21;
			this.menuItem29.Text = "-";
			// 
			// menuItemMakeMaster
			// 
			this.menuItemMakeMaster.Index = 22;
			this.menuItemMakeMaster.Text = "Make this the Master Room";
			this.menuItemMakeMaster.Click += new System.EventHandler(this.menuItemMakeMaster_Click);
			// 
			// menuItemRemoveFromGroup
			// 
			this.menuItemRemoveFromGroup.Index = 23;
			this.menuItemRemoveFromGroup.Text = "Remove from group";
			this.menuItemRemoveFromGroup.Click += new System.EventHandler(this.menuItemRemoveFromGroup_Click);
			// 
			// menuItem32
			// 
			this.menuItem32.Index = 24;
			this.menuItem32.Text = "-";
			// 
			// menuItemNoShow
			// 
			this.menuItemNoShow.Index = 25;
			this.menuItemNoShow.Text = "No Show";
			this.menuItemNoShow.Click += new System.EventHandler(this.menuItemNoShow_Click);
			// 
			// menuItemCancelRes
			// 
			this.menuItemCancelRes.Index = 26;
			this.menuItemCancelRes.Text = "Cancel this reservation";
			this.menuItemCancelRes.Click += new System.EventHandler(this.menuItemCancelRes_Click);
			// 
			// SulCustomContextMenu
			// 
			this.Name = "SulCustomContextMenu";
			this.Size = new System.Drawing.Size(50, 60);
			this.ResumeLayout(false);

		}
		#endregion
		#region Core functions


		/// <summary>
		/// The search form is prefilled with the current contact's name. When the surname equals
		/// the group name, which convert-to-group copies from the contact's surname, the fields are
		/// left blank instead.
		/// </summary>
		private void menuItemGuestName_Click(object sender, System.EventArgs e)
		{

			string firstname = mContact.Firstname;
			string surname = mContact.Lastname;
			if (surname == mRes.GroupName)
			{
				firstname = "";
				surname = "";
			}

			SolberexSearchContactForm lsch = new SolberexSearchContactForm(firstname, surname);
			lsch.ShowDialog(this);
			// A CustID of zero or less means no contact was chosen; nothing changes, but the
			// refresh below still runs.
			if (lsch.CustID > 0)
			{

				// The contact cannot be swapped once transactions on the bill account are
				// invoiced; the error message is shown and the reservation is left as it was.
				if (SdlDB.DBServer.TransactionInvoicedOnBillAccount(mRes.ReservationID, mRes.OtherAccID, mRes.ContactID))
				{
					MessageBox.Show(SdlResources.getValue("strTransactionP1") + "\n" + SdlResources.getValue("strTransactionP2"), SdlResources.getValue("strTransInvoiced"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				else
				{
					// ChangeContact updates mRes by ref before it is saved. mContact is then
					// reloaded from the new ContactID so that later guest document and invoice
					// actions use the new person.
					SdlDB.DBServer.ChangeContact(ref mRes, mRes.ContactID, lsch.CustID, SdlCache.ActiveUserID);
					SdlDB.DBServer.SaveReservation(ref mRes, SdlCache.ActiveUserID);
					mContact = SdlDB.DBServer.LoadContact(mRes.ContactID);
				}
			}
			performRefresh();
		}

		/// <summary>
		/// The first argument is a permission code. After the callback runs, the subscription is
		/// cleared for all instances, because the event is static, so the host must subscribe again
		/// before this item works in another menu.
		/// </summary>
		private void menuItemOpenRes_Click(object sender, System.EventArgs e)
		{
			if (!SdlCache.ActiveUserMayExecute(205, this)) return;
			if (callerResFunc == null) return;
			callerResFunc(mRes.ReservationID);
			performRefresh();
			// To allow garbadge collection
			callerResFunc = null;
		}

		private void menuItemOpenTran_Click(object sender, System.EventArgs e)
		{
			if (callerTranFunc == null) return;
			callerTranFunc(mRes.ReservationID);
			performRefresh();
		}

		/// <summary>
		/// openDocs takes (isGuest, isGroup); the four correspondence items differ only in these
		/// flags.
		/// </summary>
		private void menuItemOpenGuestDoc_Click(object sender, System.EventArgs e)
		{
			openDocs(true, false);
			performRefresh();
		}

		private void menuItemOpenCompDoc_Click(object sender, System.EventArgs e)
		{
			openDocs(false, false);
			performRefresh();
		}

		private void menuItemOpenGroupGuestDoc_Click(object sender, System.EventArgs e)
		{
			openDocs(true, true);
			performRefresh();
		}

		private void menuItemOpenGroupCompDoc_Click(object sender, System.EventArgs e)
		{
			openDocs(false, true);
			performRefresh();
		}

		private void menuItemOpenGrpRes_Click(object sender, System.EventArgs e)
		{
			// The folio guard repeats what the constructor enforces by disabling the item for
			// reservations with no group.
			if (!SdlCache.ActiveUserMayExecute(204, this)) return;
			if (mRes.GroupReservationFolio <= 0) return;
			if (callerGroupFunc == null) return;
			callerGroupFunc(mRes.GroupReservationFolio);
			performRefresh();
		}
		private void menuItemOpenGrpTran_Click(object sender, System.EventArgs e)
		{
			if (mRes.GroupReservationFolio <= 0) return;
			if (callerTranFunc == null) return;
			// Group transactions go through the same callerTranFunc as individual ones, but with
			// the group folio id in place of the reservation id.
			callerTranFunc(mRes.GroupReservationFolio);
			performRefresh();
		}

		private void menuItemChgGuest_Click(object sender, System.EventArgs e)
		{
			// charge(false) charges the guest and charge(true) charges the agent account; the
			// payment and expense items below follow the same flag.
			charge(false);
			performRefresh();
		}

		private void menuItemChgComp_Click(object sender, System.EventArgs e)
		{
			charge(true);
			performRefresh();
		}

		private void menuItemPayGuest_Click(object sender, System.EventArgs e)
		{
			payment(false);
			performRefresh();
		}

		private void menuItemPayComp_Click(object sender, System.EventArgs e)
		{
			payment(true);
			performRefresh();
		}

		private void menuItemExpGuest_Click(object sender, System.EventArgs e)
		{
			expense(false);
			performRefresh();
		}

		private void menuItemExpComp_Click(object sender, System.EventArgs e)
		{
			expense(true);
			performRefresh();
		}

		private void menuItemPrintGuest_Click(object sender, System.EventArgs e)
		{
			// The second argument of GenerateInvoices marks a pro-forma invoice. Guest and company
			// pro-formas share one permission code, while the final invoice items use another and
			// are also blocked by the CRS lock.
			if (!SdlCache.ActiveUserMayExecute(815, this)) return;
			GenerateInvoices(true,true);
			performRefresh();
		}

		private void menuItemPrintComp_Click(object sender, System.EventArgs e)
		{
			if (!SdlCache.ActiveUserMayExecute(815, this)) return;
			GenerateInvoices(false, true);
			performRefresh();
		}

		private void menuItemPrintGuestInvoice_Click(object sender, System.EventArgs e)
		{
			if (!SdlCache.ActiveUserMayExecute(818, this)) return;

			// A reservation locked by CRS cannot be finally invoiced; only the message is shown,
			// and no refresh follows.
			if (SdlCache.IsLockedByCRS(mRes))
			{
				MessageBox.Show(this, SdlResources.getValue("strCRSDisabled"), "Lordalia", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			else
			{
				GenerateInvoices(true, false);
				performRefresh();
			}
		}

		private void menuItemPrintCompInvoice_Click(object sender, System.EventArgs e)
		{
			if (!SdlCache.ActiveUserMayExecute(818, this)) return;

			if (SdlCache.IsLockedByCRS(mRes))
			{
				MessageBox.Show(this, SdlResources.getValue("strCRSDisabled"), "Lordalia", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			else
			{
				GenerateInvoices(false, false);
				performRefresh();
			}
		}

		/// <summary>
		/// The host performs the move itself. This method only checks the permission and the room
		/// lock through the reservation's ConfResID before calling it.
		/// </summary>
		private void menuItemMoveSingleRes_Click(object sender, System.EventArgs e)
		{
			if (!SdlCache.ActiveUserMayExecute(203, this)) return;
			if (callerMoveBookingFunc == null) return;

			if (SdlDB.DBServer.IsRoomLocked(mRes.ConfResID))
			{
				MessageBox.Show(this, SdlResources.getValue("strResLockConf"), "Lordalia", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			else
			{
				callerMoveBookingFunc();
				performRefresh();
			}
		}

		/// <summary>
		/// The group move dialog works on mRes directly; no refresh follows, unlike most other
		/// items.
		/// </summary>
		private void menuItemMoveGroupRes_Click(object sender, System.EventArgs e)
		{
			if (!SdlCache.ActiveUserMayExecute(203, this)) return;
			SolberexMoveGroupRes smgr = new SolberexMoveGroupRes(mRes);
			smgr.ShowDialog(this);
		}

		/// <summary>
		/// The host's group list callback is expected to change the reservation in the database, so
		/// mRes is reloaded afterwards to see whether it joined a group. For example, a folio that
		/// changes from -1 to 90 triggers the optional auto-billing and then the charge
		/// reallocation.
		/// </summary>
		private void menuItemAddToGroup_Click(object sender, System.EventArgs e)
		{
			if (!SdlCache.ActiveUserMayExecute(200, this)) return;
			if (callerGroupListFunc == null) return;
			callerGroupListFunc(mRes.ReservationID);
			Cursor.Current = Cursors.WaitCursor;
			mRes = SdlDB.DBServer.LoadReservation1(mRes.ReservationID);

			if (SdlCache.IsLockedByCRS(mRes))
			{
				MessageBox.Show(this, SdlResources.getValue("strCRSDisabled"), "Lordalia", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			else
			{
				if (mRes.GroupReservationFolio > 0)
				{
					// Charges are generated only when the venue's automation setting returns
					// autYes; doAllocation runs either way.
					if (SdlDB.DBServer.AutomateVenueTransactions(mRes) == AutomateTransConsts.autYes)
					{
						autoBill();
					}
					doAllocation();
				}
				Cursor.Current = Cursors.Default;
				performRefresh();
			}
		}

		/// <summary>
		/// Conversion makes the reservation its own group master: the folio becomes its own id and
		/// the group name becomes the contact's surname. The activity is logged only when the save
		/// succeeds. If the reservation is already in a group, only the refresh runs.
		/// </summary>
		private void menuItemConvToGroup_Click(object sender, System.EventArgs e)
		{
			if (!SdlCache.ActiveUserMayExecute(201, this)) return;

			if (SdlCache.IsLockedByCRS(mRes))
			{
				MessageBox.Show(this, SdlResources.getValue("strCRSDisabled"), "Lordalia", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			else
			{
				if (mRes.GroupReservationFolio <= 0)
				{
					mRes.GroupName = mContact.Lastname;
					mRes.GroupReservationFolio = mRes.ReservationID;
					if (SdlDB.DBServer.SaveReservation(ref mRes, SdlCache.ActiveUserID))
						SdlDB.DBServer.AddActivity("User converted reservation #" + mRes.ReservationID.ToString() + " to group", ActivityCategory.Reservation, mRes.ReservationID, SdlCache.ActiveUserID);
				}
				performRefresh();
			}
		}

		private void menuItemMakeMaster_Click(object sender, System.EventArgs e)
		{
			if (!SdlCache.ActiveUserMayExecute(202, this)) return;

			if (SdlCache.IsLockedByCRS(mRes))
			{
				MessageBox.Show(this, SdlResources.getValue("strCRSDisabled"), "Lordalia", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			else
			{
				// For example, in a group with folio 90 and members 90, 95 and 100, choosing this
				// on 100 sets all three folios to 100, and finally mRes itself. Choosing it on 90
				// only shows the information message.
				if (mRes.ReservationID != mRes.GroupReservationFolio)
				{
					System.Collections.Generic.List<SdhReservation> resArr   = SdlDB.DBServer.GetGroupReservations(mRes.GroupReservationFolio);

					if (resArr != null)
					{
						// When charges go to the master, moving the master changes who pays, so
						// the user must confirm first. Answering No returns before anything is
						// saved and skips the refresh.
						if (mRes.ChargeMaster)
						{
							if (MessageBox.Show( this, 
								SdlResources.getValue("strChangeAllo") + "\n\n" + SdlResources.getValue("strWishToCont"), 
								SdlResources.getValue("strPayResp"),
								MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes) 
							{
								return;
							}
						}

						foreach(SdhReservation r in resArr)
						{
							r.GroupReservationFolio = mRes.ReservationID;
							// The foreach variable cannot be passed by ref, so it is copied to a
							// local first.
							SdhReservation rr	   = r;
							SdlDB.DBServer.SaveReservation(ref rr, SdlCache.ActiveUserID);
						}

						mRes.GroupReservationFolio = mRes.ReservationID;
						SdlDB.DBServer.SaveReservation(ref mRes, SdlCache.ActiveUserID);

						// This reallocates the group's charges to the new master only when the
						// reservation charges the master.
						if (mRes.ChargeMaster) doAllocation();
					}
					else
					{
						MessageBox.Show( this, 
							SdlResources.getValue("strErrLoadGroupRes"), 
							SdlResources.getValue("strGroup"),
							MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
				else
				{
					MessageBox.Show( this, 
						SdlResources.getValue("strResGroupMast"), 
						SdlResources.getValue("strMastRoom"),
						MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
				performRefresh();
			}
		}

		private void menuItemRemoveFromGroup_Click(object sender, System.EventArgs e)
		{
			// The refresh runs only when removeFromGroup saved the change.
			if (removeFromGroup()) performRefresh();
		}

		/// <summary>
		/// This returns true only when the reservation was detached and saved. Each refusal shows
		/// its own message and returns false. The checks run in this order: permission, zero
		/// guests, CRS lock, conference lock, master with several products, existing invoice,
		/// invoiced transactions.
		/// </summary>
		private bool removeFromGroup()
		{
			if (!SdlCache.ActiveUserMayExecute(206, this)) return false;

			// All four guest counts at zero block removal.
			if (mRes.Adults == 0 && mRes.Child1 == 0 && mRes.Child2 == 0 && mRes.Child3 == 0)
			{
				MessageBox.Show( this, SdlResources.getValue("strNoOfAdults"), "Lordalia", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}

			if (SdlCache.IsLockedByCRS(mRes))
			{
				MessageBox.Show(this, SdlResources.getValue("strCRSDisabled"), "Lordalia", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}

			if (SdlDB.DBServer.IsDisableRemoveFromGroup(mRes.ConfResID))
			{
				MessageBox.Show( this, SdlResources.getValue("strResLockConf"), "Lordalia", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}

			// A master can leave only while the group has at most one product; with 2 or more,
			// removal is refused.
			if (mRes.ReservationID == mRes.GroupReservationFolio)
			{
				System.Collections.Generic.List<int> resProds = SdlDB.DBServer.GetGroupProducts(mRes.GroupReservationFolio);
				if (resProds != null && resProds.Count > 1)
				{
					MessageBox.Show( this, 
						SdlResources.getValue("strCantRemoveMast"), 
						SdlResources.getValue("strRemoveFromGroup"), 
						MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return false;
				}
			}

			// An invoice id of zero or less means the reservation has no invoice yet.
			if (SdlDB.DBServer.GetInvoiceIDOnReservation(mRes.ReservationID, false) <= 0)
			{
				if (!SdlDB.DBServer.IsReservationTransactionInvoiced(mRes))
				{
					// The activity is logged both on the parent and on the reservation. For
					// example, ConfResID 12 logs under conference 12, while ConfResID -1 with
					// folio 90 logs under reservation 90.
					int conRes = mRes.ConfResID > 0 ? mRes.ConfResID : mRes.GroupReservationFolio;
					SdlDB.DBServer.AddActivity("User removed reservation #" + mRes.ReservationID.ToString() + " from group",
						mRes.ConfResID > 0 ? ActivityCategory.Conference : ActivityCategory.Reservation, conRes, SdlCache.ActiveUserID);
					SdlDB.DBServer.AddActivity("User removed reservation from group #" + conRes.ToString(),
						mRes.ConfResID > 0 ? ActivityCategory.Conference : ActivityCategory.Reservation, mRes.ReservationID, SdlCache.ActiveUserID);
					// This must run before the folio and ConfResID are cleared, because
					// transferResTrans uses both to find the transactions to pull back.
					transferResTrans();
				
					// A value of -1 marks no group and no conference, and every "> 0" membership
					// test in this class treats it that way.
					mRes.GroupName					= "";
					mRes.GroupReservationFolio		= -1;
					mRes.ConfResID					= -1;
					return SdlDB.DBServer.SaveReservation(ref mRes, SdlCache.ActiveUserID);
				}

				MessageBox.Show( this, 
					SdlResources.getValue("strTransCancInv"), 
					SdlResources.getValue("strRemoveFromGroup"), 
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}

			MessageBox.Show( this, 
				SdlResources.getValue("strCancInv"), 
				SdlResources.getValue("strRemoveFromGroup"), 
				MessageBoxButtons.OK, MessageBoxIcon.Warning);
			return false;
		}

		private void menuItemCancelRes_Click(object sender, System.EventArgs e)
		{
			// Cancellation, including its checks and messages, is delegated; the refresh runs only
			// when the delegate reports success.
			if (SolberexDataAccess.CancelReservation(mRes, this, mActiveVenue)) performRefresh();
		}

		private void menuItemNoShow_Click(object sender, System.EventArgs e)
		{
			if (!SdlCache.ActiveUserMayExecute(513, this)) return;

			if (SdlCache.IsLockedByCRS(mRes))
			{
				MessageBox.Show(this, SdlResources.getValue("strCRSDisabled"), "Lordalia", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			else
			{
				// Only a saved reservation (id > 0) with status 0 or 1 qualifies; any other status
				// falls through to the warning below.
				if (mRes.ReservationID > 0 && mRes.ReservationStatusID <= 1)
				{
					DialogResult tDr;

					tDr = MessageBox.Show( this, 
						SdlResources.getValue("strChangeResNoShow"), 
						SdlResources.getValue("strHNoShow"), 
						MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
					if (tDr == DialogResult.Yes)
					{
						// Only the group master takes the group path, and it is asked a second
						// time before the whole group is marked. Any other reservation, including
						// one that is not in a group, goes through removeFromGroup, so its checks
						// apply and no-show is set only if that save succeeds.
						if (mRes.GroupReservationFolio > 0 && mRes.ReservationID == mRes.GroupReservationFolio)
						{


							DialogResult dr;
							dr = MessageBox.Show( this, 
								SdlResources.getValue("strActChangeNoShow"), 
								SdlResources.getValue("strGroup"),
								MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
							if (dr == DialogResult.Yes)
							{
								mRes.NoShow = true;

								SdlDB.DBServer.ChangeGroupNoShow(mRes.ReservationID, mRes.GroupReservationFolio, true);

								// Status 4 is written to the master and the group only when the
								// group balance is non-zero; for example, a balance of 0.00 leaves
								// the status unchanged.
								if (SdlDB.DBServer.CalculateBalanceOnGroup(mRes.GroupReservationFolio) != 0.0m)
								{
									mRes.ReservationStatusID = 4;
									SdlDB.DBServer.ChangeGroupVals(mRes.ReservationID, mRes.GroupReservationFolio, "ReservationStatusID", 4, false);
								}

								SdlDB.DBServer.AddActivity(SdlResources.getValue("strResChangeNoShow"), ActivityCategory.Reservation, mRes.ReservationID, SdlCache.ActiveUserID);
								SdlDB.DBServer.SaveReservation(ref mRes, SdlCache.ActiveUserID);
							}
						}
						else
						{
							if (removeFromGroup())
							{
								mRes.NoShow = true;
								mRes.ReservationStatusID = 4; 
								SdlDB.DBServer.AddActivity(SdlResources.getValue("strResChangeNoShow"), ActivityCategory.Reservation, mRes.ReservationID, SdlCache.ActiveUserID);
								SdlDB.DBServer.SaveReservation(ref mRes, SdlCache.ActiveUserID);
							}
						}
					}
				}
				else
					MessageBox.Show( this, 
						"Can only make active Provisional and Confirmed reservations No Show !", 
						"Lordalia", 
						MessageBoxButtons.OK, MessageBoxIcon.Warning);

				// The refresh runs on every non-CRS outcome, including declined prompts and the
				// status warning.
				performRefresh();
			}
		}

		private void menuItemSMSGuest_Click(object sender, System.EventArgs e)
		{
			SulSendSMS sendSMS = new SulSendSMS(mRes.ContactID);
			sendSMS.ShowDialog(this);
		}

		private void menuItemSMSGroup_Click(object sender, System.EventArgs e)
		{
			if (mRes.GroupReservationFolio > 0)
			{
				// Every reservation in the group is handed to the SMS form, not just this one.
				SulSendSMS sendSMS = new SulSendSMS(SdlDB.DBServer.GetGroupReservations(mRes.GroupReservationFolio));
				sendSMS.ShowDialog(this);
			}
		}
		#endregion

		#region Private methods

		/// <summary>
		/// This only narrows what the constructor set, except for the company items and the group
		/// move entry, which it assigns directly.
		/// </summary>
		private void doDisable()
		{
			// All seven company items follow the agent: AgentID 5 enables them, while 0 or -1
			// disables them.
			this.menuItemChgComp.Enabled = this.menuItemExpComp.Enabled = this.menuItemPayComp.Enabled = this.menuItemPrintComp.Enabled = this.menuItemPrintCompInvoice.Enabled = this.menuItemOpenCompDoc.Enabled = this.menuItemOpenGroupCompDoc.Enabled = mRes.AgentID > 0;

			if (mRes.NoMove) this.menuItemMoveRes.Enabled = false;
			
			// Statuses 3 and 4 disable the same nine editing items; open, print, SMS and group
			// items stay available.
			if(mRes.ReservationStatusID == 3)
			{
				this.menuItemGuestName.Enabled = this.menuItemCharge.Enabled = this.menuItemPayment.Enabled = 
				this.menuItemExpense.Enabled = this.menuItemMoveRes.Enabled = this.menuItemAddToGroup.Enabled = 
				this.menuItemConvToGroup.Enabled = this.menuItemNoShow.Enabled = this.menuItemCancelRes.Enabled = false; 
			}
			
			if (mRes.ReservationStatusID == 4)
			{
				this.menuItemGuestName.Enabled = this.menuItemCharge.Enabled = this.menuItemPayment.Enabled = 
				this.menuItemExpense.Enabled = this.menuItemAddToGroup.Enabled = 
				this.menuItemConvToGroup.Enabled = this.menuItemNoShow.Enabled = this.menuItemCancelRes.Enabled = this.menuItemMoveRes.Enabled = false;		
			}
			
			// This is the only place the group move entry is enabled, and only for the group
			// master; the constructor has already removed it for everyone else.
			if (mRes.ReservationID == mRes.GroupReservationFolio) menuItemMoveGroupRes.Enabled = true;
		}

		/// <summary>
		/// The method takes this reservation's guest or agent transactions (the group flag widens
		/// the source set) and narrows them with FilterTransactionArray. Guest documents filter by
		/// a contact and company documents by the agent. It then opens the letter form. Group guest
		/// documents use the master reservation's contact instead of this guest's.
		/// </summary>
		private void openDocs(bool pIsGuest, bool pIsGroup)
		{
            System.Collections.Generic.List<SdhTransaction> filTrans = null;
            System.Collections.Generic.List<SdhTransaction> resTrans = getResTrans(pIsGuest, pIsGroup);
			if (pIsGuest)
			{
				if (pIsGroup)
					SdlDB.DBServer.FilterTransactionArray(resTrans, ref filTrans, mRes, pIsGuest, SdlDB.DBServer.GetContactID(mRes.GroupReservationFolio), -1);
				else
					SdlDB.DBServer.FilterTransactionArray(resTrans, ref filTrans, mRes, pIsGuest, mRes.ContactID, -1);
			}
			else
				SdlDB.DBServer.FilterTransactionArray(resTrans, ref filTrans, mRes, pIsGuest, -1, mRes.AgentID);

			if (pIsGroup)
			{
				SulWordApplication swa = new SulWordApplication(mRes, SdlDB.DBServer.GetContactID(mRes.GroupReservationFolio), filTrans, SdlDB.DBServer.GetGroupReservations(mRes.GroupReservationFolio), WaitListTypeConsts.LetterRead);
				swa.ShowDialog(this);
			}
			else
			{
				SulWordApplication swa = new SulWordApplication(mRes, mContact.ContactID, filTrans, SdlDB.DBServer.GetGroupReservations(mRes.GroupReservationFolio), WaitListTypeConsts.LetterRead);
				swa.ShowDialog(this);
			}
		}

		/// <summary>
		/// Every refresh goes through this method, so a host with no subscriber simply sees no
		/// redraw.
		/// </summary>
		private void performRefresh()
		{
			if (callerRefreshFunc == null) return;
			callerRefreshFunc();
		}

		/// <summary>
		/// This pulls back transactions that started on this reservation (OriginalReservationID)
		/// but now sit on another one, such as the master. For example, a charge originally on 100
		/// and now on 90 returns to 100. Invoiced transactions stay where they are.
		/// </summary>
		private void transferResTrans()
		{
			System.Collections.Generic.List<SdhTransaction> tranArr = null;
			SdhTransaction lt = SdlDB.DBServer.LoadTransaction(TransactionTypes.Reservation);
			// When charges go to a conference, its transactions are searched; otherwise the
			// group's are searched, or only this reservation's if it has no group.
			if (mRes.ConfResID > 0 && mRes.ChargeConference)
			{
				tranArr = SdlDB.DBServer.GetConferenceTransactions(mRes.ConfResID);
			}
			else
			{
				if (mRes.GroupReservationFolio > 0) tranArr = SdlDB.DBServer.GetReservationGroupTransactions(lt, mRes.GroupReservationFolio, true);
				else tranArr = SdlDB.DBServer.GetReservationGroupTransactions(lt, mRes.ReservationID, false);
			}

			if (tranArr != null)
			{
				for (int i = 0; i < tranArr.Count; i++) 
				{
					if (tranArr[i].ReservationID != mRes.ReservationID && tranArr[i].OriginalReservationID == mRes.ReservationID)
					{
						if (!SdlDB.DBServer.IsInvoiced(tranArr[i].TransactionID))
						{
							SdlDB.DBServer.TransferTransactions(tranArr[i].TransactionID, mRes.ReservationID, SdlCache.ActiveUserID);
						}
					}
				}
			}
		}

		/// <summary>
		/// The autoCharge argument is false on both paths, so the host never auto-charges from this
		/// menu.
		/// </summary>
		private void charge(bool account)
		{
			if (callerChargeFunc == null) return;
			if (account)
			{
				callerChargeFunc(mRes, mRes.AgentID, false);
			}
			else
			{
				callerChargeFunc(mRes, -1, false);
			}
		}

		private void payment(bool account)
		{
			if (account)
			{
				// The company payment passes the agent id and an amount of 0.0m; the guest payment
				// uses the reservation-only constructor.
				SolberexPay sp = new SolberexPay(mRes, mRes.AgentID, 0.0m);
				sp.ShowDialog(this);
			}
			else
			{
				SolberexPay sp = new SolberexPay(mRes);
				sp.ShowDialog(this);
			}
		}

		private void expense(bool account)
		{
			if (account)
			{
				SolberexExpense se = new SolberexExpense(mRes, mRes.AgentID);
				se.ShowDialog(this);
			}
			else
			{
				SolberexExpense se = new SolberexExpense(mRes, -1);
				se.ShowDialog(this);
			}
		}

		/// <summary>
		/// Pro-forma invoices are only printed, with invoice id -1 and nothing saved. Final
		/// invoices ask for confirmation, fill the header and filter the transactions, then save
		/// and print with the new id. Group members print a batch invoice covering all group
		/// reservations; single reservations print a plain one.
		/// </summary>
		private void GenerateInvoices(bool pIsGuest, bool pIsProforma)
		{
			Cursor.Current = Cursors.WaitCursor;
			// This blank invoice supplies UseGroupPax even for pro-formas, and becomes the saved
			// record on the final path.
			SdhInvoice invoice = SdlDB.DBServer.LoadInvoice();
			System.Collections.Generic.List<SdhTransaction> tranArr = null;

			if (pIsGuest)
			{
				if (pIsProforma)
				{
					if (mRes.GroupReservationFolio > 0)
					{
						System.Collections.Generic.List<SdhReservation> resArr = SdlDB.DBServer.GetGroupReservations(mRes.GroupReservationFolio);
						new SulWordInvoiceClass(-1, true, false, mRes, mContact.ContactID, null, getResTrans(pIsGuest, (mRes.GroupReservationFolio > 0)), resArr, InvoiceTypeConsts.BatchGuest, true, invoice.UseGroupPax);
					}
					else
						new SulWordInvoiceClass(-1, true, false, mRes, mContact.ContactID, null, getResTrans(pIsGuest, (mRes.GroupReservationFolio > 0)), null, InvoiceTypeConsts.Guest, true, invoice.UseGroupPax);
				}
				else
				{
					if (MessageBox.Show(this, SdlResources.getValue("strInvCompletesRes"), 
						SdlResources.getValue("strInvoiced"), 
						MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
					{
						// A guest invoice uses AccountID -1 with the guest's ContactID; the
						// company branch below does the reverse, with the agent's AccountID and
						// ContactID -1.
						invoice.ReservationID = mRes.ReservationID;
						invoice.AccountID = -1;
						invoice.ContactID = mRes.ContactID;
						invoice.Comments = "Folio: " + mRes.ReservationID + " - " + SdlDB.DBServer.GetGuestName(mRes.ReservationID);

						System.Collections.Generic.List<SdhTransaction> newTranArr = getResTrans(true, (mRes.GroupReservationFolio > 0));
						SdlDB.DBServer.FilterTransactionArray(newTranArr, ref tranArr, mRes, true, invoice.ContactID, invoice.AccountID);

						invoice.Transactions = tranArr;
						// Null here means the filter left nothing to invoice, which leads to the
						// "already invoiced" message below.
						if (invoice.Transactions != null)
						{
							foreach(SdhTransaction tran in invoice.Transactions)
							{
								// Transactions on product 1 trigger the unallocated prompt. The
								// loop breaks after the first match, so the user is asked once
								// however many there are.
								if (tran.ProductID == 1)
								{
									if (System.Windows.Forms.MessageBox.Show("There are transactions that are unallocated.\n\nWould you like to continue ?",
										"Lordalia", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
									{
										invoice.Transactions = null;
									}
									break;
								}
							}

							string error = "";
							if (SdlDB.DBServer.SaveInvoice(ref invoice, ref error, SdlCache.ActiveUserID))
							{
								if (mRes.GroupReservationFolio > 0)
								{
									System.Collections.Generic.List<SdhReservation> resArr = null;
									resArr = SdlDB.DBServer.GetGroupReservations(mRes.GroupReservationFolio);
									new SulWordInvoiceClass(invoice.InvoiceID, false, false, mRes, mContact.ContactID, null, invoice.Transactions, resArr, InvoiceTypeConsts.BatchGuest, false, invoice.UseGroupPax);
								}
								else
									new SulWordInvoiceClass(invoice.InvoiceID, false, false, mRes, mContact.ContactID, null, invoice.Transactions, null, InvoiceTypeConsts.Guest, false, invoice.UseGroupPax);
							}
							else
								MessageBox.Show(this, error, "Lordalia", MessageBoxButtons.OK, MessageBoxIcon.Error);
						}
						else
							MessageBox.Show(this, "All transactions have already been invoiced !", "Lordalia", MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
				}
			}
			else
			{
				// The agent account is loaded once and printed on both the pro-forma and the final
				// company invoice.
				SdlAccount account = SdlDB.DBServer.LoadAccount(mRes.AgentID);
				if (pIsProforma)
				{
					if (mRes.GroupReservationFolio > 0)
					{
						System.Collections.Generic.List<SdhReservation> resArr = SdlDB.DBServer.GetGroupReservations(mRes.GroupReservationFolio);
						new SulWordInvoiceClass(-1, true, false, mRes, mRes.PaymentContactID, account, getResTrans(pIsGuest, (mRes.GroupReservationFolio > 0)), resArr, InvoiceTypeConsts.BatchAccount, true, invoice.UseGroupPax);
					}
					else
						new SulWordInvoiceClass(-1, true, false, mRes, mRes.PaymentContactID, account, getResTrans(pIsGuest, (mRes.GroupReservationFolio > 0)), null, InvoiceTypeConsts.Account, true, invoice.UseGroupPax);
				}
				else
				{
					if (MessageBox.Show(this, SdlResources.getValue("strInvCompletesRes"), 
						SdlResources.getValue("strInvoiced"), 
						MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
					{
						invoice.ReservationID = mRes.ReservationID;
						invoice.AccountID = mRes.AgentID;
						invoice.ContactID = -1;
						invoice.Comments = "Folio: " + mRes.ReservationID + " - " + SdlDB.DBServer.GetGuestName(mRes.ReservationID);

						System.Collections.Generic.List<SdhTransaction> newTranArr = getResTrans(false, (mRes.GroupReservationFolio > 0));
						SdlDB.DBServer.FilterTransactionArray(newTranArr, ref tranArr, mRes, false, invoice.ContactID, invoice.AccountID);

						invoice.Transactions = tranArr;
						if (invoice.Transactions != null)
						{
							foreach(SdhTransaction tran in invoice.Transactions)
							{
								if (tran.ProductID == 1)
								{
									if (System.Windows.Forms.MessageBox.Show("There are transactions that are unallocated.\n\nWould you like to continue ?",
										"Lordalia", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
									{
										invoice.Transactions = null;
									}
									break;
								}
							}

							string error = "";
							if (SdlDB.DBServer.SaveInvoice(ref invoice, ref error, SdlCache.ActiveUserID))
							{
								if (mRes.GroupReservationFolio > 0)
								{
									System.Collections.Generic.List<SdhReservation> resArr = null;
									resArr = SdlDB.DBServer.GetGroupReservations(mRes.GroupReservationFolio);
									new SulWordInvoiceClass(invoice.InvoiceID, false, false, mRes, mRes.PaymentContactID, account, invoice.Transactions, resArr, InvoiceTypeConsts.BatchAccount, false, invoice.UseGroupPax);
								}
								else
									new SulWordInvoiceClass(invoice.InvoiceID, false, false, mRes, mRes.PaymentContactID, account, invoice.Transactions, null, InvoiceTypeConsts.Account, false, invoice.UseGroupPax);
							}
							else
								MessageBox.Show(this, error, "Lordalia", MessageBoxButtons.OK, MessageBoxIcon.Error);
						}
						else
							MessageBox.Show(this, "All transactions have already been invoiced !", "Lordalia", MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
				}
			}

			// The wait cursor is reset on every path, including when the user declines.
			Cursor.Current = Cursors.Default;
		}

        /// <summary>
        /// The group flag chooses the source set, either the whole group by folio or this
        /// reservation alone. Only rows on this reservation are kept. For a guest the row must have
        /// no account and this contact; for a company it must have this agent's account. If no row
        /// matches, the result stays null.
        /// </summary>
        private System.Collections.Generic.List<SdhTransaction> getResTrans(bool pIsGuest, bool pIsGroup)
		{
			System.Collections.Generic.List<SdhTransaction> resArr = null;
			System.Collections.Generic.List<SdhTransaction> tranArr = null;

			SdhTransaction tempTran = SdlDB.DBServer.LoadTransaction(TransactionTypes.Reservation);
			if (pIsGroup)
				resArr = SdlDB.DBServer.GetReservationGroupTransactions(tempTran, mRes.GroupReservationFolio, true);
			else
				resArr = SdlDB.DBServer.GetReservationGroupTransactions(tempTran, mRes.ReservationID, false);

			if (resArr != null)
			{
				for (int i=0; i<resArr.Count; i++)
				{
					if (resArr[i].ReservationID == mRes.ReservationID)
					{
						if (pIsGuest)
						{
							if (resArr[i].AccountID <= 0 && resArr[i].ContactID == mRes.ContactID)
								SdlCache.AddTranToTranArray(resArr[i], ref tranArr);
						}
						else
						{
							if (resArr[i].AccountID > 0 && resArr[i].AccountID == mRes.AgentID)
								SdlCache.AddTranToTranArray(resArr[i], ref tranArr);
						}
					}
				}
			}

			return tranArr;
		}

		/// <summary>
		/// This applies the same filter as getResTrans but also skips invoiced transactions,
		/// appending to the caller's list instead of returning a new one.
		/// </summary>
		private void createInvTranArrayIndividually(ref System.Collections.Generic.List<SdhTransaction> tranArr, bool pIsGuest)
		{
			System.Collections.Generic.List<SdhTransaction> resArr = getResTrans(pIsGuest, (mRes.GroupReservationFolio > 0));

			if (resArr != null)
			{
				for (int i=0; i<resArr.Count; i++)
				{
					if (resArr[i].ReservationID != mRes.ReservationID) continue;
					if (SdlDB.DBServer.IsInvoiced(resArr[i].TransactionID)) continue;
					if (pIsGuest)
					{
						if (resArr[i].AccountID <= 0 && resArr[i].ContactID == mRes.ContactID)
							SdlCache.AddTranToTranArray(resArr[i], ref tranArr);
					}
					else
					{
						if (resArr[i].AccountID > 0 && resArr[i].AccountID == mRes.AgentID)
							SdlCache.AddTranToTranArray(resArr[i], ref tranArr);
					}
				}
			}
		}

		/// <summary>
		/// This moves group charges to match the ChargeMaster setting, then records that setting.
		/// With ChargeMaster, each member's charges move to the master folio; for example, a room
		/// charge on 100 moves to 90 with contact -1. Without it, charges on the folio move back to
		/// their original reservation with its contact.
		/// </summary>
		private void doAllocation()
		{
			bool blnCheckedYet = false;
			SdhInvoice invoice = SdlDB.DBServer.LoadInvoice();
			System.Collections.Generic.List<SdhReservation> resArr = SdlDB.DBServer.GetGroupReservations(mRes.GroupReservationFolio);
			SdhTransaction lt = SdlDB.DBServer.LoadTransaction(TransactionTypes.Reservation);
            System.Collections.Generic.List<SdhTransaction> tranList = null;
			// Without ChargeMaster, the folio's transaction list is loaded once and scanned again
			// for every member, matched by OriginalReservationID.
			if (!mRes.ChargeMaster) 
				tranList = SdlDB.DBServer.GetReservationGroupTransactions(lt, mRes.GroupReservationFolio, false);
	
			if (resArr != null)
			{
				foreach(SdhReservation re in resArr)
				{
					// The flag is reset per member. With ChargeMaster each member's own invoice is
					// checked; otherwise mRes's invoice is checked and the question can repeat
					// once per member.
					blnCheckedYet = false;
					if (mRes.ChargeMaster) 
					{
						tranList = SdlDB.DBServer.GetReservationGroupTransactions(lt, re.ReservationID, false);
						if (SdlDB.DBServer.GetInvoiceIDOnReservation(re.ReservationID, false) > 0) blnCheckedYet = true;
					}
					else
					{
						if (SdlDB.DBServer.GetInvoiceIDOnReservation(mRes.ReservationID, false) > 0) 
							blnCheckedYet = true;
					}

					// Answering No keeps the invoice. The moves below still run, but invoiced
					// transactions are skipped.
					if (blnCheckedYet) 
					{
						DialogResult dr = MessageBox.Show(this, SdlResources.getValue("strTransInvCancel"), 
							SdlResources.getValue("strTransRespons"), 
							MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

						if (dr == DialogResult.Yes)
						{
							if (mRes.ChargeMaster) SdlDB.DBServer.CancelReservationInvoice(invoice, re.ReservationID, SdlCache.ActiveUserID);
							else SdlDB.DBServer.CancelReservationInvoice(invoice, mRes.ReservationID, SdlCache.ActiveUserID);
						}
					}
					if (tranList != null)
					{
						foreach (SdhTransaction tran in tranList)
						{
							// Only levies, packages, expenses, accommodation and conference
							// charges are considered; anything else is skipped.
							if ((tran.LevyID <= 0 && tran.PackageID <= 0 && tran.ExpenseTypeID <= 0 && 
								!SdlCache.IsAccommodation(tran.ProductID)) && !SdlCache.IsConference(tran.ProductID)) continue;
							if (SdlDB.DBServer.IsInvoiced(tran.TransactionID)) continue;

							SdhTransaction updTran = tran;
							// Expense type 2 follows the same move rule as packages and
							// accommodation; other expense types and all payments are never moved.
							if (tran.ExpenseTypeID > 0 && 2 == tran.ExpenseTypeID)
							{
								if (mRes.ChargeMaster) 
								{
									if (tran.ReservationID != mRes.GroupReservationFolio)
										SdlDB.DBServer.UpdateReservationID(ref updTran, mRes.GroupReservationFolio, -1, SdlCache.ActiveUserID);
								}
								else
								{
									if (tran.OriginalReservationID == re.ReservationID) 
										if (tran.ReservationID != re.ReservationID)
											SdlDB.DBServer.UpdateReservationID(ref updTran, re.ReservationID, re.ContactID, SdlCache.ActiveUserID);
								}
							}
							else if (tran.PaymentTypeID <= 0 && tran.ExpenseTypeID <= 0)
							{
								if (tran.PackageID > 0 && tran.ProductID > 0)
								{
									if (mRes.ChargeMaster) 
									{
										if (tran.ReservationID != mRes.GroupReservationFolio)
											SdlDB.DBServer.UpdateReservationID(ref updTran, mRes.GroupReservationFolio, -1, SdlCache.ActiveUserID);
									}
									else
									{
										if (tran.OriginalReservationID == re.ReservationID) 
											if (tran.ReservationID != re.ReservationID)
												SdlDB.DBServer.UpdateReservationID(ref updTran, re.ReservationID, re.ContactID, SdlCache.ActiveUserID);
									}
								}
								else
								{
									bool bFound = false;
									// A levy moves only when its source transaction, found in the
									// same list, is accommodation.
									if (tran.LevyID > 0) 
									{
										foreach (SdhTransaction trans in tranList)
										{
											if (tran.LevySource_TransactionID == trans.TransactionID)
											{
												if (trans.ProductID > 0 && SdlCache.IsAccommodation(trans.ProductID)) bFound = true;
												break;
											}
										}
									}
									if ((tran.ProductID > 0 && SdlCache.IsAccommodation(tran.ProductID)) || bFound)
									{
										if (mRes.ChargeMaster) 
										{
											if (tran.ReservationID != mRes.GroupReservationFolio)
												SdlDB.DBServer.UpdateReservationID(ref updTran, mRes.GroupReservationFolio, -1, SdlCache.ActiveUserID);
										}
										else
										{
											if (tran.OriginalReservationID == re.ReservationID) 
												if (tran.ReservationID != re.ReservationID)
													SdlDB.DBServer.UpdateReservationID(ref updTran, re.ReservationID, re.ContactID, SdlCache.ActiveUserID);
										}
									}
								}
							}
						}
					}
				}
			}


			// This stores the allocation mode for the group after every transaction has been
			// handled.
			SdlDB.DBServer.ChangeReservationGroupAllocation(mRes.GroupReservationFolio, mRes.ChargeMaster);
		}

		private void autoBill()
		{
			Cursor.Current = Cursors.WaitCursor;
			// Date problems are reported before the group is charged from this reservation's
			// arrival date.
			checkOverCharge();
			// The transaction generator is loaded for the active terminal.
			SdhTransactionGenerate trtEx = SdlDB.DBServer.LoadTransactionGenerate(SdlCache.ActiveTerminal.TerminalNo);
			SdlDB.DBServer.ChargeGroupReservations(ref trtEx, mRes.GroupReservationFolio, mRes.ChargeMaster, SdlCache.ActiveUserID, mRes.DateArrival);
			Cursor.Current = Cursors.Default;
		}

		private void checkOverCharge()
		{
			System.Collections.Generic.List<string> tranArr = null;
			System.Collections.Generic.List<SdhReservation> resArr = SdlDB.DBServer.GetGroupReservations(mRes.GroupReservationFolio);
			if (resArr == null) return;

			Cursor.Current = Cursors.WaitCursor;

			// Messages from every member with a positive id are collected into one list and shown
			// together, one per line.
			for (int i=0; i<resArr.Count; i++)
			{
				if (resArr[i].ReservationID > 0)
					SdlDB.DBServer.CheckTransactionDates(ref tranArr, resArr[i], SdlCache.ActiveUserID, mRes.DateArrival);
			}

			if (tranArr != null && tranArr.Count > 0)
			{
				string error = "";
				for ( int i = 0; i < tranArr.Count; i++ )
					error += tranArr[i] + "\n";
				MessageBox.Show( this, error, SdlResources.getValue("strTrans"), MessageBoxButtons.OK, MessageBoxIcon.Information );
			}

			Cursor.Current = Cursors.Default;
		}

		private void menuItemManageGroup_Click(object sender, System.EventArgs e)
		{
			// The group folio is passed even though nothing here refreshes afterwards.
			if (callerManageGroupFunc == null) return;
			callerManageGroupFunc(mRes.GroupReservationFolio);
		}

		private void menuItemKeyCard_Click(object sender, System.EventArgs e)
		{
			try
			{
				// This check applies only when the interface setting is on. Only a positive
				// balance blocks; a zero or credit balance lets the card be cut.
				if (SdlCache.Interfaces.PreventNonZeroCutCard && SdlDB.DBServer.CalculateReservationBalance(mRes.ReservationID) > 0)
				{
					MessageBox.Show("Guest must not have an outstanding balance on account. Please collect payment from guest before cutting the room key", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
				// The provider number picks the key-card interface class; values outside 1 to 5 do
				// nothing and show no message.
				switch (SdlCache.Interfaces.KeyCardProvider)
				{
					case 1:
						SolberexVingCardInterface.SolberexSaltoCardInterface.CheckInGuest(mRes.ReservationID, mActiveVenue);
						break;
					case 2:
						SolberexVingCardInterface.SolberexVingCardInterface.CheckInGuest(mRes.ReservationID, mActiveVenue);
						break;
					case 3:
						SolberexVingCardInterface.SolberexAdelCardInterface.CheckInGuest(mRes.ReservationID, mActiveVenue);
						break;
					case 4:
						SolberexVingCardInterface.Miwa.CheckInGuest(mRes.ReservationID, mActiveVenue);
						break;
					case 5:
						SolberexVingCardInterface.HotelTronix.CheckInGuest(mRes.ReservationID, mActiveVenue);
						break;
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show("Error cutting key card", "Lordalia", MessageBoxButtons.OK, MessageBoxIcon.Error);
				SdlDB.WriteLog(ex, SdlDB.LogType.Critical);
			}
		}

		private void menuItemMoveRes_Click(object sender, System.EventArgs e)
		{
			// This is raised only when the move submenu was removed in the constructor (non-master
			// reservations), and reuses the single move path with its permission and lock checks.
			menuItemMoveSingleRes_Click(sender, e);
		}

		#endregion
	}
}
