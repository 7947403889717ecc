/*
 * Uploads the active venue's channel rate setup from the form's grids to the web side through
 * SdlDB.PMS2WEB, once internet access and SdlCache.Interfaces.CRSSync are confirmed. The rate
 * button handler calls DeleteVenueRates first. It then walks the setup-channels grid, sending each
 * distinct rate name once through uploadRate, followed by that channel's rate info. Next it
 * handles the own-website grid: it validates package rates, creates the package-extras category
 * and products where needed, and sends one serialized SdlVenueChannel. The helpers serialize
 * objects with BinaryFormatter through the shared memStream and binFormatter fields, killSplash
 * restores the form on failure, and the remaining handlers toggle room selection and button
 * visibility.
 */
using System;
using System.Windows.Forms;

using System.Collections.Generic;

using SdlBase;
using SdlBase.SemperWCF;
using SPMS2CRS;
using SharedUtils;

namespace  WelroVex
{
    
    public partial class SolberexInternetForm : FormTemplate
    {
        #region Window Events

        /// <summary>
        /// Runs the whole upload on the UI thread, updating the wait dialog's label before each
        /// step. The final result, or the first failure, is reported in a message box.
        /// </summary>
        private void buttonRate_Click(object sender, EventArgs e)
        {
            // Both checks run before the form is disabled or anything is deleted, so a failed
            // check leaves the form and the web side untouched.
            if (!SdlDB.IsConnectedToInternet())
            {
                MessageBox.Show(this, SdlResources.getValue("strConnectInt"), SdlResources.getValue("strResult"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (!SdlCache.Interfaces.CRSSync)
            {
                MessageBox.Show(this, SdlResources.getValue("strRegVenue"), SdlResources.getValue("strResult"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }


            // Every exit below re-enables the form, either by calling doEnable(true) directly or
            // through killSplash, including the validation returns and the catch block.
            doEnable(false);
            SulWaitDiag waitDiag = new SulWaitDiag("Uploading Channel Rates", "Uploading Status");

            try
            {
                // Called once for the active venue before any rate or channel info is sent in this
                // click.
                SdlDB.PMS2WEB.DeleteVenueRates(SdlCache.ActiveVenueID);

                int channelID;
                int rateNameID;
                string rateName;
                string description;
                bool isPackage;
                // Overall result. It starts true, and the first failing step clears it, which also
                // ends the setup-channel loop.
                bool uploaded = true;
                bool tmpUploaded;
                string currencysymbol;

                // Shared by both channel loops, so a rate chosen on several rows is uploaded only
                // once per click. Example: rows selecting rates 7, 7 and 9 call uploadRate for 7
                // and 9 only, and the second 7 counts as uploaded.
                List<int> rateNameIDs = new List<int>();

                for (int i = 0; i < dataGridViewSetupChannels.RowCount; i++)
                {
                    // The row supplies the channel and the selected rate ID. Name, description and
                    // package flag are then looked up in SdlCache by that ID.
                    channelID = Convert.ToInt32(dataGridViewSetupChannels.Rows[i].Cells["ChannelID"].Value);
                    rateNameID = Convert.ToInt32(dataGridViewSetupChannels.Rows[i].Cells["SelectRate"].Value);
                    rateName = SdlCache.GetRateName(rateNameID);
                    description = SdlCache.GetRateDescription(rateNameID);
                    isPackage = SdlCache.GetRateIsPackage(rateNameID);
                    // A null currency cell throws here, and the catch block below reports it.
                    currencysymbol = dataGridViewSetupChannels.Rows[i].Cells["CurrencySymbol"].Value.ToString();

                    tmpUploaded = false;
                    // The label also serves as failure context, because the final error message
                    // quotes waitDiag.PromptLabelText to name the step that was running.
                    waitDiag.changeLabel("Uploading Public Rate for " + dataGridViewSetupChannels.Rows[i].Cells["ChannelName"].Value.ToString());

                    // uploadRate returns false for a rate ID of 0 or less, so an unselected rate
                    // stops the loop at that row.
                    if (!rateNameIDs.Contains(rateNameID))
                    {
                        rateNameIDs.Add(rateNameID);
                        tmpUploaded = uploadRate(rateNameID, channelID);
                    }
                    else
                    {
                        tmpUploaded = true;
                    }

                    if (tmpUploaded)
                    {
                        waitDiag.changeLabel("Uploading Channel " + dataGridViewSetupChannels.Rows[i].Cells["ChannelName"].Value.ToString());
                        // Channel rate info is sent only after its rate uploaded or was already
                        // sent. A false return clears uploaded and stops the remaining rows.
                        if (!SdlDB.PMS2WEB.UpdateChannelVenueRateInfoNew(channelID, SdlCache.ActiveVenueID, "", rateName, rateNameID, string.Empty, string.Empty, -1, description, isPackage, currencysymbol))
                        {
                            uploaded = false;
                            break;
                        }
                    }
                    else
                    {
                        // A failed rate upload skips this channel's update and stops processing
                        // further rows.
                        uploaded = false;
                        break;
                    }

                }

                // Runs only if every setup-channel row succeeded and the own-website grid has
                // rows. Rows 0 to 3 are read directly below, so the grid needs at least four rows
                // here.
                if (uploaded && dataGridViewOwnWebsiteChannel.RowCount > 0)
                {
                    SdlVenueChannel ownWebRate = new SdlVenueChannel();


                    ownWebRate.CurrencySymbol = dataGridViewOwnWebsiteChannel.Rows[0].Cells["OwCurrencySymbol"].Value.ToString();
                    // channelID now holds the own-website channel, and the later uploadRate and
                    // UpdateChannelVenueRateInfoOwnWebsite calls use this value.
                    ownWebRate.ChannelID = channelID = Convert.ToInt32(dataGridViewOwnWebsiteChannel.Rows[0].Cells["OwChannelID"].Value);

                    ownWebRate.RateNameID = Convert.ToInt32(dataGridViewOwnWebsiteChannel.Rows[0].Cells["OwSelectRate"].Value);
                    ownWebRate.RateName = SdlCache.GetRateName(ownWebRate.RateNameID);
                    description = SdlCache.GetRateDescription(ownWebRate.RateNameID);

                    // Rows 1 to 3 fill the second to fourth rate slots of the same
                    // SdlVenueChannel. Any row beyond the fourth is seen only by the loops below.
                    ownWebRate.RateNameID2 = Convert.ToInt32(dataGridViewOwnWebsiteChannel.Rows[1].Cells["OwSelectRate"].Value);
                    ownWebRate.RateName2 = SdlCache.GetRateName(ownWebRate.RateNameID2);

                    ownWebRate.RateNameID3 = Convert.ToInt32(dataGridViewOwnWebsiteChannel.Rows[2].Cells["OwSelectRate"].Value);
                    ownWebRate.RateName3 = SdlCache.GetRateName(ownWebRate.RateNameID3);

                    ownWebRate.RateNameID4 = Convert.ToInt32(dataGridViewOwnWebsiteChannel.Rows[3].Cells["OwSelectRate"].Value);
                    ownWebRate.RateName4 = SdlCache.GetRateName(ownWebRate.RateNameID4);

                    int rateID = -1;
                    bool uploadProduct = false;
    
                    // Goes through every own-website row. For package rates, the first rule broken
                    // (missing included-price text, a by-special extra, or more than four extras)
                    // reports, selects the row and returns before the own-website rate is sent.
                    // Extras that pass are made sure to exist as products on the web side.
                    for (int i = 0; i < dataGridViewOwnWebsiteChannel.RowCount; i++)
                    {
                        rateID = Convert.ToInt32(dataGridViewOwnWebsiteChannel.Rows[i].Cells["OwSelectRate"].Value);
                        isPackage = SdlCache.GetRateIsPackage(rateID);
                        if (isPackage)
                        {
                            // Both null and empty text count as missing. After the warning, the
                            // user lands on the cell in edit mode to fill it in.
                            if(dataGridViewOwnWebsiteChannel.Rows[i].Cells["OwIncludedPriceText"].Value == null || (string)dataGridViewOwnWebsiteChannel.Rows[i].Cells["OwIncludedPriceText"].Value == "")
                            {
                                string rateName1 = SdlCache.GetRateName(rateID);
                                killSplash(waitDiag, "Please Include a Description for 'Included in public rate' when a Package Rate is Selected, " + rateName1 + " !");

                                tabControlInternet.SelectedTab = this.tabPageChannels;

                                dataGridViewOwnWebsiteChannel.CurrentCell = dataGridViewOwnWebsiteChannel.Rows[i].Cells["OwIncludedPriceText"];
                                dataGridViewOwnWebsiteChannel.BeginEdit(true);

                                return;
                            }

                            SdhMonthRates mrt = new SdhMonthRates();

                            // Extras are taken from the rate's values for the current month only,
                            // as given by DateTime.Now.
                            SdlDB.DBServer.LoadMonthRates(ref mrt, rateID, DateTime.Now.Month, DateTime.Now.Year);

                            List<int> productIDs = new List<int>();
                            if (mrt.mRateVals != null)
                            {
                                foreach (SdhMonthRates.kRateVals rval in mrt.mRateVals)
                                {
                                    // Rate values with a negative product ID are skipped and never
                                    // reach the extras list.
                                    if (rval.mProductID < 0)
                                    {
                                        continue;
                                    }
                                    // One by-special rate on any extra rejects the whole package
                                    // rate.
                                    if (rval.mRateType == (int)SdlBase.SemperWCF.Enums.MonthRateType.RT_BYSPECIAL)
                                    {
                                        killSplash(waitDiag, "Public Package rate selected has an invalid rate for the Extra product, " + SdlCache.GetProductDescription(rval.mProductID) + ".\nRates for the extras must be a Per Person or Per Unit rate");

                                        tabControlInternet.SelectedTab = this.tabPageChannels;

                                        dataGridViewOwnWebsiteChannel.ClearSelection();
                                        dataGridViewOwnWebsiteChannel.Rows[i].Selected = true;

                                        return;
                                    }

                                    productIDs.Add(rval.mProductID);
                                }

                                // The count covers every non-negative product ID found in the
                                // month. Example: five such rate values stop here, while four
                                // pass.
                                if(productIDs.Count > 4)
                                {
                                    killSplash(waitDiag, "Maximum 4 extra products per package permitted.\nPlease correct.");

                                    tabControlInternet.SelectedTab = this.tabPageChannels;

                                    dataGridViewOwnWebsiteChannel.ClearSelection();
                                    dataGridViewOwnWebsiteChannel.Rows[i].Selected = true;

                                    return;
                                }

                                if (productIDs.Count > 0)
                                {
                                    bool exists = false;
                                    // Receives the category ID through the ref argument of
                                    // ProductTypeExists, or from createOwCRSProdPackageCategory
                                    // when the category has to be created.
                                    int owCRSPCat = -1;

                                    if (!exists)
                                    {
                                        // The category is looked up by own-website channel, active
                                        // venue and the same type string that
                                        // createOwCRSProdPackageCategory writes, so both must stay
                                        // identical.
                                        exists = (SdlDB.PMS2WEB.ProductTypeExists(ownWebRate.ChannelID, SdlCache.ActiveVenueID, "Own Website Package Extras", -1, ref owCRSPCat));
                                        if (!exists) //Create
                                        {
                                            waitDiag.changeLabel("Uploading Own Website Package Products Category");
                                            // The helper returns -1 unless the upload set an ID,
                                            // so only a result above -1 counts as created.
                                            owCRSPCat = createOwCRSProdPackageCategory(ownWebRate.ChannelID);
                                            exists = (owCRSPCat > -1);

                                            if (!exists)
                                            {
                                                waitDiag.kill();
                                                doEnable(true);
                                                MessageBox.Show(this, "Could not upload Own Website Package Products Category, please try again !", "Result", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                                                return;
                                            }
                                        }
                                    }

                                    SdhProduct PMSProd;

                                    foreach (int prodCRSID in productIDs)
                                    {
                                        // Each extra is fetched from SdlCache by the ID taken from
                                        // the rate values. Only active non-accommodation products
                                        // whose cached ID matches are considered.
                                        PMSProd = SdlCache.GetProduct(prodCRSID);

                                        if (SdlCache.IsNonAccommodation(PMSProd.ProductID)) //Be extra sure that it's a non-accommodation product
                                        {
                                            if (PMSProd.IsActive && PMSProd.ProductID == prodCRSID)
                                            {
                                                uploadProduct = true;

                                                // A web product in this category whose Code equals
                                                // the product's Name and whose Description matches
                                                // is treated as already uploaded and is not sent
                                                // again.
                                                if (mWebProducts != null)
                                                {
                                                    foreach (SdlProduct wProd in mWebProducts)
                                                    {
                                                        if (wProd.ProductTypeID == owCRSPCat)
                                                            if (wProd.Code == PMSProd.Name && wProd.Description == PMSProd.Description)
                                                            {
                                                                uploadProduct = false;
                                                                break;
                                                            }
                                                    }
                                                }

                                                if (uploadProduct)
                                                {
                                                    waitDiag.changeLabel("Uploading Package Product, " + PMSProd.Name);
                                                    // A failed product upload aborts the whole click
                                                    // before the own-website rate info is sent.
                                                    if (!uploadProductToOwCRSPackageCatrgory(PMSProd, ownWebRate.ChannelID, owCRSPCat))
                                                    {
                                                        waitDiag.kill();
                                                        doEnable(true);
                                                        MessageBox.Show(this, "Could not upload Own Website Package Product, " + PMSProd.Name + " - " + PMSProd.ProductID.ToString() + ", please try again !", "Result", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                                                        return;
                                                    }
                                                }
                                            }
                                        }

                                    }
                                }
                            }
                        }

                        // Runs after every own-website row, package or not, before the next row's
                        // duplicate check against mWebProducts.
                        loadProductsFromWeb();
                    }

                    // Each of the four included-price slots comes from its own row, and a null
                    // cell becomes an empty string.
                    if (dataGridViewOwnWebsiteChannel.Rows[0].Cells["OwIncludedPriceText"].Value != null)
                        ownWebRate.IncludedPriceText = dataGridViewOwnWebsiteChannel.Rows[0].Cells["OwIncludedPriceText"].Value.ToString();
                    else
                        ownWebRate.IncludedPriceText = "";

                    if (dataGridViewOwnWebsiteChannel.Rows[1].Cells["OwIncludedPriceText"].Value != null)
                        ownWebRate.IncludedPriceText2 = dataGridViewOwnWebsiteChannel.Rows[1].Cells["OwIncludedPriceText"].Value.ToString();
                    else
                        ownWebRate.IncludedPriceText2 = "";

                    if (dataGridViewOwnWebsiteChannel.Rows[2].Cells["OwIncludedPriceText"].Value != null)
                        ownWebRate.IncludedPriceText3 = dataGridViewOwnWebsiteChannel.Rows[2].Cells["OwIncludedPriceText"].Value.ToString();
                    else
                        ownWebRate.IncludedPriceText3 = "";

                    if (dataGridViewOwnWebsiteChannel.Rows[3].Cells["OwIncludedPriceText"].Value != null)
                        ownWebRate.IncludedPriceText4 = dataGridViewOwnWebsiteChannel.Rows[3].Cells["OwIncludedPriceText"].Value.ToString();
                    else
                        ownWebRate.IncludedPriceText4 = "";

                     // Uploads any own-website rate not already sent by the setup-channel loop,
                     // using the own-website channelID and the shared rateNameIDs list.
                     tmpUploaded = false;
                    for (int i = 0; i < dataGridViewOwnWebsiteChannel.RowCount; i++)
                    {
                        rateID = Convert.ToInt32(dataGridViewOwnWebsiteChannel.Rows[i].Cells["OwSelectRate"].Value);
                        waitDiag.changeLabel("Uploading Public Rate for " + dataGridViewOwnWebsiteChannel.Rows[i].Cells["OwChannelName"].Value.ToString());

                        if (!rateNameIDs.Contains(rateID))
                        {
                            rateNameIDs.Add(rateID);
                            tmpUploaded = uploadRate(rateID, channelID);
                        }
                        else
                        {
                            tmpUploaded = true;
                        }
                    }

                    // Descriptions and package flags of the four rate slots are looked up and sent
                    // alongside the serialized SdlVenueChannel.
                    if (tmpUploaded)
                    {
                        string PRname = SdlCache.GetRateDescription(ownWebRate.RateNameID);
                        string PRname1 = SdlCache.GetRateDescription(ownWebRate.RateNameID2);
                        string PRname3 = SdlCache.GetRateDescription(ownWebRate.RateNameID3);
                        string PRname4 = SdlCache.GetRateDescription(ownWebRate.RateNameID4);

                        bool ownIsPackage = SdlCache.GetRateIsPackage(ownWebRate.RateNameID);
                        bool ownIsPackage1 = SdlCache.GetRateIsPackage(ownWebRate.RateNameID2);
                        bool ownIsPackage2 = SdlCache.GetRateIsPackage(ownWebRate.RateNameID3);
                        bool ownIsPackage3 = SdlCache.GetRateIsPackage(ownWebRate.RateNameID4);

                        memStream = new System.IO.MemoryStream();
                        binFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                        // Serialized into the form's memStream field. MemoryStream.ToArray still
                        // returns the bytes after Close, so reading them below works.
                        binFormatter.Serialize(memStream, ownWebRate);
                        memStream.Close();

                        // The label names row 0's channel, so a failure message refers to that
                        // channel.
                        waitDiag.changeLabel("Uploading Channel " + dataGridViewOwnWebsiteChannel.Rows[0].Cells["OwChannelName"].Value.ToString());
                        if (!SdlDB.PMS2WEB.UpdateChannelVenueRateInfoOwnWebsite(
                            memStream.ToArray(),
                            channelID,
                            SdlCache.ActiveVenueID,
                            PRname,
                            PRname1,
                            PRname3,
                            PRname4,
                            ownIsPackage,
                            ownIsPackage1,
                            ownIsPackage2,
                            ownIsPackage3
                        ))
                        {
                            uploaded = false;
                        }
                    }
                    else
                    {
                        uploaded = false;
                    }
                }

                // Re-enables the form before the result message. On failure, killSplash also calls
                // doEnable(true) before closing the dialog.
                doEnable(true);

                if (uploaded)
                {
                    // The wait dialog is closed before the success box so the modal message is not
                    // hidden behind it.
                    waitDiag.kill();

                    // A successful upload is recorded as an activity under AC_INTERNETLINKING for
                    // the active user.
                    SdlDB.DBServer.AddActivity("User successfully uploaded channel rates", SdlBase.SemperWCF.Enums.ActivityCategory.AC_INTERNETLINKING, -1, SdlCache.ActiveUserID);
                    MessageBox.Show(this, "Channel Rates uploaded successfully !", "Result", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    killSplash(waitDiag, "Could not upload channel rates, Failed while " + waitDiag.PromptLabelText + ", please try again !");
                }
            }
            catch (Exception ex)
            {
                // Also catches the wrapped exception rethrown by uploadRate. The last wait-dialog
                // label names the step that failed.
                killSplash(waitDiag, "Could not upload channel rates, Failed while " + waitDiag.PromptLabelText + ", please try again !\n\nMessage : " + ex.Message);
            }
        }

        /// <summary>
        /// Builds an untaxed product type with neither levy applied, typed with the string that
        /// buttonRate_Click looks up for this channel and the active venue. It serializes the type,
        /// uploads it, and returns the ID written through the ref parameter, which stays -1 if the
        /// upload does not set it.
        /// </summary>
        private int createOwCRSProdPackageCategory(int pChannelID)
        {
            int productTypeID = -1;

            SdlProductType ptype = new SdlProductType();

            ptype.ChannelID = pChannelID;
            ptype.VenueID = SdlCache.ActiveVenueID;
            ptype.Type = "Own Website Package Extras";
            ptype.Levy1Applied = false;
            ptype.Levy2Applied = false;
            ptype.Taxed = false;

            memStream = new System.IO.MemoryStream();
            binFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            binFormatter.Serialize(memStream, ptype);
            memStream.Close();

            // The boolean result of UploadProductTypeInfo is ignored, so the caller decides
            // success only by whether productTypeID changed from -1.
            SdlDB.PMS2WEB.UploadProductTypeInfo(memStream.ToArray(), ref productTypeID);

            return productTypeID;
        }

        /// <summary>
        /// Maps a cached product onto a new web product in the given category and uploads it
        /// serialized, returning the upload call's result. Code takes the product's Name, which is
        /// what buttonRate_Click compares against to avoid duplicates.
        /// </summary>
        private bool uploadProductToOwCRSPackageCatrgory(SdhProduct pPMSProd, int pChannelID, int pCRSProductTypeID)
        {
            SdlProduct wProd = new SdlProduct();
            // ProductID, DisplayOnWeb and MaxQuantity are fixed values for every extra uploaded
            // this way; only name, description, price and IDs vary.
            wProd.ProductID = -1;
            wProd.VenueID = SdlCache.ActiveVenueID;
            wProd.ChannelID = pChannelID;
            wProd.Code = pPMSProd.Name;
            wProd.Description = pPMSProd.Description;
            wProd.DisplayOnWeb = false;
            wProd.MaxQuantity = 1;
            wProd.Type = "Own Website Package Extras";
            // Price goes through Convert.ToDecimal, so a value that cannot convert throws, and
            // buttonRate_Click's catch block reports it.
            wProd.Price = Convert.ToDecimal(pPMSProd.Price);
            wProd.ProductTypeID = pCRSProductTypeID;
            // Keeps the PMS product ID alongside the web product. CRSProdID below receives the new
            // ID but is not used afterwards.
            wProd.PMSProductID = pPMSProd.ProductID;

            int CRSProdID = -1;
            memStream = new System.IO.MemoryStream();
            binFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            binFormatter.Serialize(memStream, wProd);
            memStream.Close();
            if (!(SdlDB.PMS2WEB.UploadProductInfo(memStream.ToArray(), ref CRSProdID)))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Failure path: re-enables the form and closes the wait dialog before showing the warning,
        /// so the dialog is gone when the modal box appears.
        /// </summary>
        private void killSplash(SulWaitDiag pSplash, string message)
        {
            doEnable(true);
            pSplash.kill();
            MessageBox.Show(this, message, "Result", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Uploads one rate name month by month. For each saved accommodation date up to 18 months
        /// ahead, it loads that month's rate values, copies them into SdhRate.RateValues, and
        /// serializes and uploads one SdhRate. It returns false for IDs of 0 or less or on the
        /// first failed upload. Exceptions are logged and rethrown wrapped in the strNotSaveRate
        /// message.
        /// </summary>
        private bool uploadRate(int pRateNameID, int pChannelID)
        {
            if (pRateNameID <= 0)
                return false;

            bool uploaded = true;

            try
            {
                int index = 0;
                SdhRate wRate;
                SdhMonthRates PMSRates;
                SdhRate.RateValues wRateVal;
                List<SdhRate.RateValues> wRateVals;
                // A null list means nothing is uploaded and the method returns true.
                List<DateTime> dates = SdlDB.DBServer.GetAccommodationSavedDates(pRateNameID);
                // The cutoff check compares year and month only. Example: if the current month is
                // 3 of year Y, the cutoff is month 9 of Y+1; dates in that month are uploaded, and
                // the first later date ends the loop.
                DateTime aheadValidDate = DateTime.Now.AddMonths(18);

                if (dates != null)
                {
                    foreach (DateTime date in dates)
                    {
                        if ((date.Year > aheadValidDate.Year) || ((date.Year == aheadValidDate.Year) && (date.Month > aheadValidDate.Month)))
                        {
                            // break, not continue, so every date after the first one past the
                            // cutoff is skipped as well, which relies on the dates being in
                            // ascending order.
                            break;
                        }

                        // Loaded by the date's month and year. A month with no rate values uploads
                        // nothing and the loop moves on.
                        PMSRates = SdlDB.DBServer.LoadAllMonthRates1(date.Month, date.Year, pRateNameID);
                        wRate = new SdhRate();
                        wRateVals = new List<SdhRate.RateValues>();

                        if (PMSRates.mRateVals != null)
                        {
                            for (int i = 0; i < PMSRates.mRateVals.Count; i++)
                            {
                                wRateVal = new SdhRate.RateValues();
                                // Identity, type and flag fields are copied one to one from the
                                // loaded month rate.
                                wRateVal.mMonthRateID = PMSRates.mRateVals[i].mMonthRateID;
                                wRateVal.mProductID = PMSRates.mRateVals[i].mProductID;
                                wRateVal.mProductTypeID = PMSRates.mRateVals[i].mProductTypeID;
                                wRateVal.mVenueID = PMSRates.mRateVals[i].mVenueID;
                                wRateVal.mMonth = PMSRates.mRateVals[i].mMonth;
                                wRateVal.mYear = PMSRates.mRateVals[i].mYear;
                                wRateVal.mRateType = PMSRates.mRateVals[i].mRateType;
                                wRateVal.mRateNameID = PMSRates.mRateVals[i].mRateNameID;
                                wRateVal.mIsActive = PMSRates.mRateVals[i].mIsActive;
                                wRateVal.mIsPackage = PMSRates.mRateVals[i].mIsPackage;

                                // Each target array takes the length of its source list, but the
                                // copy loops below write exactly 31 day slots, so every list that
                                // is copied must hold at least 31 entries or indexing throws.
                                wRateVal.mSingle = new decimal[PMSRates.mRateVals[i].mAdult1.Count];
                                wRateVal.mSharing = new decimal[PMSRates.mRateVals[i].mAdult2.Count];
                                wRateVal.mExtraAdult = new decimal[PMSRates.mRateVals[i].mAdult3.Count];
                                wRateVal.mAdult4 = new decimal[PMSRates.mRateVals[i].mAdult4.Count];
                                wRateVal.mAdult5 = new decimal[PMSRates.mRateVals[i].mAdult5.Count];
                                wRateVal.mAdult6 = new decimal[PMSRates.mRateVals[i].mAdult6.Count];
                                wRateVal.mAdult7 = new decimal[PMSRates.mRateVals[i].mAdult7.Count];
                                wRateVal.mAdult8 = new decimal[PMSRates.mRateVals[i].mAdult8.Count];
                                wRateVal.mAdult9p = new decimal[PMSRates.mRateVals[i].mAdult9p.Count];
                                wRateVal.mChild1 = new decimal[PMSRates.mRateVals[i].mChild1.Count];
                                wRateVal.mChild2 = new decimal[PMSRates.mRateVals[i].mChild2.Count];
                                wRateVal.mChild3 = new decimal[PMSRates.mRateVals[i].mChild3.Count];
                                wRateVal.mUnit = new decimal[PMSRates.mRateVals[i].mUnit.Count];

                                wRateVal.mAdultpp = new decimal[PMSRates.mRateVals[i].mAdultpp.Count];
                                wRateVal.mChild1pp = new decimal[PMSRates.mRateVals[i].mChild1pp.Count];
                                wRateVal.mChild2pp = new decimal[PMSRates.mRateVals[i].mChild2pp.Count];
                                wRateVal.mChild3pp = new decimal[PMSRates.mRateVals[i].mChild3pp.Count];

                                wRateVal.mQuantity = new int[PMSRates.mRateVals[i].mQuantity.Count];

                                // The adult and child columns are copied only for rate values with
                                // a positive product type ID. Otherwise those arrays stay
                                // zero-filled at their source length.
                                if (PMSRates.mRateVals[i].mProductTypeID > 0)
                                {
                                    index = 0;
                                    for (; index < 31; index++)
                                    {
                                        wRateVal.mSingle[index] = PMSRates.mRateVals[i].mAdult1[index];
                                    }

                                    index = 0;
                                    for (; index < 31; index++)
                                    {
                                        wRateVal.mSharing[index] = PMSRates.mRateVals[i].mAdult2[index];
                                    }

                                    index = 0;
                                    for (; index < 31; index++)
                                    {
                                        wRateVal.mExtraAdult[index] = PMSRates.mRateVals[i].mAdult3[index];
                                    }

                                    index = 0;
                                    for (; index < 31; index++)
                                    {
                                        wRateVal.mAdult4[index] = PMSRates.mRateVals[i].mAdult4[index];
                                    }

                                    index = 0;
                                    for (; index < 31; index++)
                                    {
                                        wRateVal.mAdult5[index] = PMSRates.mRateVals[i].mAdult5[index];
                                    }

                                    index = 0;
                                    for (; index < 31; index++)
                                    {
                                        wRateVal.mAdult6[index] = PMSRates.mRateVals[i].mAdult6[index];
                                    }

                                    index = 0;
                                    for (; index < 31; index++)
                                    {
                                        wRateVal.mAdult7[index] = PMSRates.mRateVals[i].mAdult7[index];
                                    }

                                    index = 0;
                                    for (; index < 31; index++)
                                    {
                                        wRateVal.mAdult8[index] = PMSRates.mRateVals[i].mAdult8[index];
                                    }

                                    index = 0;
                                    for (; index < 31; index++)
                                    {
                                        wRateVal.mAdult9p[index] = PMSRates.mRateVals[i].mAdult9p[index];
                                    }

                                    index = 0;
                                    for (; index < 31; index++)
                                    {
                                        wRateVal.mChild1[index] = PMSRates.mRateVals[i].mChild1[index];
                                    }

                                    index = 0;
                                    for (; index < 31; index++)
                                    {
                                        wRateVal.mChild2[index] = PMSRates.mRateVals[i].mChild2[index];
                                    }

                                    index = 0;
                                    for (; index < 31; index++)
                                    {
                                        wRateVal.mChild3[index] = PMSRates.mRateVals[i].mChild3[index];
                                    }
                                }

                                // The unit, per-person and quantity columns are copied for every
                                // rate value, whatever its product type.
                                index = 0;
                                for (; index < 31; index++)
                                {
                                    wRateVal.mUnit[index] = PMSRates.mRateVals[i].mUnit[index];
                                }

                                index = 0;
                                for (; index < 31; index++)
                                {
                                    wRateVal.mAdultpp[index] = PMSRates.mRateVals[i].mAdultpp[index];
                                }

                                index = 0;
                                for (; index < 31; index++)
                                {
                                    wRateVal.mChild1pp[index] = PMSRates.mRateVals[i].mChild1pp[index];
                                }

                                index = 0;
                                for (; index < 31; index++)
                                {
                                    wRateVal.mChild2pp[index] = PMSRates.mRateVals[i].mChild2pp[index];
                                }

                                index = 0;
                                for (; index < 31; index++)
                                {
                                    wRateVal.mChild3pp[index] = PMSRates.mRateVals[i].mChild3pp[index];
                                }

                                index = 0;
                                for (; index < 31; index++)
                                {
                                    wRateVal.mQuantity[index] = PMSRates.mRateVals[i].mQuantity[index];
                                }

                                wRateVals.Add(wRateVal);
                            }

                            // One SdhRate carries all rate values of a single month, so each month
                            // is a separate upload.
                            wRate.mRateVals = wRateVals.ToArray();

                            memStream = new System.IO.MemoryStream();
                            binFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                            binFormatter.Serialize(memStream, wRate);
                            memStream.Close();

                            // The first failed month stops the later months and makes the method
                            // return false.
                            if (!SdlDB.PMS2WEB.UploadRateInfo(memStream.ToArray()))
                            {
                                uploaded = false;
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                uploaded = false;
                SdlDB.WriteLog(ex);
                // The original exception stays as the inner exception. The caller's catch block
                // shows only this outer message.
                throw new Exception(SdlResources.getValue("strNotSaveRate"), ex);
            }

            return uploaded;
        }

        private void buttonSelectAll_Click(object sender, EventArgs e)
        {
            selectRooms(true);
        }

        private void buttonUnselectAll_Click(object sender, EventArgs e)
        {
            selectRooms(false);
        }

        /// <summary>
        /// Sets column 3 of every row in the room selection grid. The column is addressed by
        /// position, so reordering columns changes which value is set.
        /// </summary>
        private void selectRooms(bool doSelect)
        {
            for (int i = 0; i < dataGridViewSelectRooms.RowCount; i++)
            {
                dataGridViewSelectRooms[3, i].Value = doSelect;
            }
        }

        /// <summary>
        /// Runs as a tab is about to be selected. Entering the room-setup tab shows its change
        /// button and reloads room types every time.
        /// </summary>
        private void tabControl_Selecting(object sender, TabControlCancelEventArgs e)
        {
            if (e.TabPage == tabPageRoomSetup)
            {
                buttondataGridViewSetupRoomsChange.Visible = true;
                loadRoomTypes();
            }
            else
                buttondataGridViewSetupRoomsChange.Visible = false;

            // True only for the channels tab, so the rate upload and room removal buttons appear
            // only there.
            bool isRoomsSetup = (e.TabPage == tabPageChannels);
            
            buttonRate.Visible = buttonUploadRooms.Visible = isRoomsSetup;

            buttonRemoveRoomsFromChannel.Visible = buttonRemoveAllRooms.Visible = isRoomsSetup;
        }

        #endregion

        
    }
}
