/*
 * Sets up the venue's web and channel settings window: construction reads the active venue from
 * the database server, resets the working fields, builds the controls and, only when SdlDB.Active
 * is true, fills them. The fill path first makes sure a CRS web service address exists, falling
 * back to a fixed default when the cache holds none, then points SdlDB.PMS2WEB at it and shows it
 * in the settings tab. It then sets grid placeholders and headers, loads the logo and main images,
 * binds data, and loads channels, rooms, room types, products, specials and the gallery in that
 * fixed order. mIgnoreEvents is true from the start of construction until that whole sequence
 * ends, and it stays true when the database is not active. The venue record, the channel and
 * product arrays and the bitmaps live in fields that the constructor's own body only nulls or
 * fills from the database.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using SdlBase;
using SdlBase.SemperWCF;

using SPMS2CRS;

namespace WelroVex
{
    public partial class SolberexInternetForm : FormTemplate
    {
        // Global Var
        private SdlVenueInfo mActiveVenue;
        /// <summary>
        /// These specials, products, rooms, room types and channel arrays are only set to null by
        /// the constructor's own body, so any member reading them must allow for null until
        /// something assigns them.
        /// </summary>
        private SdlSpecial[] mWebSpecials;
        private SdlChannelVenueSpecial[] mVenueSpecials;
        private SdlProduct[] mWebProducts;
        private SdlRoom[] mWebRooms;
        private WebRoomType[] mWebRoomTypes;
        private VenueChannelInfo[] mChannels;
        /// <summary>
        /// The stream and binary formatter are set to null in the constructor and are not created
        /// there, so any member that uses them has to create them first.
        /// </summary>
        private MemoryStream memStream;
        private System.Runtime.Serialization.Formatters.Binary.BinaryFormatter binFormatter;
        /// <summary>
        /// The constructor sets this to true before any control is touched and sets it back to
        /// false only as the last step of the SdlDB.Active branch, so it stays true for the form's
        /// lifetime when the database is inactive.
        /// </summary>
        private bool mIgnoreEvents;
        /// <summary>
        /// Starts at -1 in the constructor, before any channel has been loaded.
        /// </summary>
        private int mPrevySelectedChannelID;
        /// <summary>
        /// The only collection the constructor creates as an empty list rather than null, so Add
        /// and Count work on it at once; mRoomsInChannelsList on the next line starts null.
        /// </summary>
        private List<int> mRoomsToBeUploaded;
        private List<RoomProductsInChannel> mRoomsInChannelsList;

        /// <summary>
        /// Of these five bitmaps, the constructor can fill only mLogoImage and mMainImage, and only
        /// when the venue's LogoImageID or MainImageID is above zero; the other three are always
        /// null after construction.
        /// </summary>
        private Bitmap mLogoImage;
        private Bitmap mMainImage;
        private Bitmap mSmallImage;
        private Bitmap mRoomsImage;
        private Bitmap mFacilitiesImage;

        /// <summary>
        /// The constructor sets this picture box, grid and cell to null and never assigns them.
        /// </summary>
        private PictureBox mPictureBox;
        private DataGridView mDataGridView;
        private DataGridViewCell mImageCell;

        /// <summary>
        /// The constructor does not assign this, so it holds the enum's default (zero) value until
        /// something sets it.
        /// </summary>
        private SolberexInternetForm.imageType mImageType;

        /// <summary>
        /// The constructor reads several of these control fields directly after InitializeComponent
        /// returns, so any control it touches must exist by then or the constructor throws a
        /// NullReferenceException.
        /// </summary>
        private System.Windows.Forms.Button WebBacButton;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.ContextMenu PictureContextMenu;
        private System.Windows.Forms.MenuItem AddMenuItem;
        private System.Windows.Forms.MenuItem RemoveMenuItem;
        private System.Windows.Forms.OpenFileDialog OpenFileDialog;
        private System.Windows.Forms.ColorDialog ColorDialog;
        private System.Windows.Forms.MenuItem PreviewMenuItem;
        private System.Windows.Forms.TabPage tabPageCRSSettings;
        private System.Windows.Forms.GroupBox groupBoxCRSSettings;
        private System.Windows.Forms.TextBox textBoxCRSWebServer;
        private System.Windows.Forms.Button buttonChange;
        private System.Windows.Forms.Button buttonWebServerChange;
        private System.Windows.Forms.ComboBox CRSTimerSpeedComboBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labelCRSAddress;
        private System.Windows.Forms.TabPage tabPageUpload;
        private System.Windows.Forms.GroupBox groupBoxBookSettings;
        private System.Windows.Forms.CheckBox checkBoxEnforceBusinessSource;
        private System.Windows.Forms.CheckBox checkBoxEnforceModeOfTravel;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button buttonSpecials;
        private System.Windows.Forms.Button buttonRate;
        private System.Windows.Forms.Label labelRemoveVenue;
        private System.Windows.Forms.Label labelAvailability;
        private System.Windows.Forms.Label labelRegisterVenue;
        private System.Windows.Forms.Button buttonUploadVenueDetails;
        private System.Windows.Forms.Button buttonAvailability;
        private System.Windows.Forms.Button buttonRemoveVenue;
        private System.Windows.Forms.TabPage tabPageChannels;
        private System.Windows.Forms.DataGridView dataGridViewSetupChannels;
        private System.Windows.Forms.TabPage tabPageSpecials;
        private System.Windows.Forms.DateTimePicker dateTimePickerSpecialValue2;
        private System.Windows.Forms.Button buttonRemoveSpecial;
        private System.Windows.Forms.TextBox textBoxSpecialVoucher;
        private System.Windows.Forms.TextBox textBoxSpecialValue1;
        private System.Windows.Forms.TextBox textBoxSpecialValue2;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.DateTimePicker dateTimePickerSpecialEnd;
        private System.Windows.Forms.DateTimePicker dateTimePickerSpecialStart;
        private System.Windows.Forms.Button buttonAddSpecial;
        private System.Windows.Forms.Label labelSpecialDate2;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ListView listViewActiveSpecials;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ListView listViewAvailSpecials;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TabPage tabPageImages;
        private System.Windows.Forms.TabPage tabPageExtraProducts;
        private System.Windows.Forms.DataGridView dataGridViewExtraProducts;
        /// <summary>
        /// The constructor finds the extra-product columns by their Name strings ("ExtraImage1" to
        /// "ExtraImage4", "ExtraMaxQty", "ExtraUnitPrice"), not through these fields, so those Name
        /// values must stay as they are or the name lookup returns null.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn ExtraProductID;
        private System.Windows.Forms.DataGridViewTextBoxColumn ExtraCRSProductID;
        private System.Windows.Forms.DataGridViewTextBoxColumn ExtraProduct;
        private System.Windows.Forms.DataGridViewTextBoxColumn ExtraDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn ExtraUnitPrice;
        private System.Windows.Forms.DataGridViewTextBoxColumn ExtraMaxQty;
        private System.Windows.Forms.DataGridViewImageColumn ExtraImage1;
        private System.Windows.Forms.DataGridViewImageColumn ExtraImage2;
        private System.Windows.Forms.DataGridViewImageColumn ExtraImage3;
        private System.Windows.Forms.DataGridViewImageColumn ExtraImage4;
        private System.Windows.Forms.TabPage tabPageRoomSetup;
        private System.Windows.Forms.DataGridView dataGridViewSetupRooms;
        private System.Windows.Forms.Button buttonRemoveAllRooms;
        private System.Windows.Forms.TabPage tabPageInternet;
        private System.Windows.Forms.GroupBox groupBoxFacilitiesProvided;
        private System.Windows.Forms.CheckedListBox checkedListBoxFacilitiesProvided;
        private System.Windows.Forms.GroupBox groupBoxRatesFrom;
        private System.Windows.Forms.Label labelDormValid;
        private System.Windows.Forms.TextBox textBoxDormsFrom;
        private System.Windows.Forms.Label labelDormsFrom;
        private System.Windows.Forms.TextBox textBoxSharingFrom;
        private System.Windows.Forms.Label labelSharingFrom;
        private System.Windows.Forms.TextBox textBoxSinglesFrom;
        private System.Windows.Forms.Label labelSinglesFrom;
        private System.Windows.Forms.GroupBox groupBoxExtWebsites;
        private System.Windows.Forms.TextBox textBoxOther;
        private System.Windows.Forms.Label labelOther;
        private System.Windows.Forms.TextBox textBoxYouTube;
        private System.Windows.Forms.Label labelYoutube;
        private System.Windows.Forms.TextBox textBoxMySpace;
        private System.Windows.Forms.Label labelMySpace;
        private System.Windows.Forms.TextBox textBoxTwitter;
        private System.Windows.Forms.Label labelTwitter;
        private System.Windows.Forms.TextBox textBoxFacebook;
        private System.Windows.Forms.Label labelFacebook;
        private System.Windows.Forms.GroupBox groupBoxLanguagesSpoken;
        private System.Windows.Forms.RichTextBox richTextBoxLanguagesSpoken;
        private System.Windows.Forms.GroupBox groupBoxEventsActivities;
        private System.Windows.Forms.RichTextBox richTextBoxEventsActivities;
        private System.Windows.Forms.GroupBox groupBoxAttractions;
        private System.Windows.Forms.RichTextBox richTextBoxAttractions;
        private System.Windows.Forms.GroupBox TermsConditionsGroupBox;
        private System.Windows.Forms.RichTextBox TermsConditionsRichTextBox;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RichTextBox richTextBoxWebDescriptionShort;
        private System.Windows.Forms.TabPage tabPageVenue;
        private System.Windows.Forms.DateTimePicker dateTimePickerTimeArrive;
        private System.Windows.Forms.DateTimePicker dateTimePickerTimeDepart;
        private System.Windows.Forms.RichTextBox richTextBoxChildPolicy;
        private System.Windows.Forms.RichTextBox richTextBoxWebCancellationPolicy;
        private System.Windows.Forms.TextBox textBoxMaxGuests;
        private System.Windows.Forms.TextBox NameTxt;
        private System.Windows.Forms.Label labelChildPolicy;
        private System.Windows.Forms.Label labelTimeDepart;
        private System.Windows.Forms.Label labelVenueType;
        private System.Windows.Forms.ComboBox comboBoxVenueType;
        private System.Windows.Forms.Label labelTimeArrive;
        private System.Windows.Forms.ComboBox comboBoxStarGrading;
        private System.Windows.Forms.Label labelWebCancellationPolicy;
        private System.Windows.Forms.Label labelStarGrading;
        private System.Windows.Forms.GroupBox groupBoxLocation;
        private System.Windows.Forms.Button buttonGetGPS;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox textBoxAirportName;
        private System.Windows.Forms.Label labelAirportName;
        private System.Windows.Forms.Label labelDistFromAirport;
        private System.Windows.Forms.TextBox textBoxDistFromAirport;
        private System.Windows.Forms.RichTextBox richTextBoxDirections;
        private System.Windows.Forms.Label labelDirections;
        private System.Windows.Forms.CheckedListBox checkedListBoxLocation;
        private System.Windows.Forms.Label LatLabel;
        private System.Windows.Forms.TextBox LatTextBox;
        private System.Windows.Forms.TextBox LongTextBox;
        private System.Windows.Forms.Label LongLabel;
        private System.Windows.Forms.Label labelMaxGuests;
        private System.Windows.Forms.Label LOLabel;
        private System.Windows.Forms.GroupBox ContGroupBox;
        private System.Windows.Forms.TextBox WorkTelTextBox;
        private System.Windows.Forms.TextBox WorkFaxTextBox;
        private System.Windows.Forms.TextBox CelTextBox;
        private System.Windows.Forms.TextBox EmailTextBox;
        private System.Windows.Forms.Label TelBLabl;
        private System.Windows.Forms.Label TelALabl;
        private System.Windows.Forms.Label WebsiteLabl;
        private System.Windows.Forms.TextBox WebsiteTextBox;
        private System.Windows.Forms.Label EmailManLabl;
        private System.Windows.Forms.Label FaxLabl;
        private System.Windows.Forms.GroupBox PosGroupBox;
        private SulAddress SulPosAddress;
        private System.Windows.Forms.GroupBox PhyGroupBox;
        private SulAddress SulPhyAddress;
        private System.Windows.Forms.Label NameLabl;
        private System.Windows.Forms.TabControl tabControlInternet;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn10;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn11;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn12;
        private SulDatGridTimePicker sulDatGridTimePicker1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn13;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn14;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn15;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn16;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn17;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn18;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn19;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn20;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn21;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn22;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn23;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn24;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn25;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn26;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn27;
        private System.Windows.Forms.Button buttondataGridViewSetupRoomsChange;
        private System.Windows.Forms.Button buttonRemoveRoomsFromChannel;
        private System.Windows.Forms.DataGridView dataGridViewOwnWebsiteChannel;
        /// <summary>
        /// The constructor looks up the room setup columns by Name string ("Rooms", "MaxPax",
        /// "MaxPaxAdults", "MaxPaxChild1" to "MaxPaxChild3", "VideoLink", "Image1" to "Image4"), so
        /// renaming a column's Name breaks the lookup even if this field keeps its name.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn ProductTypeID;
        private System.Windows.Forms.DataGridViewTextBoxColumn RoomType;
        private System.Windows.Forms.DataGridViewTextBoxColumn Rooms;
        private System.Windows.Forms.DataGridViewTextBoxColumn Description;
        private System.Windows.Forms.DataGridViewTextBoxColumn MaxPax;
        private System.Windows.Forms.DataGridViewTextBoxColumn MaxPaxAdults;
        private System.Windows.Forms.DataGridViewTextBoxColumn MaxPaxChild1;
        private System.Windows.Forms.DataGridViewTextBoxColumn MaxPaxChild2;
        private System.Windows.Forms.DataGridViewTextBoxColumn MaxPaxChild3;
        private System.Windows.Forms.DataGridViewImageColumn Image1;
        private System.Windows.Forms.DataGridViewImageColumn Image2;
        private System.Windows.Forms.DataGridViewImageColumn Image3;
        private System.Windows.Forms.DataGridViewImageColumn Image4;
        private System.Windows.Forms.DataGridViewTextBoxColumn VideoLink;
        private SulDatGridTimePicker TypeTime;
        private System.Windows.Forms.DataGridViewCheckBoxColumn AlwaysVisible;
        private System.Windows.Forms.Button buttonUploadRooms;
        private System.Windows.Forms.Panel RoomSelectPanel;
        private System.Windows.Forms.Button CloseRoomsBtn;
        private System.Windows.Forms.ComboBox comboBoxRoomsChannel;
        private System.Windows.Forms.DataGridView dataGridViewSelectRooms;
        private System.Windows.Forms.DataGridViewTextBoxColumn ProductID;
        private System.Windows.Forms.DataGridViewTextBoxColumn RoomName;
        private System.Windows.Forms.DataGridViewTextBoxColumn RoomTypeName;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Upload;
        private System.Windows.Forms.Button buttonUnselectAll;
        private System.Windows.Forms.Button buttonSelectAll;
        private System.Windows.Forms.Button buttonUploadExtraProducts;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.DataGridViewTextBoxColumn IntegratorID;
        private System.Windows.Forms.DataGridViewTextBoxColumn ChannelID;
        private System.Windows.Forms.DataGridViewTextBoxColumn ChannelName;
        private System.Windows.Forms.DataGridViewComboBoxColumn SelectRate;
        private System.Windows.Forms.DataGridViewCheckBoxColumn CommDeduct;
        private System.Windows.Forms.DataGridViewTextBoxColumn CommPerc;
        private System.Windows.Forms.DataGridViewTextBoxColumn CurrencySymbol;
        private System.Windows.Forms.DataGridViewButtonColumn UpdateRates;
        private System.Windows.Forms.DataGridViewButtonColumn Roomsbtn;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Contract;
        private System.Windows.Forms.TabControl ImagesTabControl;
        private System.Windows.Forms.TabPage LogoTabPage;
        private System.Windows.Forms.GroupBox LogoGroupBox;
        private System.Windows.Forms.PictureBox LogoPictureBox;
        private System.Windows.Forms.TabPage MainTabPage;
        private System.Windows.Forms.PictureBox WebsiteLogo;
        private System.Windows.Forms.TabPage GalleryTabPage;
        private System.Windows.Forms.DataGridView dataGridViewGallery;
        private System.Windows.Forms.Label labelSpecialDate1;
        private System.Windows.Forms.DataGridViewTextBoxColumn OwIntegratorID;
        private System.Windows.Forms.DataGridViewTextBoxColumn OwChannelID;
        private System.Windows.Forms.DataGridViewTextBoxColumn OwChannelName;
        private System.Windows.Forms.DataGridViewComboBoxColumn OwSelectRate;
        private System.Windows.Forms.DataGridViewTextBoxColumn OwIncludedPriceText;
        private System.Windows.Forms.DataGridViewTextBoxColumn OwDepositPercentage;
        private System.Windows.Forms.DataGridViewCheckBoxColumn OwChannelIsDeducted;
        private System.Windows.Forms.DataGridViewTextBoxColumn OwCommissionPercentage;
        private System.Windows.Forms.DataGridViewTextBoxColumn OwCommissionAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn OwCommissionMonthly;
        private System.Windows.Forms.DataGridViewTextBoxColumn OwCurrencySymbol;
        private System.Windows.Forms.DataGridViewButtonColumn OwUpdateRates;
        private System.Windows.Forms.DataGridViewButtonColumn OwRoomsbtn;
        private System.Windows.Forms.FolderBrowserDialog FolderBrowserDialog;



        /// <summary>
        /// Constructor
        /// </summary>
        public SolberexInternetForm()
        {
            // The active venue is read before the controls exist and whether or not the database
            // is active, and it is passed by ref to UpdateCRSAddress below, so that call may
            // replace this instance.
            mActiveVenue = SdlDB.DBServer.GetActiveVenue();
            mWebSpecials = null;
            mVenueSpecials = null;
            mWebProducts = null;
            mWebRooms = null;
            mWebRoomTypes = null;
            mChannels = null;
            memStream = null;
            binFormatter = null;
            // Set to true before InitializeComponent runs, so it is already true while the
            // designer code and the loads below fill controls.
            mIgnoreEvents = true;
            mPrevySelectedChannelID = -1;
            // Created here rather than left null, so it exists even when the SdlDB.Active branch
            // is skipped.
            mRoomsToBeUploaded = new List<int>();
            mRoomsInChannelsList = null;
            mLogoImage = null;
            mMainImage = null;
            mSmallImage = null;
            mRoomsImage = null;
            mFacilitiesImage = null;

            mPictureBox = null;
            mDataGridView = null;
            mImageCell = null;

            // Every control access below depends on this call having created the controls, so it
            // must stay ahead of the SdlDB.Active block.
            InitializeComponent();
            // When the database is not active, the form keeps its designer defaults, the field
            // values set above and mIgnoreEvents set to true, and no service address or data is
            // loaded.
            if (SdlDB.Active)
            {
                // Only a null or zero-length address triggers the default, so an address made only
                // of spaces counts as set and is kept.
                if (SdlCache.Interfaces.CRSAddress == null || SdlCache.Interfaces.CRSAddress.Length <= 0)
                    SdlDB.DBServer.UpdateCRSAddress(ref mActiveVenue, @"https://crs-services.example/crs/pms2web.asmx");
                
                // The cache is read again after the possible update, so the service URL and the
                // text box on the next step both take whatever address the cache holds at this
                // point.
                SdlDB.PMS2WEB.Url = SdlCache.Interfaces.CRSAddress;

                // The settings tab shows the same address the web service proxy was just given, so
                // the two match when the form opens.
                textBoxCRSWebServer.Text = SdlCache.Interfaces.CRSAddress;

                // Rates load before any grid column is configured and before doDataBindings, which
                // keeps them ahead of every other load in this branch.
                loadRates();
                // NullValue only changes what a cell shows when its value is null or DBNull; the
                // stored value stays null, so a new room row shows 0 in each count column without
                // holding a number.
                dataGridViewSetupRooms.Columns["Rooms"].DefaultCellStyle.NullValue = "0";
                dataGridViewSetupRooms.Columns["MaxPax"].DefaultCellStyle.NullValue = "0";
                dataGridViewSetupRooms.Columns["MaxPaxAdults"].DefaultCellStyle.NullValue = "0";
                dataGridViewSetupRooms.Columns["MaxPaxChild1"].DefaultCellStyle.NullValue = "0";
                dataGridViewSetupRooms.Columns["MaxPaxChild2"].DefaultCellStyle.NullValue = "0";
                dataGridViewSetupRooms.Columns["MaxPaxChild3"].DefaultCellStyle.NullValue = "0";
                // The three child column headers come from the venue's own child labels, for
                // example a Child1Text of "Infants" gives the header "Max Infants".
                dataGridViewSetupRooms.Columns["MaxPaxChild1"].HeaderText = "Max " + mActiveVenue.Child1Text; ;
                dataGridViewSetupRooms.Columns["MaxPaxChild2"].HeaderText = "Max " + mActiveVenue.Child2Text;
                dataGridViewSetupRooms.Columns["MaxPaxChild3"].HeaderText = "Max " + mActiveVenue.Child3Text;
                // An empty video link shows as a blank cell rather than any placeholder text.
                dataGridViewSetupRooms.Columns["VideoLink"].DefaultCellStyle.NullValue = "";

                // Setting an image column's NullValue to null makes an empty image cell show
                // nothing instead of the standard WinForms missing-image placeholder bitmap; the
                // four extra-product image columns get the same setting.
                dataGridViewSetupRooms.Columns["Image1"].DefaultCellStyle.NullValue = null;
                dataGridViewSetupRooms.Columns["Image2"].DefaultCellStyle.NullValue = null;
                dataGridViewSetupRooms.Columns["Image3"].DefaultCellStyle.NullValue = null;
                dataGridViewSetupRooms.Columns["Image4"].DefaultCellStyle.NullValue = null;
                dataGridViewExtraProducts.Columns["ExtraImage1"].DefaultCellStyle.NullValue = null;
                dataGridViewExtraProducts.Columns["ExtraImage2"].DefaultCellStyle.NullValue = null;
                dataGridViewExtraProducts.Columns["ExtraImage3"].DefaultCellStyle.NullValue = null;
                dataGridViewExtraProducts.Columns["ExtraImage4"].DefaultCellStyle.NullValue = null;

                // A new extra-product row shows a quantity of 1 and a price of 0.00 until real
                // values are entered, and, as with the room grid, the cell value itself stays
                // null.
                dataGridViewExtraProducts.Columns["ExtraMaxQty"].DefaultCellStyle.NullValue = "1";
                dataGridViewExtraProducts.Columns["ExtraUnitPrice"].DefaultCellStyle.NullValue = "0.00";

                // Timer settings load after the address is set and before the images, within the
                // same SdlDB.Active branch.
                loadCRSTimerInfo();

                // An ID of zero or below means no logo is stored, for example LogoImageID 0 skips
                // the load, leaves mLogoImage null and leaves LogoPictureBox as the designer set
                // it.
                if (mActiveVenue.LogoImageID > 0)
                {
                    SdlImage lImage = SdlDB.DBServer.LoadImage(mActiveVenue.LogoImageID);
                    // The field keeps the loaded bitmap while addImage places the same bitmap in
                    // the logo picture box, so both refer to one image.
                    mLogoImage = lImage.Image;
                    addImage(this.LogoPictureBox, lImage.Image);
                }
                // The main image follows the same rule as the logo: only an ID above zero is
                // loaded.
                if (mActiveVenue.MainImageID > 0)
                {
                    SdlImage lImage = SdlDB.DBServer.LoadImage(mActiveVenue.MainImageID);
                    mMainImage = lImage.Image;
                    // The main image goes into the WebsiteLogo picture box, while mMainImage keeps
                    // the same bitmap.
                    addImage(this.WebsiteLogo, lImage.Image);
                }

                // Bindings are set up after the venue record may have been replaced by
                // UpdateCRSAddress and after the images are loaded, and before any of the lists
                // and grids are filled.
                doDataBindings();

                // Channels, the rooms channel combo box, rooms, room types, products, specials and
                // the gallery load in this order while mIgnoreEvents is still true; moving a step
                // changes what the earlier steps have already filled when a later one runs.
                loadChannels();
                populateRoomsChannelcomboBox();
                loadRooms();
                loadRoomTypes();
                loadProducts();
                loadSpecials();
                populateGallery();
                // Cleared only after every load above has finished, so this is the point from
                // which the form's event flag reads false.
                mIgnoreEvents = false;
            }
        }

#region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
            {
            // Cleanup goes only through the base class; the bitmaps, stream and lists held in this
            // class's fields are not released here.
            base.Dispose (disposing);
            }
#endregion
    }
}
