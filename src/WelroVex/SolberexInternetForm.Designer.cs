// The designer part of SolberexInternetForm, which the first commit did not hold: the controls that the
// other parts use (declared in src/IXTETOR/WinCRS2/WelroVex/SolberexInternetForm.cs), laid out in tabs
// of group boxes, the grids' columns in the order the parts fill them, and the events they handle.
// The buttons of the room set-up and the channels, which the parts show with their tabs only, are at
// the foot of the form.
using System.Drawing;
using System.Windows.Forms;

namespace WelroVex
{
	partial class SolberexInternetForm
	{
		private FlowLayoutPanel ButtonsPanel;

		private void InitializeComponent()
		{
			this.tabControlInternet = new TabControl { Name = "tabControlInternet" };
			this.tabPageVenue = new TabPage { Name = "tabPageVenue" };
			this.tabPageInternet = new TabPage { Name = "tabPageInternet" };
			this.tabPageRoomSetup = new TabPage { Name = "tabPageRoomSetup" };
			this.tabPageExtraProducts = new TabPage { Name = "tabPageExtraProducts" };
			this.tabPageImages = new TabPage { Name = "tabPageImages" };
			this.tabPageSpecials = new TabPage { Name = "tabPageSpecials" };
			this.tabPageChannels = new TabPage { Name = "tabPageChannels" };
			this.tabPageUpload = new TabPage { Name = "tabPageUpload" };
			this.tabPageCRSSettings = new TabPage { Name = "tabPageCRSSettings" };
			this.ImagesTabControl = new TabControl { Name = "ImagesTabControl" };
			this.LogoTabPage = new TabPage { Name = "LogoTabPage" };
			this.MainTabPage = new TabPage { Name = "MainTabPage" };
			this.GalleryTabPage = new TabPage { Name = "GalleryTabPage" };
			this.groupBox1 = new GroupBox { Name = "groupBox1" };
			this.groupBox2 = new GroupBox { Name = "groupBox2" };
			this.groupBoxAttractions = new GroupBox { Name = "groupBoxAttractions" };
			this.groupBoxBookSettings = new GroupBox { Name = "groupBoxBookSettings" };
			this.groupBoxCRSSettings = new GroupBox { Name = "groupBoxCRSSettings" };
			this.groupBoxEventsActivities = new GroupBox { Name = "groupBoxEventsActivities" };
			this.groupBoxExtWebsites = new GroupBox { Name = "groupBoxExtWebsites" };
			this.groupBoxFacilitiesProvided = new GroupBox { Name = "groupBoxFacilitiesProvided" };
			this.groupBoxLanguagesSpoken = new GroupBox { Name = "groupBoxLanguagesSpoken" };
			this.groupBoxLocation = new GroupBox { Name = "groupBoxLocation" };
			this.groupBoxRatesFrom = new GroupBox { Name = "groupBoxRatesFrom" };
			this.ContGroupBox = new GroupBox { Name = "ContGroupBox" };
			this.LogoGroupBox = new GroupBox { Name = "LogoGroupBox" };
			this.PhyGroupBox = new GroupBox { Name = "PhyGroupBox" };
			this.PosGroupBox = new GroupBox { Name = "PosGroupBox" };
			this.TermsConditionsGroupBox = new GroupBox { Name = "TermsConditionsGroupBox" };
			this.LOLabel = new Label { Name = "LOLabel" };
			this.labelSpecialDate1 = new Label { Name = "labelSpecialDate1", Text = "D1 :" };
			this.labelSpecialDate2 = new Label { Name = "labelSpecialDate2", Text = "D2 :" };
			this.NameTxt = new TextBox { Name = "NameTxt" };
			this.WorkTelTextBox = new TextBox { Name = "WorkTelTextBox" };
			this.WorkFaxTextBox = new TextBox { Name = "WorkFaxTextBox" };
			this.CelTextBox = new TextBox { Name = "CelTextBox" };
			this.EmailTextBox = new TextBox { Name = "EmailTextBox" };
			this.WebsiteTextBox = new TextBox { Name = "WebsiteTextBox" };
			this.LongTextBox = new TextBox { Name = "LongTextBox" };
			this.LatTextBox = new TextBox { Name = "LatTextBox" };
			this.textBoxMaxGuests = new TextBox { Name = "textBoxMaxGuests" };
			this.textBoxAirportName = new TextBox { Name = "textBoxAirportName" };
			this.textBoxDistFromAirport = new TextBox { Name = "textBoxDistFromAirport" };
			this.textBoxSinglesFrom = new TextBox { Name = "textBoxSinglesFrom" };
			this.textBoxSharingFrom = new TextBox { Name = "textBoxSharingFrom" };
			this.textBoxDormsFrom = new TextBox { Name = "textBoxDormsFrom", Enabled = false };
			this.textBoxFacebook = new TextBox { Name = "textBoxFacebook" };
			this.textBoxTwitter = new TextBox { Name = "textBoxTwitter" };
			this.textBoxMySpace = new TextBox { Name = "textBoxMySpace" };
			this.textBoxYouTube = new TextBox { Name = "textBoxYouTube" };
			this.textBoxOther = new TextBox { Name = "textBoxOther" };
			this.textBoxSpecialValue1 = new TextBox { Name = "textBoxSpecialValue1" };
			this.textBoxSpecialValue2 = new TextBox { Name = "textBoxSpecialValue2" };
			this.textBoxSpecialVoucher = new TextBox { Name = "textBoxSpecialVoucher" };
			this.textBoxCRSWebServer = new TextBox { Name = "textBoxCRSWebServer" };
			this.richTextBoxWebDescriptionShort = new RichTextBox { Name = "richTextBoxWebDescriptionShort", Height = 60 };
			this.TermsConditionsRichTextBox = new RichTextBox { Name = "TermsConditionsRichTextBox", Height = 90 };
			this.richTextBoxChildPolicy = new RichTextBox { Name = "richTextBoxChildPolicy", Height = 50 };
			this.richTextBoxWebCancellationPolicy = new RichTextBox { Name = "richTextBoxWebCancellationPolicy", Height = 50 };
			this.richTextBoxDirections = new RichTextBox { Name = "richTextBoxDirections", Height = 50 };
			this.richTextBoxLanguagesSpoken = new RichTextBox { Name = "richTextBoxLanguagesSpoken", Height = 40 };
			this.richTextBoxAttractions = new RichTextBox { Name = "richTextBoxAttractions", Height = 60 };
			this.richTextBoxEventsActivities = new RichTextBox { Name = "richTextBoxEventsActivities", Height = 60 };
			this.comboBoxVenueType = new ComboBox { Name = "comboBoxVenueType", DropDownStyle = ComboBoxStyle.DropDownList };
			this.comboBoxStarGrading = new ComboBox { Name = "comboBoxStarGrading", DropDownStyle = ComboBoxStyle.DropDownList };
			this.comboBoxRoomsChannel = new ComboBox { Name = "comboBoxRoomsChannel", DropDownStyle = ComboBoxStyle.DropDownList };
			this.CRSTimerSpeedComboBox = new ComboBox { Name = "CRSTimerSpeedComboBox", DropDownStyle = ComboBoxStyle.DropDownList, Enabled = false };
			this.checkedListBoxLocation = new CheckedListBox { Name = "checkedListBoxLocation", CheckOnClick = true, Height = 100 };
			this.checkedListBoxFacilitiesProvided = new CheckedListBox { Name = "checkedListBoxFacilitiesProvided", CheckOnClick = true, Height = 150 };
			this.checkBoxEnforceModeOfTravel = new CheckBox { Name = "checkBoxEnforceModeOfTravel", Text = "Guests must give their mode of travel" };
			this.checkBoxEnforceBusinessSource = new CheckBox { Name = "checkBoxEnforceBusinessSource", Text = "Guests must give the source of the booking" };
			this.dateTimePickerTimeArrive = new DateTimePicker { Name = "dateTimePickerTimeArrive" };
			this.dateTimePickerTimeDepart = new DateTimePicker { Name = "dateTimePickerTimeDepart" };
			this.dateTimePickerSpecialStart = new DateTimePicker { Name = "dateTimePickerSpecialStart" };
			this.dateTimePickerSpecialEnd = new DateTimePicker { Name = "dateTimePickerSpecialEnd" };
			this.dateTimePickerSpecialValue2 = new DateTimePicker { Name = "dateTimePickerSpecialValue2", Visible = false };
			this.SulPhyAddress = new SulAddress { Name = "SulPhyAddress" };
			this.SulPosAddress = new SulAddress { Name = "SulPosAddress" };
			this.LogoPictureBox = new PictureBox { Name = "LogoPictureBox" };
			this.WebsiteLogo = new PictureBox { Name = "WebsiteLogo" };
			this.listViewAvailSpecials = new ListView { Name = "listViewAvailSpecials" };
			this.listViewActiveSpecials = new ListView { Name = "listViewActiveSpecials" };
			this.columnHeader1 = new ColumnHeader { Text = "Available Specials", Width = 900 };
			this.columnHeader2 = new ColumnHeader { Text = "Active Specials", Width = 900 };
			this.RoomSelectPanel = new Panel { Name = "RoomSelectPanel" };
			this.dataGridViewSetupRooms = new DataGridView { Name = "dataGridViewSetupRooms" };
			this.dataGridViewExtraProducts = new DataGridView { Name = "dataGridViewExtraProducts" };
			this.dataGridViewGallery = new DataGridView { Name = "dataGridViewGallery" };
			this.dataGridViewOwnWebsiteChannel = new DataGridView { Name = "dataGridViewOwnWebsiteChannel" };
			this.dataGridViewSetupChannels = new DataGridView { Name = "dataGridViewSetupChannels" };
			this.dataGridViewSelectRooms = new DataGridView { Name = "dataGridViewSelectRooms" };
			this.ProductTypeID = new DataGridViewTextBoxColumn { Name = "ProductTypeID", Visible = false };
			this.RoomType = new DataGridViewTextBoxColumn { Name = "RoomType", HeaderText = "Room Type", ReadOnly = true };
			this.Rooms = new DataGridViewTextBoxColumn { Name = "Rooms", HeaderText = "Rooms", ReadOnly = true, Width = 50 };
			this.Description = new DataGridViewTextBoxColumn { Name = "Description", HeaderText = "Description", Width = 160 };
			this.MaxPax = new DataGridViewTextBoxColumn { Name = "MaxPax", HeaderText = "Max Guests", Width = 60 };
			this.MaxPaxAdults = new DataGridViewTextBoxColumn { Name = "MaxPaxAdults", HeaderText = "Max Adults", Width = 60 };
			this.MaxPaxChild1 = new DataGridViewTextBoxColumn { Name = "MaxPaxChild1", Width = 60 };
			this.MaxPaxChild2 = new DataGridViewTextBoxColumn { Name = "MaxPaxChild2", Width = 60 };
			this.MaxPaxChild3 = new DataGridViewTextBoxColumn { Name = "MaxPaxChild3", Width = 60 };
			this.Image1 = new DataGridViewImageColumn { Name = "Image1", HeaderText = "Image 1", Width = 60 };
			this.Image2 = new DataGridViewImageColumn { Name = "Image2", HeaderText = "Image 2", Width = 60 };
			this.Image3 = new DataGridViewImageColumn { Name = "Image3", HeaderText = "Image 3", Width = 60 };
			this.Image4 = new DataGridViewImageColumn { Name = "Image4", HeaderText = "Image 4", Width = 60 };
			this.VideoLink = new DataGridViewTextBoxColumn { Name = "VideoLink", HeaderText = "Video Link" };
			this.TypeTime = new SulDatGridTimePicker { Name = "TypeTime", HeaderText = "Shown From", Width = 70 };
			this.AlwaysVisible = new DataGridViewCheckBoxColumn { Name = "AlwaysVisible", HeaderText = "Always Shown", Width = 60 };
			this.ExtraProductID = new DataGridViewTextBoxColumn { Name = "ExtraProductID", Visible = false };
			this.ExtraCRSProductID = new DataGridViewTextBoxColumn { Name = "ExtraCRSProductID", Visible = false };
			this.ExtraProduct = new DataGridViewTextBoxColumn { Name = "ExtraProduct", HeaderText = "Product", ReadOnly = true };
			this.ExtraDescription = new DataGridViewTextBoxColumn { Name = "ExtraDescription", HeaderText = "Description", Width = 200 };
			this.ExtraUnitPrice = new DataGridViewTextBoxColumn { Name = "ExtraUnitPrice", HeaderText = "Unit Price", Width = 70 };
			this.ExtraMaxQty = new DataGridViewTextBoxColumn { Name = "ExtraMaxQty", HeaderText = "Max Qty", Width = 60 };
			this.ExtraImage1 = new DataGridViewImageColumn { Name = "ExtraImage1", HeaderText = "Image 1", Width = 60 };
			this.ExtraImage2 = new DataGridViewImageColumn { Name = "ExtraImage2", HeaderText = "Image 2", Width = 60 };
			this.ExtraImage3 = new DataGridViewImageColumn { Name = "ExtraImage3", HeaderText = "Image 3", Width = 60 };
			this.ExtraImage4 = new DataGridViewImageColumn { Name = "ExtraImage4", HeaderText = "Image 4", Width = 60 };
			this.OwIntegratorID = new DataGridViewTextBoxColumn { Name = "OwIntegratorID", Visible = false };
			this.OwChannelID = new DataGridViewTextBoxColumn { Name = "OwChannelID", Visible = false };
			this.OwChannelName = new DataGridViewTextBoxColumn { Name = "OwChannelName", HeaderText = "Channel", ReadOnly = true };
			this.OwSelectRate = new DataGridViewComboBoxColumn { Name = "OwSelectRate", HeaderText = "Public Rate", Width = 130 };
			this.OwIncludedPriceText = new DataGridViewTextBoxColumn { Name = "OwIncludedPriceText", HeaderText = "Included in Public Rate", Width = 160 };
			this.OwDepositPercentage = new DataGridViewTextBoxColumn { Name = "OwDepositPercentage", HeaderText = "Deposit %", ReadOnly = true, Width = 60 };
			this.OwChannelIsDeducted = new DataGridViewCheckBoxColumn { Name = "OwChannelIsDeducted", HeaderText = "Comm. Deducted", ReadOnly = true, Width = 70 };
			this.OwCommissionPercentage = new DataGridViewTextBoxColumn { Name = "OwCommissionPercentage", HeaderText = "Comm. %", ReadOnly = true, Width = 60 };
			this.OwCommissionAmount = new DataGridViewTextBoxColumn { Name = "OwCommissionAmount", HeaderText = "Comm. Amount", ReadOnly = true, Width = 70 };
			this.OwCommissionMonthly = new DataGridViewTextBoxColumn { Name = "OwCommissionMonthly", HeaderText = "Comm. Monthly", ReadOnly = true, Width = 70 };
			this.OwCurrencySymbol = new DataGridViewTextBoxColumn { Name = "OwCurrencySymbol", HeaderText = "Currency", ReadOnly = true, Width = 60 };
			this.OwUpdateRates = new DataGridViewButtonColumn { Name = "OwUpdateRates", HeaderText = "Rate Rules", Width = 70 };
			this.OwRoomsbtn = new DataGridViewButtonColumn { Name = "OwRoomsbtn", HeaderText = "Rooms", Width = 70 };
			this.IntegratorID = new DataGridViewTextBoxColumn { Name = "IntegratorID", Visible = false };
			this.ChannelID = new DataGridViewTextBoxColumn { Name = "ChannelID", Visible = false };
			this.ChannelName = new DataGridViewTextBoxColumn { Name = "ChannelName", HeaderText = "Channel", ReadOnly = true, Width = 160 };
			this.SelectRate = new DataGridViewComboBoxColumn { Name = "SelectRate", HeaderText = "Public Rate", Width = 130 };
			this.CommDeduct = new DataGridViewCheckBoxColumn { Name = "CommDeduct", HeaderText = "Comm. Deducted", ReadOnly = true, Width = 70 };
			this.CommPerc = new DataGridViewTextBoxColumn { Name = "CommPerc", HeaderText = "Comm. %", ReadOnly = true, Width = 60 };
			this.CurrencySymbol = new DataGridViewTextBoxColumn { Name = "CurrencySymbol", HeaderText = "Currency", ReadOnly = true, Width = 60 };
			this.UpdateRates = new DataGridViewButtonColumn { Name = "UpdateRates", HeaderText = "Rate Rules", Width = 70 };
			// Named as the parts ask for it: Mono finds a column by its name as written.
			this.Roomsbtn = new DataGridViewButtonColumn { Name = "RoomsBtn", HeaderText = "Rooms", Width = 70 };
			this.Contract = new DataGridViewCheckBoxColumn { Name = "Contract", HeaderText = "Contract", ReadOnly = true, Width = 60 };
			this.ProductID = new DataGridViewTextBoxColumn { Name = "ProductID", Visible = false };
			this.RoomName = new DataGridViewTextBoxColumn { Name = "RoomName", HeaderText = "Room", ReadOnly = true, Width = 150 };
			this.RoomTypeName = new DataGridViewTextBoxColumn { Name = "RoomTypeName", HeaderText = "Room Type", ReadOnly = true, Width = 150 };
			this.Upload = new DataGridViewCheckBoxColumn { Name = "Upload", HeaderText = "Upload", Width = 60 };
			this.buttonSave = new Button { Name = "buttonSave", Text = "Save" };
			this.WebBacButton = new Button { Name = "WebBacButton", Text = "Back" };
			this.buttondataGridViewSetupRoomsChange = new Button { Name = "buttondataGridViewSetupRoomsChange", Text = "Room Type Setup" };
			this.buttonUploadRooms = new Button { Name = "buttonUploadRooms", Text = "Upload Rooms" };
			this.buttonRate = new Button { Name = "buttonRate", Text = "Upload Rates" };
			this.buttonRemoveRoomsFromChannel = new Button { Name = "buttonRemoveRoomsFromChannel", Text = "Remove Channel's Rooms" };
			this.buttonRemoveAllRooms = new Button { Name = "buttonRemoveAllRooms", Text = "Remove All Rooms" };
			this.buttonUploadExtraProducts = new Button { Name = "buttonUploadExtraProducts", Text = "Upload Extra Products" };
			this.buttonAddSpecial = new Button { Name = "buttonAddSpecial", Text = "Add" };
			this.buttonRemoveSpecial = new Button { Name = "buttonRemoveSpecial", Text = "Remove" };
			this.buttonSelectAll = new Button { Name = "buttonSelectAll", Text = "Select All" };
			this.buttonUnselectAll = new Button { Name = "buttonUnselectAll", Text = "Unselect All" };
			this.CloseRoomsBtn = new Button { Name = "CloseRoomsBtn", Text = "Close" };
			this.buttonUploadVenueDetails = new Button { Name = "buttonUploadVenueDetails", Text = "Venue Details" };
			this.buttonSpecials = new Button { Name = "buttonSpecials", Text = "Specials" };
			this.buttonAvailability = new Button { Name = "buttonAvailability", Text = "Availability" };
			this.buttonRemoveVenue = new Button { Name = "buttonRemoveVenue", Text = "Remove Venue" };
			this.buttonWebServerChange = new Button { Name = "buttonWebServerChange", Text = "Change" };
			this.buttonChange = new Button { Name = "buttonChange", Text = "Change" };
			this.PictureContextMenu = new ContextMenu();
			this.AddMenuItem = new MenuItem { Text = "Add Image..." };
			this.RemoveMenuItem = new MenuItem { Text = "Remove Image" };
			this.PreviewMenuItem = new MenuItem { Text = "Preview Images" };
			this.OpenFileDialog = new OpenFileDialog();
			this.ButtonsPanel = new FlowLayoutPanel { Name = "ButtonsPanel", FlowDirection = FlowDirection.RightToLeft };
			this.SuspendLayout();
			//
			// Venue: its details, contact, addresses, where it is and its policies
			//
			SolberexVenueForm.timePicker(this.dateTimePickerTimeArrive);
			SolberexVenueForm.timePicker(this.dateTimePickerTimeDepart);
			this.comboBoxVenueType.Items.AddRange(SdlBase.SdlDB.GetVenueTypes());
			this.comboBoxStarGrading.Items.AddRange(new object[] { "Not graded", "1 Star", "2 Stars", "3 Stars", "4 Stars", "5 Stars" });
			this.checkedListBoxLocation.Items.AddRange(new object[] { "City", "Town", "Countryside", "Beach", "Mountains", "Bushveld", "Winelands", "Lakeside", "Near an airport" });
			this.SulPhyAddress.Size = new Size(280, 125);
			this.SulPosAddress.Size = new Size(280, 125);
			tab(this.tabPageVenue, "Venue",
				SolberexVenueForm.group(new GroupBox(), "Details", 370,
					"Name :", this.NameTxt,
					"Type :", this.comboBoxVenueType,
					"Star grading :", this.comboBoxStarGrading,
					"Max guests :", this.textBoxMaxGuests,
					"Arrival time :", this.dateTimePickerTimeArrive,
					"Departure time :", this.dateTimePickerTimeDepart,
					"Venue code :", this.LOLabel),
				SolberexVenueForm.group(this.ContGroupBox, "Contact", 370,
					"Telephone :", this.WorkTelTextBox,
					"Fax :", this.WorkFaxTextBox,
					"After hours :", this.CelTextBox,
					"E-mail (manager) :", this.EmailTextBox,
					"Website :", this.WebsiteTextBox),
				SolberexVenueForm.group(this.PhyGroupBox, "Physical Address", 300, null, this.SulPhyAddress),
				SolberexVenueForm.group(this.PosGroupBox, "Postal Address", 300, null, this.SulPosAddress),
				SolberexVenueForm.group(this.groupBoxLocation, "Location", 300,
					null, this.checkedListBoxLocation,
					"Longitude :", this.LongTextBox,
					"Latitude :", this.LatTextBox),
				SolberexVenueForm.group(this.groupBox2, "Getting There", 300,
					"Airport :", this.textBoxAirportName,
					"Distance (km) :", this.textBoxDistFromAirport,
					"Directions :", this.richTextBoxDirections),
				SolberexVenueForm.group(new GroupBox(), "Policies", 300,
					"Children :", this.richTextBoxChildPolicy,
					"Cancellation :", this.richTextBoxWebCancellationPolicy));
			//
			// Internet: what the venue's page says
			//
			this.checkedListBoxFacilitiesProvided.Items.AddRange(new object[] { "Restaurant", "Bar", "Swimming pool", "Spa", "Gym", "Conference facilities", "Secure parking",
				"Wireless internet", "Laundry", "Airport shuttle", "Room service", "Wheelchair access" });
			tab(this.tabPageInternet, "Internet",
				SolberexVenueForm.group(this.groupBox1, "Short Description", 370, null, this.richTextBoxWebDescriptionShort),
				SolberexVenueForm.group(this.TermsConditionsGroupBox, "Terms and Conditions", 370, null, this.TermsConditionsRichTextBox),
				SolberexVenueForm.group(this.groupBoxRatesFrom, "Rates From", 370,
					"Singles from :", this.textBoxSinglesFrom,
					"Sharing from :", this.textBoxSharingFrom,
					"Dorms from :", this.textBoxDormsFrom),
				SolberexVenueForm.group(this.groupBoxFacilitiesProvided, "Facilities Provided", 300, null, this.checkedListBoxFacilitiesProvided),
				SolberexVenueForm.group(this.groupBoxExtWebsites, "On Other Websites", 300,
					"Facebook :", this.textBoxFacebook,
					"Twitter :", this.textBoxTwitter,
					"MySpace :", this.textBoxMySpace,
					"YouTube :", this.textBoxYouTube,
					"Other :", this.textBoxOther),
				SolberexVenueForm.group(this.groupBoxLanguagesSpoken, "Languages Spoken", 300, null, this.richTextBoxLanguagesSpoken),
				SolberexVenueForm.group(this.groupBoxAttractions, "Attractions", 300, null, this.richTextBoxAttractions),
				SolberexVenueForm.group(this.groupBoxEventsActivities, "Events and Activities", 300, null, this.richTextBoxEventsActivities));
			//
			// Room Setup: the room types as the internet shows them
			//
			grid(this.dataGridViewSetupRooms, this.ProductTypeID, this.RoomType, this.Rooms, this.Description, this.MaxPax, this.MaxPaxAdults, this.MaxPaxChild1, this.MaxPaxChild2,
				this.MaxPaxChild3, this.Image1, this.Image2, this.Image3, this.Image4, this.VideoLink, this.TypeTime, this.AlwaysVisible);
			this.dataGridViewSetupRooms.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			this.dataGridViewSetupRooms.RowTemplate.Height = 40;
			this.tabPageRoomSetup.Text = "Room Setup";
			this.tabPageRoomSetup.Controls.Add(this.dataGridViewSetupRooms);
			//
			// Extra Products: the products that guests may book with their rooms
			//
			grid(this.dataGridViewExtraProducts, this.ExtraProductID, this.ExtraCRSProductID, this.ExtraProduct, this.ExtraDescription, this.ExtraUnitPrice, this.ExtraMaxQty,
				this.ExtraImage1, this.ExtraImage2, this.ExtraImage3, this.ExtraImage4);
			this.dataGridViewExtraProducts.RowTemplate.Height = 40;
			this.buttonUploadExtraProducts.Dock = DockStyle.Bottom;
			this.tabPageExtraProducts.Text = "Extra Products";
			this.tabPageExtraProducts.Controls.Add(this.dataGridViewExtraProducts);
			this.tabPageExtraProducts.Controls.Add(this.buttonUploadExtraProducts);
			//
			// Images: the logo, the main image and the gallery (their menu changes them)
			//
			this.LogoPictureBox.Dock = this.WebsiteLogo.Dock = DockStyle.Fill;
			this.LogoPictureBox.SizeMode = this.WebsiteLogo.SizeMode = PictureBoxSizeMode.Zoom;
			this.LogoPictureBox.ContextMenu = this.WebsiteLogo.ContextMenu = this.PictureContextMenu;
			this.LogoGroupBox.Text = "Logo (right click to change)";
			this.LogoGroupBox.Dock = DockStyle.Fill;
			this.LogoGroupBox.Controls.Add(this.LogoPictureBox);
			this.LogoTabPage.Text = "Logo";
			this.LogoTabPage.Controls.Add(this.LogoGroupBox);
			this.MainTabPage.Text = "Main Image";
			this.MainTabPage.Controls.Add(this.WebsiteLogo);
			this.dataGridViewGallery.Dock = DockStyle.Fill;
			this.dataGridViewGallery.RowHeadersVisible = this.dataGridViewGallery.ColumnHeadersVisible = false;
			this.dataGridViewGallery.ContextMenu = this.PictureContextMenu;
			this.GalleryTabPage.Text = "Gallery";
			this.GalleryTabPage.Controls.Add(this.dataGridViewGallery);
			this.ImagesTabControl.Dock = DockStyle.Fill;
			this.ImagesTabControl.TabPages.AddRange(new TabPage[] { this.LogoTabPage, this.MainTabPage, this.GalleryTabPage });
			this.tabPageImages.Text = "Images";
			this.tabPageImages.Controls.Add(this.ImagesTabControl);
			//
			// Specials: those of the CRS, and those the venue offers with their values and dates
			//
			specialsList(this.listViewAvailSpecials, this.columnHeader1, new Point(8, 8));
			specialsList(this.listViewActiveSpecials, this.columnHeader2, new Point(8, 330));
			this.dateTimePickerSpecialValue2.Format = this.dateTimePickerSpecialStart.Format = this.dateTimePickerSpecialEnd.Format = DateTimePickerFormat.Short;
			SolberexVenueForm.group(new GroupBox { Location = new Point(8, 186) }, "Special", 400,
				"Value 1 :", this.textBoxSpecialValue1,
				"Value 2 :", this.textBoxSpecialValue2,
				null, this.dateTimePickerSpecialValue2,
				"Voucher code :", this.textBoxSpecialVoucher).Parent = this.tabPageSpecials;
			SolberexVenueForm.group(new GroupBox { Location = new Point(416, 186) }, "Dates", 300,
				this.labelSpecialDate1, this.dateTimePickerSpecialStart,
				this.labelSpecialDate2, this.dateTimePickerSpecialEnd).Parent = this.tabPageSpecials;
			this.buttonAddSpecial.Location = new Point(724, 196);
			this.buttonRemoveSpecial.Location = new Point(724, 226);
			this.tabPageSpecials.Text = "Specials";
			this.tabPageSpecials.Controls.AddRange(new Control[] { this.buttonAddSpecial, this.buttonRemoveSpecial });
			//
			// Channels: the own website's rates and the other channels; the rooms of a channel chosen over them
			//
			grid(this.dataGridViewOwnWebsiteChannel, this.OwIntegratorID, this.OwChannelID, this.OwChannelName, this.OwSelectRate, this.OwIncludedPriceText, this.OwDepositPercentage,
				this.OwChannelIsDeducted, this.OwCommissionPercentage, this.OwCommissionAmount, this.OwCommissionMonthly, this.OwCurrencySymbol, this.OwUpdateRates, this.OwRoomsbtn);
			this.dataGridViewOwnWebsiteChannel.Dock = DockStyle.Top;
			this.dataGridViewOwnWebsiteChannel.Height = 140;
			grid(this.dataGridViewSetupChannels, this.IntegratorID, this.ChannelID, this.ChannelName, this.SelectRate, this.CommDeduct, this.CommPerc, this.CurrencySymbol,
				this.UpdateRates, this.Roomsbtn, this.Contract);
			grid(this.dataGridViewSelectRooms, this.ProductID, this.RoomName, this.RoomTypeName, this.Upload);
			this.dataGridViewSelectRooms.Location = new Point(8, 38);
			this.dataGridViewSelectRooms.Size = new Size(480, 300);
			this.dataGridViewSelectRooms.Dock = DockStyle.None;
			this.comboBoxRoomsChannel.Location = new Point(8, 8);
			this.comboBoxRoomsChannel.Width = 250;
			this.buttonSelectAll.Location = new Point(8, 346);
			this.buttonUnselectAll.Location = new Point(98, 346);
			this.CloseRoomsBtn.Location = new Point(413, 346);
			this.RoomSelectPanel.BorderStyle = BorderStyle.FixedSingle;
			this.RoomSelectPanel.Location = new Point(200, 60);
			this.RoomSelectPanel.Size = new Size(498, 380);
			this.RoomSelectPanel.Controls.AddRange(new Control[] { this.comboBoxRoomsChannel, this.dataGridViewSelectRooms, this.buttonSelectAll, this.buttonUnselectAll, this.CloseRoomsBtn });
			this.tabPageChannels.Text = "Channels";
			this.tabPageChannels.Controls.Add(this.RoomSelectPanel);
			this.tabPageChannels.Controls.Add(this.dataGridViewSetupChannels);
			this.tabPageChannels.Controls.Add(this.dataGridViewOwnWebsiteChannel);
			//
			// Upload: the venue's details, specials and availability to the CRS, and the venue off it
			//
			tab(this.tabPageUpload, "Upload",
				SolberexVenueForm.group(this.groupBoxBookSettings, "Online Bookings", 400,
					null, this.checkBoxEnforceModeOfTravel,
					null, this.checkBoxEnforceBusinessSource),
				SolberexVenueForm.group(new GroupBox(), "Upload to the Internet", 400,
					"Register the venue or update its details :", this.buttonUploadVenueDetails,
					"Upload the specials offered :", this.buttonSpecials,
					"Clear and reload the availability :", this.buttonAvailability,
					"Take the venue off the internet :", this.buttonRemoveVenue));
			//
			// CRS Settings: the address of the CRS and how often it is kept in step
			//
			tab(this.tabPageCRSSettings, "CRS Settings",
				SolberexVenueForm.group(this.groupBoxCRSSettings, "CRS Settings", 500,
					"Web server :", this.textBoxCRSWebServer,
					null, this.buttonWebServerChange,
					"Synchronise every :", this.CRSTimerSpeedComboBox,
					null, this.buttonChange));
			//
			// The picture menu and the file dialog of the images
			//
			this.PictureContextMenu.MenuItems.AddRange(new MenuItem[] { this.AddMenuItem, this.RemoveMenuItem, this.PreviewMenuItem });
			this.PictureContextMenu.Popup += new System.EventHandler(this.PictureContextMenu_Popup);
			this.AddMenuItem.Click += new System.EventHandler(this.AddMenuItem_Click);
			this.RemoveMenuItem.Click += new System.EventHandler(this.RemoveMenuItem_Click);
			this.PreviewMenuItem.Click += new System.EventHandler(this.PreviewMenuItem_Click);
			this.OpenFileDialog.FileOk += new System.ComponentModel.CancelEventHandler(this.OpenFileDialog_FileOk);
			//
			// Events
			//
			this.comboBoxVenueType.SelectedIndexChanged += new System.EventHandler(this.comboBoxVenueType_SelectedIndexChanged);
			this.dataGridViewSetupRooms.CellMouseClick += new DataGridViewCellMouseEventHandler(this.dataGridViewSetupRooms_CellMouseClick);
			this.dataGridViewExtraProducts.CellMouseClick += new DataGridViewCellMouseEventHandler(this.dataGridViewExtraProducts_CellMouseClick);
			this.dataGridViewGallery.CellMouseClick += new DataGridViewCellMouseEventHandler(this.dataGridViewGallery_CellMouseClick);
			this.buttonUploadExtraProducts.Click += new System.EventHandler(this.buttonUploadExtraProducts_Click);
			this.listViewAvailSpecials.SelectedIndexChanged += new System.EventHandler(this.listViewAvailSpecials_SelectedIndexChanged);
			this.dateTimePickerSpecialStart.CloseUp += new System.EventHandler(this.dateTimePickerSpecialStart_CloseUp);
			this.dateTimePickerSpecialEnd.CloseUp += new System.EventHandler(this.dateTimePickerSpecialEnd_CloseUp);
			this.buttonAddSpecial.Click += new System.EventHandler(this.buttonAddSpecial_Click);
			this.buttonRemoveSpecial.Click += new System.EventHandler(this.buttonRemoveSpecial_Click);
			this.dataGridViewOwnWebsiteChannel.CellClick += new DataGridViewCellEventHandler(this.dataGridViewOwnWebsiteChannel_CellClick);
			this.dataGridViewSetupChannels.CellClick += new DataGridViewCellEventHandler(this.dataGridViewSetupChannels_CellClick);
			this.comboBoxRoomsChannel.SelectedIndexChanged += new System.EventHandler(this.comboBoxRoomsChannel_SelectedIndexChanged);
			this.buttonSelectAll.Click += new System.EventHandler(this.buttonSelectAll_Click);
			this.buttonUnselectAll.Click += new System.EventHandler(this.buttonUnselectAll_Click);
			this.CloseRoomsBtn.Click += new System.EventHandler(this.CloseRoomsBtn_Click);
			this.buttonUploadVenueDetails.Click += new System.EventHandler(this.buttonUploadVenueDetails_Click);
			this.buttonSpecials.Click += new System.EventHandler(this.buttonSpecials_Click);
			this.buttonAvailability.Click += new System.EventHandler(this.buttonAvailability_Click);
			this.buttonRemoveVenue.Click += new System.EventHandler(this.buttonRemoveVenue_Click);
			this.buttonWebServerChange.Click += new System.EventHandler(this.buttonWebServerChange_Click);
			this.buttonChange.Click += new System.EventHandler(this.buttonChange_Click);
			this.CRSTimerSpeedComboBox.SelectedIndexChanged += new System.EventHandler(this.CRSTimerSpeedComboBox_SelectedIndexChanged);
			this.buttondataGridViewSetupRoomsChange.Click += new System.EventHandler(this.buttondataGridViewSetupRoomsChange_Click);
			this.buttonUploadRooms.Click += new System.EventHandler(this.buttonUploadRooms_Click);
			this.buttonRate.Click += new System.EventHandler(this.buttonRate_Click);
			this.buttonRemoveRoomsFromChannel.Click += new System.EventHandler(this.buttonRemoveRoomsFromChannel_Click);
			this.buttonRemoveAllRooms.Click += new System.EventHandler(this.buttonRemoveAllRooms_Click);
			this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
			this.WebBacButton.Click += new System.EventHandler(this.WebBacButton_Click);
			this.tabControlInternet.Selecting += new TabControlCancelEventHandler(this.tabControl_Selecting);
			this.tabControlInternet.SelectedIndexChanged += new System.EventHandler(this.tabControlInternet_SelectedIndexChanged);
			//
			// SolberexInternetForm
			//
			this.tabControlInternet.TabPages.AddRange(new TabPage[] { this.tabPageVenue, this.tabPageInternet, this.tabPageRoomSetup, this.tabPageExtraProducts, this.tabPageImages,
				this.tabPageSpecials, this.tabPageChannels, this.tabPageUpload, this.tabPageCRSSettings });
			this.tabControlInternet.Location = new Point(4, 4);
			this.tabControlInternet.Size = new Size(1016, 646);
			this.ButtonsPanel.Controls.AddRange(new Control[] { this.WebBacButton, this.buttonSave, this.buttonRemoveAllRooms, this.buttonRemoveRoomsFromChannel, this.buttonRate,
				this.buttonUploadRooms, this.buttondataGridViewSetupRoomsChange });
			foreach (Control button in this.ButtonsPanel.Controls)
				button.AutoSize = true;
			this.ButtonsPanel.Location = new Point(4, 654);
			this.ButtonsPanel.Size = new Size(1016, 32);
			this.ClientSize = new Size(1024, 690);
			this.Controls.Add(this.tabControlInternet);
			this.Controls.Add(this.ButtonsPanel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "SolberexInternetForm";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Internet Settings";
			this.Load += new System.EventHandler(this.SolberexInternetForm_Load);
			this.ResumeLayout(false);
		}

		// A tab of group boxes, laid out in columns.
		private static void tab(TabPage pPage, string pText, params GroupBox[] pGroups)
		{
			FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = true, AutoScroll = true };
			panel.Controls.AddRange(pGroups);
			pPage.Text = pText;
			pPage.Controls.Add(panel);
		}

		// A grid of the columns (in the order the parts fill its rows), whose rows the parts add.
		private static void grid(DataGridView pGrid, params DataGridViewColumn[] pColumns)
		{
			pGrid.Columns.AddRange(pColumns);
			pGrid.AllowUserToAddRows = false;
			pGrid.AllowUserToDeleteRows = false;
			pGrid.Dock = DockStyle.Fill;
		}

		// A list of specials, a line each.
		private void specialsList(ListView pList, ColumnHeader pColumn, Point pLocation)
		{
			pList.Columns.Add(pColumn);
			pList.View = View.Details;
			pList.FullRowSelect = true;
			pList.MultiSelect = false;
			pList.HideSelection = false;
			pList.Location = pLocation;
			pList.Size = new Size(992, 170);
			this.tabPageSpecials.Controls.Add(pList);
		}
	}
}
