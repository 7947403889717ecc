/*
 * Uploads the venue's extra products from the grid to the remote service, and records a user's
 * acceptance of a channel contract. The upload runs only when the machine is online and the
 * compulsory fields pass. It then works in two passes. The first deletes the venue's products and
 * uploads each grid row as a binary-serialized SdlProduct, writing the returned CRS product ID
 * back into the row. The second pass reads those IDs to upload or delete up to four images per
 * product. A single dataOK flag stops both passes at the first failure and decides whether success
 * is logged and reported.
 */
using System;
using System.Collections.Generic ;
using System.Runtime.Serialization.Formatters.Binary;
using System.Drawing ;
using System.IO ;
using System.Windows.Forms ;

using SdImages ;
using SdImages.Properties ;
using SdlBase ;
using SdlBase.SemperWCF.Enums ;
using SdlBase.SemperWCF.Helpers ;

using SPMS2CRS ;

namespace WelroVex
{
	public partial class SolberexInternetForm : FormTemplate
	{
		/// <summary>
		/// The second pass depends on the ExtraCRSProductID cells filled by the first, so the two
		/// loops must run in this order.
		/// </summary>
		private void buttonUploadExtraProducts_Click(object sender, EventArgs e)
		{
			if (!SdlDB.IsConnectedToInternet())
				MessageBox.Show(this, SdlResources.getValue("strConnectInt"), SdlResources.getValue("strResult"), MessageBoxButtons.OK, MessageBoxIcon.Hand) ;
			else 
			{
				// A false result ends the handler here without any further message from this
				// method.
				if (!checkCompulsoryFields(false))
					return ;

				if (MessageBox.Show(this, "This will update all Extra Products information and may take a while to complete.\n\nContinue ?", "Semper", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					SulWaitDiag mySplashDiag ;
					int prodID = -1, crsprodID ;
					// Once this becomes false, every loop breaks and the success activity and
					// message are skipped.
					bool dataOK = true ;
					
					mySplashDiag = new SulWaitDiag("Uploading Extra Products", "Uploading Status") ;
					try
					{
						doEnable(false) ;

						// With CRS sync switched off, nothing is uploaded and the else branch
						// reports it as a failure.
						if (SdlCache.Interfaces.CRSSync)
						{
							// All of the venue's products are removed first, so the upload
							// replaces the whole set. If the delete fails, no row is uploaded.
							if (SdlDB.PMS2WEB.DeleteVenueProducts(SdlCache.ActiveVenueID))
							{
								for (int i = 0 ; i < dataGridViewExtraProducts.RowCount ; ++i)
								{
									// Rows with an empty or non-positive ExtraProductID, such as a
									// blank new row, are skipped.
									if (dataGridViewExtraProducts.Rows[i].Cells["ExtraProductID"].Value != null)
									{
										prodID = Convert.ToInt32(dataGridViewExtraProducts.Rows[i].Cells["ExtraProductID"].Value) ;
										if (prodID > 0)
										{
											SdlProduct myProd = new SdlProduct() ;
											
											myProd.VenueID = SdlCache.ActiveVenueID ;
											// Code and Type come from the cache by product ID, not
											// from the grid's display text.
											myProd.Code = SdlCache.GetProductName(prodID) ;
											myProd.Type = SdlCache.GetProductTypeNameFromProductID(prodID) ;
											if (dataGridViewExtraProducts.Rows[i].Cells["ExtraDescription"].Value != null)
												myProd.Description = dataGridViewExtraProducts.Rows[i].Cells["ExtraDescription"].Value.ToString() ;
											if (dataGridViewExtraProducts.Rows[i].Cells["ExtraUnitPrice"].Value != null)
												myProd.Price = Convert.ToDecimal(dataGridViewExtraProducts.Rows[i].Cells["ExtraUnitPrice"].Value) ;
											if (dataGridViewExtraProducts.Rows[i].Cells["ExtraMaxQty"].Value != null)
												myProd.MaxQuantity = Convert.ToInt32(dataGridViewExtraProducts.Rows[i].Cells["ExtraMaxQty"].Value) ;

											// memStream and binFormatter are form-level fields
											// that are reassigned for every upload. ToArray still
											// returns the written bytes after the stream is
											// closed.
											memStream = new MemoryStream() ;
											binFormatter = new BinaryFormatter() ;
											binFormatter.Serialize(memStream, myProd) ;
											memStream.Close() ;

											// The label is set before the call so that a failure
											// message, or the catch block, can quote the step that
											// failed.
											mySplashDiag.changeLabel("Uploading Extra " + myProd.Code) ;
											// Reset before each call so the ref result belongs to
											// this row only.
											crsprodID = -1 ;
											// The returned ID is stored in the row and becomes the
											// key for that row's image uploads.
											if (SdlDB.PMS2WEB.UploadProductInfo(memStream.ToArray(), ref crsprodID))
												dataGridViewExtraProducts.Rows[i].Cells["ExtraCRSProductID"].Value = crsprodID ;
											else
											{
												MessageBox.Show(this, "Could not upload extra products, Failed while " + mySplashDiag.PromptLabelText + ", please try again !", "Result", MessageBoxButtons.OK, MessageBoxIcon.Exclamation) ;
												dataOK = false ;
											}
										}
										
										// dataOK only changes inside the block above, so this
										// break fires right after a failed product upload.
										if (!dataOK)
											break ;
									}
								}
							}
							else
							{
								MessageBox.Show(this, "Could not upload Extra Products, please try again !", "Result", MessageBoxButtons.OK, MessageBoxIcon.Exclamation) ;
								dataOK = false ;
							}
	
							if (dataOK)
							{
								// This uses whatever positive ExtraCRSProductID each row holds,
								// including a row skipped in the first pass that still has an
								// earlier value.
								for (int i = 0 ; i < dataGridViewExtraProducts.RowCount ; ++i)
								{
									if (dataGridViewExtraProducts.Rows[i].Cells["ExtraCRSProductID"].Value != null)
									{
										crsprodID = Convert.ToInt32(dataGridViewExtraProducts.Rows[i].Cells["ExtraCRSProductID"].Value) ;
										if (crsprodID > 0)
										{
											string prodName = dataGridViewExtraProducts.Rows[i].Cells["ExtraProduct"].Value.ToString() ;
											
											mySplashDiag.changeLabel("Uploading Extra " + prodName + " - Image 1") ;
											// A non-null image cell is serialized and sent to
											// column Image1 of SdProducts, keyed by ProductID =
											// crsprodID. A null cell deletes the stored image
											// instead. The delete result isn't checked, so only a
											// failed upload stops the loop.
											if (dataGridViewExtraProducts.Rows[i].Cells["ExtraImage1"].Value != null)
											{
												memStream = new MemoryStream() ;
												binFormatter = new BinaryFormatter() ;
												binFormatter.Serialize(memStream, dataGridViewExtraProducts.Rows[i].Cells["ExtraImage1"].Value) ;
												memStream.Close() ;

												if (!SdlDB.PMS2WEB.UploadImageInfo(memStream.ToArray(), "SdProducts", "Image1", SdlCache.ActiveVenueID, crsprodID, "ProductID"))
												{
													MessageBox.Show(this, "Could not upload extra product, " + prodName + " image 1, please try again !", "Result", MessageBoxButtons.OK, MessageBoxIcon.Exclamation) ;
													dataOK = false ;
												}
											}
											else
												SdlDB.PMS2WEB.DeleteImageInfo("SdProducts", "Image1", SdlCache.ActiveVenueID, crsprodID, "ProductID") ;

											// This break leaves the whole row loop, so later
											// images and rows are not attempted.
											if (!dataOK)
												break ;
											
											mySplashDiag.changeLabel("Uploading Extra " + prodName + " - Image 2") ;
											if (dataGridViewExtraProducts.Rows[i].Cells["ExtraImage2"].Value != null)
											{
												memStream = new MemoryStream() ;
												binFormatter = new BinaryFormatter() ;
												binFormatter.Serialize(memStream, dataGridViewExtraProducts.Rows[i].Cells["ExtraImage2"].Value) ;
												memStream.Close() ;

												if (!SdlDB.PMS2WEB.UploadImageInfo(memStream.ToArray(), "SdProducts", "Image2", SdlCache.ActiveVenueID, crsprodID, "ProductID"))
												{
													MessageBox.Show(this, "Could not upload extra product, " + prodName + " image 2, please try again !", "Result", MessageBoxButtons.OK, MessageBoxIcon.Exclamation) ;
													dataOK = false ;
												}
											}
											else
												SdlDB.PMS2WEB.DeleteImageInfo("SdProducts", "Image2", SdlCache.ActiveVenueID, crsprodID, "ProductID") ;

											if (!dataOK)
												break ;
											
											mySplashDiag.changeLabel("Uploading Extra " + prodName + " - Image 3") ;
											if (dataGridViewExtraProducts.Rows[i].Cells["ExtraImage3"].Value != null)
											{
												memStream = new MemoryStream() ;
												binFormatter = new BinaryFormatter() ;
												binFormatter.Serialize(memStream, dataGridViewExtraProducts.Rows[i].Cells["ExtraImage3"].Value) ;
												memStream.Close() ;

												if (!SdlDB.PMS2WEB.UploadImageInfo(memStream.ToArray(), "SdProducts", "Image3", SdlCache.ActiveVenueID, crsprodID, "ProductID"))
												{
													MessageBox.Show(this, "Could not upload extra product, " + prodName + " image 3, please try again !", "Result", MessageBoxButtons.OK, MessageBoxIcon.Exclamation) ;
													dataOK = false ;
												}
											}
											else
												SdlDB.PMS2WEB.DeleteImageInfo("SdProducts", "Image3", SdlCache.ActiveVenueID, crsprodID, "ProductID") ;
	
											if (!dataOK)
												break ;

											mySplashDiag.changeLabel("Uploading Extra " + prodName + " - Image 4") ;
											if (dataGridViewExtraProducts.Rows[i].Cells["ExtraImage4"].Value != null)
											{
												memStream = new MemoryStream() ;
												binFormatter = new BinaryFormatter() ;
												binFormatter.Serialize(memStream, dataGridViewExtraProducts.Rows[i].Cells["ExtraImage4"].Value) ;
												memStream.Close() ;

												if (!SdlDB.PMS2WEB.UploadImageInfo(memStream.ToArray(), "SdProducts", "Image4", SdlCache.ActiveVenueID, crsprodID, "ProductID"))
												{
													MessageBox.Show(this, "Could not upload extra product, " + prodName + " image 4, please try again !", "Result", MessageBoxButtons.OK, MessageBoxIcon.Exclamation) ;
													dataOK = false ;
												}
											}
											else
												SdlDB.PMS2WEB.DeleteImageInfo("SdProducts", "Image4", SdlCache.ActiveVenueID, crsprodID, "ProductID") ;

											if (!dataOK)
												break ;
										}
									}
								}
							}
						}
						else
						{
							MessageBox.Show(this, "Could not upload Extra Products, please try again !", "Result", MessageBoxButtons.OK, MessageBoxIcon.Exclamation) ;
							dataOK = false ;
						}

						// The splash closes and the form is re-enabled before the outcome is
						// shown, whether it succeeded or failed.
						mySplashDiag.kill();
						doEnable(true) ;

						if (dataOK)
						{
							// The activity is recorded only when every product and image step
							// succeeded.
							SdlDB.DBServer.AddActivity("User successfully uploaded extra products details (Internet)", ActivityCategory.Physical, -1, SdlCache.ActiveUserID) ;
							MessageBox.Show(this, "Extra Products details uploaded successfully !", "Result", MessageBoxButtons.OK, MessageBoxIcon.Information) ;
						}
					}
					catch (Exception ex)
					{
						// PromptLabelText still names the last step started, which tells the user
						// where the exception occurred.
						killSplash(mySplashDiag, "Could not upload Extra Products, Error in " + mySplashDiag.PromptLabelText + ", please try again !\n\nMessage : " + ex.Message);
						SdlDB.WriteLog(ex, SdlDB.LogType.Error);
					}
				}
			}
		}

		/// <summary>
		/// Channel IDs of zero or less do nothing. The agreement is saved with the current time and
		/// an empty string, but only if the dialog reports acceptance. Channels reload only after a
		/// successful save, and a failed save shows nothing.
		/// </summary>
		private void doContract(int pChannelID)
		{
			if (pChannelID > 0)
			{
				TermsAndConditions myTC = new TermsAndConditions(pChannelID) ;
				myTC.ShowDialog() ;
				if (myTC.mTCsAccepted)
				{
					if (SdlDB.PMS2WEB.SaveContractAgreement(SdlCache.ActiveVenueID, pChannelID, DateTime.Now, string.Empty))
					{
						SdlDB.DBServer.AddActivity(string.Format("User accepted contract for channel ID: {0}", pChannelID), ActivityCategory.Physical, -1, SdlCache.ActiveUserID) ;
						MessageBox.Show(this, "Saved Contract Agreement !", "Result", MessageBoxButtons.OK, MessageBoxIcon.Information) ;
						loadChannels();
					}
				}
			}
		}
		
		/// <summary>
		/// ProductIDs starts as an empty list, so callers can add to it without a null check.
		/// </summary>
		public class RoomProductsInChannel
		{
			public int ChannelID ;
			public string ChannelName ;
			public List<int> ProductIDs = new List<int>() ;
		}

		private enum imageType { logo, main, small, rooms, facilities }
	}
}
