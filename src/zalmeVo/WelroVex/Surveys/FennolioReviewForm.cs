/*
 * Shows one survey review loaded from the database, with its reviewer details and scores, and lets
 * the user send a single reply to it. Either constructor loads the survey into mSurvey, decides
 * whether the reply box is editable, then calls populateFields. richTextBoxReply_TextChanged keeps
 * the Reply button in step with the box. buttonReply_Click sends the reply and, once sent or found
 * to exist already, locks the box and stamps mSurvey locally so buttonClose_Click stops warning
 * about unsent text.
 */
using System.Data.SqlTypes;
using System.Windows.Forms;
using SdlBase;
using SdlBase.SemperWCF.Structs;

namespace WelroVex
{
    public partial class FennolioReviewForm: FormTemplate
    {
        public FennolioReviewForm(string pBDCReviewID)
        {
            InitializeComponent();
            mSurvey = SdlDB.DBServer.GetSurvey(pBDCReviewID);
            
            buttonReply.Enabled = false;
            // The box is read-only when the survey already has a reply date later than
            // SqlDateTime.MinValue, or when both Positive and Negative are empty.
            richTextBoxReply.ReadOnly = mSurvey.DateReplied > SqlDateTime.MinValue.Value || (string.IsNullOrEmpty(mSurvey.Positive) && string.IsNullOrEmpty(mSurvey.Negative));
            // populateFields overwrites this with mSurvey.Reply, so the check after it puts the
            // placeholder back when the stored reply is blank.
            richTextBoxReply.Text = mReplyPlaceHolder;
            // Only this constructor wires the placeholder swap on focus; the survey-id constructor
            // does not.
            richTextBoxReply.GotFocus += RemoveText;
            richTextBoxReply.LostFocus += AddText;

            populateFields();

            if (string.IsNullOrWhiteSpace(richTextBoxReply.Text)) richTextBoxReply.Text = mReplyPlaceHolder;
        }

        void AddText(object sender, System.EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(richTextBoxReply.Text)) richTextBoxReply.Text = mReplyPlaceHolder;
        }

        void RemoveText(object sender, System.EventArgs e)
        {
            // Only the exact placeholder is cleared, so text the user typed stays when focus
            // returns.
            if (richTextBoxReply.Text == mReplyPlaceHolder) richTextBoxReply.Text = string.Empty;
        }

        public FennolioReviewForm(int pSurveyID)
        {
            InitializeComponent();
            mSurvey = SdlDB.DBServer.GetSurvey1(pSurveyID);
            // For any other source the form gets an error box and DoShow is set to false, and its
            // fields are left unfilled.
            if (mSurvey.Source != "Booking.com")
            {
                MessageBox.Show("Can only open Booking.com reviews", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                DoShow = false;
            }
            else
            {
                
                buttonReply.Enabled = false;
                // Same read-only rule as the string-id constructor, but with no placeholder text.
                richTextBoxReply.ReadOnly = mSurvey.DateReplied > SqlDateTime.MinValue.Value || (string.IsNullOrEmpty(mSurvey.Positive) && string.IsNullOrEmpty(mSurvey.Negative));
                populateFields();
            }
        }

        private void populateFields()
        {
            richTextBoxReviewer.Text = mSurvey.Reviewer;
            richTBRevrIsGenius.Text = mSurvey.ReviewerIsGenius ? "Yes" : "No";
            richTextBoxReceived.Text = mSurvey.CompletedDate.ToString("dd/MM/yyyy");
            richTextBoxHeader.Text = mSurvey.ReviewHeader;
            richTextBoxPositive.Text = mSurvey.Positive;
            richTextBoxNegative.Text = mSurvey.Negative;

            // Scores are shown to one decimal place, e.g. 8.46 becomes "8.5".
            richTextBoxReview.Text = mSurvey.ReviewScore.ToString("0.0");
            richTextBoxClean.Text = mSurvey.CleanScore.ToString("0.0");
            richTextBoxFacilities.Text = mSurvey.FacilitiesScore.ToString("0.0");
            richTextBoxLocation.Text = mSurvey.LocationScore.ToString("0.0");
            richTextBoxStaff.Text = mSurvey.StaffScore.ToString("0.0");
            richTextBoxValue.Text = mSurvey.ValueScore.ToString("0.0");
            richTextBoxComfort.Text = mSurvey.ComfortScore.ToString("0.0");
            richTextBox1Services.Text = mSurvey.ServiceScore.ToString("0.0");

            // This assignment raises TextChanged, so the Reply button state is recomputed from the
            // stored reply.
            richTextBoxReply.Text = mSurvey.Reply;
        }

        private void buttonReply_Click(object sender, System.EventArgs e)
        {
            if (string.IsNullOrEmpty(richTextBoxReply.Text))
            {
                MessageBox.Show("Add a message to reply", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                mSurvey.Reply = richTextBoxReply.Text;
                bool vClose = false;
                if (!SdlDB.DBServer.ReplyToBDCReview(out string rStrError, mSurvey, SdlCache.ActiveUserID))
                {
                    string vMsg = "Error replying to review.\n\n" + rStrError;
                    
                    // The lowercase match makes this error case-insensitive; the box then shows
                    // mReplyExistText, which TextChanged treats as not sendable.
                    if (rStrError.ToLower().Contains("reply already exists"))
                    {
                        vMsg = mReplyExistText;
                        richTextBoxReply.Text = mReplyExistText;
                        vClose = true;
                    }
                    
                    MessageBox.Show(vMsg, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    MessageBox.Show("Successfully replied to review", "", MessageBoxButtons.OK);
                    vClose = true;
                }

                // vClose does not close the form; it marks the survey as replied in memory and
                // locks the reply box.
                if (vClose)
                {
                    mSurvey.DateReplied = System.DateTime.Now;
                    mSurvey.RepliedUserID = SdlCache.ActiveUserID;
                    buttonReply.Enabled = false;
                    richTextBoxReply.ReadOnly = true;
                }
            }
        }

        private void buttonClose_Click(object sender, System.EventArgs e)
        {
            // Warns only for real, unsent text; Cancel returns and keeps the form open.
            if (!string.IsNullOrEmpty(richTextBoxReply.Text) && richTextBoxReply.Text != mReplyPlaceHolder && mSurvey.DateReplied <= SqlDateTime.MinValue.Value)
            {
                if (MessageBox.Show("Reply has not been sent.\nBy continuing your reply will not be saved.\n\nContinue?", "", MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.Cancel) return;
            }

            Close();
        }

        private void richTextBoxReply_TextChanged(object sender, System.EventArgs e)
        {
            // Enabled only when the box is editable and holds text other than the placeholder or
            // the already-exists message.
            buttonReply.Enabled = !richTextBoxReply.ReadOnly && !string.IsNullOrEmpty(richTextBoxReply.Text) && richTextBoxReply.Text != mReplyPlaceHolder && richTextBoxReply.Text != mReplyExistText;
        }

        /// <summary>
        /// True unless the survey-id constructor rejected the survey's source.
        /// </summary>
        public bool DoShow = true;
        SdlBase.SemperWCF.Structs.Survey mSurvey;
        private string mReplyPlaceHolder = "Enter reply here...";
        private string mReplyExistText = "A reply already exists for this review. Please check your Booking.com extranet.";
    }
}
