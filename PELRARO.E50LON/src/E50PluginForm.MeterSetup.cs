/*
 * Handles the meter setup page of the plugin form: live checks on each setup field, a check of all
 * fields before saving, loading and saving the setup as an XML template, and reading the stored
 * setup from the network database and from the device. The change handlers call
 * ValidateConfigField with empty fields allowed, then colour the control and show a ten-second
 * hint; CheckIfAllConfigFieldsReady calls it for all ten fields with empty fields rejected.
 * SaveConfigToXML fills a LonConfigStruct from the controls only after that full check passes, and
 * LoadConfigFromXML fills the controls back from one. GetCurrentConfig runs on a thread-pool
 * thread queued by the get-settings button. It is guarded by the bGettingCurrentConfig and
 * bSendingConfigToDevice flags and writes its results to the controls on the UI thread through
 * Invoke. A system type chosen in code has to be followed by a call to
 * cb_SystemType_SelectionChangeCommitted, which sets the diagram and the PT ratio field.
 */
using System;
using Echelon.LNS.Plugin;
using Echelon.LNS.Interop;
using System.Threading;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using OVT;
using System.Drawing;
using System.Runtime.InteropServices;

namespace PELRARO.E50LON
{
    partial class E50PluginForm : PluginFormBase
    {        

        /// <summary>
        /// Runs on every keystroke in the imbalance box. An empty box is set back to white and not
        /// flagged, so the user can clear it and type again. A value such as 0, 100 or "5%" fails
        /// the 1 to 99 check and turns the box red with a hint beneath it.
        /// </summary>
        private void tb_PhaseLossImbalance_TextChanged(object sender, EventArgs e)
        {

            if (tb_PhaseLossImbalance.Text.Length > 0)
            {
                if (!ValidateConfigField((int)CONFIGFIELD.PHASELOSSIMBALANCE, false))
                {
                    tb_PhaseLossImbalance.BackColor = Color.LightCoral;
                    // RemoveAll hides any hint still showing for another field, so at most one
                    // field hint is visible after this handler runs.
                    SetupFieldTip.RemoveAll();
                    // The hint is placed at the box's left edge and bottom, in its parent's
                    // coordinates, and disappears after 10000 ms unless another field's handler
                    // removes it first.
                    SetupFieldTip.Show("Must Be an Integer Between 1 and 99 Percent", tb_PhaseLossImbalance.Parent, tb_PhaseLossImbalance.Left, tb_PhaseLossImbalance.Bottom, 10000);
                    return;
                }
                else
                {
                    // A valid value clears both the red colour and any hint left from an earlier
                    // keystroke.
                    tb_PhaseLossImbalance.BackColor = Color.White;
                    SetupFieldTip.RemoveAll();
                }
            }
            else
            {
                tb_PhaseLossImbalance.BackColor = Color.White;
                SetupFieldTip.RemoveAll();
            }
        }



        /// <summary>
        /// Same pattern as the other text handlers. For the demand length, typing "5" turns the box
        /// red, while "0" and "10" are accepted, because ValidateConfigField allows zero as a
        /// separate case below the 10 second minimum.
        /// </summary>
        private void tb_DemandSubinterval_Length_TextChanged(object sender, EventArgs e)
        {

            if (tb_DemandSubinterval_Length.Text.Length > 0)
            {
                if (!ValidateConfigField((int)CONFIGFIELD.DEMANDSUBINTERVALLENGTH, false))
                {
                    tb_DemandSubinterval_Length.BackColor = Color.LightCoral;
                    SetupFieldTip.RemoveAll();
                    SetupFieldTip.Show("Must Either Be 0 or An Integer Between 10 and 32767 Seconds", tb_DemandSubinterval_Length.Parent, tb_DemandSubinterval_Length.Left, tb_DemandSubinterval_Length.Bottom, 10000);
                    return;
                }
                else
                {
                    tb_DemandSubinterval_Length.BackColor = Color.White;
                    SetupFieldTip.RemoveAll();
                }
            }
            else
            {
                tb_DemandSubinterval_Length.BackColor = Color.White;
                SetupFieldTip.RemoveAll();
            }
        }


        /// <summary>
        /// A committed user selection gives an index of 0 or more, which ValidateConfigField
        /// accepts for this list. Only the red left by CheckIfAllConfigFieldsReady therefore needs
        /// clearing, with no new check.
        /// </summary>
        private void cb_CTSecondary_SelectionChangeCommitted(object sender, EventArgs e)
        {
            cb_CTSecondary.BackColor = Color.White;
        }



        /// <summary>
        /// Same as the CT secondary handler: any committed choice is valid, so only the highlight
        /// is reset.
        /// </summary>
        private void cb_DemandSubinteral_Count_SelectionChangeCommitted(object sender, EventArgs e)
        {
            cb_DemandSubinteral_Count.BackColor = Color.White;
        }



        /// <summary>
        /// Same as the other list handlers: resets the highlight only.
        /// </summary>
        private void cb_displayUnits_SelectionChangeCommitted(object sender, EventArgs e)
        {
            cb_displayUnits.BackColor = Color.White;
        }        

        /// <summary>
        /// Live check of the CT primary current. "4" or "32001" falls outside 5 to 32000, and "12a"
        /// or "1.5" fails int.TryParse; all of these turn the box red.
        /// </summary>
        private void tb_CTPrimaryAmps_TextChanged(object sender, EventArgs e)
        {
            if (tb_CTPrimaryAmps.Text.Length > 0)
            {
                if (!ValidateConfigField((int)CONFIGFIELD.CTPRIMARYAMPS, false))
                {
                    tb_CTPrimaryAmps.BackColor = Color.LightCoral;
                    SetupFieldTip.RemoveAll();
                    SetupFieldTip.Show("Must Be an Integer Between 5 and 32000 Amps", tb_CTPrimaryAmps.Parent, tb_CTPrimaryAmps.Left, tb_CTPrimaryAmps.Bottom, 10000);
                    return;
                }
                else
                {
                    tb_CTPrimaryAmps.BackColor = Color.White;
                    SetupFieldTip.RemoveAll();
                }
            }
            else
            {
                tb_CTPrimaryAmps.BackColor = Color.White;
                SetupFieldTip.RemoveAll();
            }
        }

        /// <summary>
        /// Live check of the PT ratio. "0.005" is below 0.01 and "321" is above 320, so both are
        /// flagged. A value inside the range is also passed to CheckMaxDecimalPrecision with a
        /// limit of 2 before it counts as valid.
        /// </summary>
        private void tb_PTRatio_TextChanged(object sender, EventArgs e)
        {
            if (tb_PTRatio.Text.Length > 0)
            {
                if (!ValidateConfigField((int)CONFIGFIELD.PTRATIO, false))
                {
                    tb_PTRatio.BackColor = Color.LightCoral;
                    SetupFieldTip.RemoveAll();
                    SetupFieldTip.Show("Must Be a Number Between 0.01 and 320 With At Most 2 Decimal Places", tb_PTRatio.Parent, tb_PTRatio.Left, tb_PTRatio.Bottom, 10000);
                    return;
                }
                else
                {
                    tb_PTRatio.BackColor = Color.White;
                    SetupFieldTip.RemoveAll();
                }
            }
            else
            {
                tb_PTRatio.BackColor = Color.White;
                SetupFieldTip.RemoveAll();
            }
        }

        /// <summary>
        /// Live check of the system voltage. The result also depends on the text in the PT ratio
        /// box, but the voltage box is checked again only when its own text changes.
        /// </summary>
        private void tb_SystemVoltage_TextChanged(object sender, EventArgs e)
        {
            if (tb_SystemVoltage.Text.Length > 0)
            {
                if (!ValidateConfigField((int)CONFIGFIELD.SYSTEMVOLTAGE, false))
                {
                    tb_SystemVoltage.BackColor = Color.LightCoral;
                    SetupFieldTip.RemoveAll();
                    SetupFieldTip.Show("Must Be an Integer Between 82 and 32000 Volts, And Between 82 and 660 Volts When Divided By the PT Ratio", tb_SystemVoltage.Parent, tb_SystemVoltage.Left, tb_SystemVoltage.Bottom, 10000);
                    return;
                }
                else
                {
                    tb_SystemVoltage.BackColor = Color.White;
                    SetupFieldTip.RemoveAll();
                }
            }
            else
            {
                tb_SystemVoltage.BackColor = Color.White;
                SetupFieldTip.RemoveAll();
            }
        }

        /// <summary>
        /// Live check of the phase loss voltage threshold, which uses the same 1 to 99 rule as the
        /// imbalance threshold.
        /// </summary>
        private void tb_PhaseLossVoltage_TextChanged(object sender, EventArgs e)
        {
            if (tb_PhaseLossVoltage.Text.Length > 0)
            {
                if (!ValidateConfigField((int)CONFIGFIELD.PHASELOSSVOLTAGE, false))
                {
                    tb_PhaseLossVoltage.BackColor = Color.LightCoral;
                    SetupFieldTip.RemoveAll();
                    SetupFieldTip.Show("Must Be an Integer Between 1 and 99 Percent", tb_PhaseLossVoltage.Parent, tb_PhaseLossVoltage.Left, tb_PhaseLossVoltage.Bottom, 10000);
                    return;
                }
                else
                {
                    tb_PhaseLossVoltage.BackColor = Color.White;
                    SetupFieldTip.RemoveAll();
                }
            }
            else
            {
                tb_PhaseLossVoltage.BackColor = Color.White;
                SetupFieldTip.RemoveAll();
            }
        }

        /// <summary>
        /// The loaders assign SelectedIndex in code, and that does not raise
        /// SelectionChangeCommitted. They therefore call this handler directly with null arguments;
        /// it never reads sender or e.
        /// </summary>
        private void cb_SystemType_SelectionChangeCommitted(object sender, EventArgs e)
        {
            cb_SystemType.BackColor = Color.White;

            // Indexes 0 to 5 each pick their own diagram. Any other index, such as -1 when nothing
            // is selected, clears the picture.
            if (cb_SystemType.SelectedIndex == 0) PictureBox_SystemType.BackgroundImage = Properties.Resources.Diagram_1_315x255_;
            else if (cb_SystemType.SelectedIndex == 1) PictureBox_SystemType.BackgroundImage = Properties.Resources.Diagram_2__315x255_;
            else if (cb_SystemType.SelectedIndex == 2) PictureBox_SystemType.BackgroundImage = Properties.Resources.Diagram_3__315x255_;
            else if (cb_SystemType.SelectedIndex == 3) PictureBox_SystemType.BackgroundImage = Properties.Resources.Diagram_4__315x255_;
            else if (cb_SystemType.SelectedIndex == 4) PictureBox_SystemType.BackgroundImage = Properties.Resources.Diagram_5__315x255_;
            else if (cb_SystemType.SelectedIndex == 5) PictureBox_SystemType.BackgroundImage = Properties.Resources.Diagram_6__315x255_;
            else PictureBox_SystemType.BackgroundImage = null;

            // Types 12 and 31 and the direct type 40 connection have no PT, so their PT ratio is 1.00;
            // type 40 reads back as the direct connection only with that ratio.
            if ((cb_SystemType.SelectedIndex == 2) || (cb_SystemType.SelectedIndex == 3) || (cb_SystemType.SelectedIndex == 4))
            {
                // Setting Text raises tb_PTRatio_TextChanged, so the box is checked and shown
                // white. A loader that writes the PT ratio after calling this handler replaces the
                // "1.00".
                tb_PTRatio.Text = "1.00";
                // Disabled so the user cannot change the ratio for these three connections. Every
                // other index turns the box back on.
                tb_PTRatio.Enabled = false;
            }
            else tb_PTRatio.Enabled = true;
        }

        /// <summary>
        /// SetupTip holds the hover tooltips, one per setup control. These are separate from
        /// SetupFieldTip, which the change handlers use for error hints and clear with RemoveAll.
        /// </summary>
        private void InitializeSetupToolTip()
        {
            SetupTip.SetToolTip(cb_SystemType, "How the meter is wired to the system; the diagram shows the connection");
            SetupTip.SetToolTip(tb_CTPrimaryAmps, "CT Primary Current: an Integer Between 5 and 32000 Amps");
            SetupTip.SetToolTip(cb_CTSecondary, "CT Secondary Output: 1/3 V or 1 V, or N/A For Rogowski Coils");
            SetupTip.SetToolTip(tb_PTRatio, "PT Ratio: a Number Between 0.01 and 320 With At Most 2 Decimal Places (1.00 With No PT)");
            SetupTip.SetToolTip(tb_SystemVoltage, "System Voltage: an Integer Between 82 and 32000 Volts, And Between 82 and 660 Volts When Divided By the PT Ratio");
            SetupTip.SetToolTip(tb_PhaseLossVoltage, "Phase Loss Voltage Threshold: an Integer Between 1 and 99 Percent");
            SetupTip.SetToolTip(tb_PhaseLossImbalance, "Phase Loss Imbalance Threshold: an Integer Between 1 and 99 Percent");
            SetupTip.SetToolTip(cb_DemandSubinteral_Count, "Number of Demand SubIntervals: 1 to 6");
            SetupTip.SetToolTip(tb_DemandSubinterval_Length, "Demand SubInterval Length: 0 or an Integer Between 10 and 32767 Seconds");
            SetupTip.SetToolTip(cb_displayUnits, "Units Shown On the Meter's Screen: IEC or IEEE");
        }

        /// <summary>
        /// Returns whether one setup control holds an acceptable value; iField is a CONFIGFIELD
        /// value cast to int. A list counts as valid once anything is selected. Empty text is valid
        /// only when bFlagEmptyFields is false, which lets the live handlers ignore empty boxes
        /// while the full check rejects them.
        /// </summary>
        private bool ValidateConfigField(int iField, bool bFlagEmptyFields)
        {
            double dValue;
            int iValue;

            // Each case returns directly, so no case falls through to the next.
            switch (iField)
            {
                case (int)CONFIGFIELD.SYSTEMTYPE: //CB_SystemType
                    //If Index Number is 0 or Greater It Is a Valid Selection
                    if (cb_SystemType.SelectedIndex >= 0) return true;
                    else return false;

                case (int)CONFIGFIELD.CTPRIMARYAMPS: //TB_CTPrimaryAmps
                    // int.TryParse with default settings accepts a leading sign and surrounding
                    // spaces. "-5" therefore parses and then fails the lower bound, while "1,000"
                    // does not parse at all.
                    if (tb_CTPrimaryAmps.Text.Length > 0)
                    {                       
                        if (int.TryParse(tb_CTPrimaryAmps.Text.ToString(), out iValue))
                        {
                            //Does TB_CTPrimaryAmps contain a valid Integer?
                            //If so is it in bounds of 5 to 32000?
                            if ((iValue < 5) || (iValue > 32000)) return false;
                            else return true;
                        }
                        else
                        {                            
                            //Did not transfer to an Int                            
                            return false;
                        }
                    }
                    else
                    {
                        // The full check passes true, so an empty CT primary box blocks saving.
                        if (bFlagEmptyFields) return false;
                        return true;
                    }
                    

                case (int)CONFIGFIELD.CTSECONDARY: //CB_CTSecondary
                    //If Index Number is 0 or Greater It Is a Valid Selection
                    if (cb_CTSecondary.SelectedIndex >= 0) return true;
                    else return false;

                case (int)CONFIGFIELD.PTRATIO: //TB_PTRatio
                    if (tb_PTRatio.Text.Length > 0)
                    {
                        // A ratio outside 0.01 to 320 is rejected before the precision check runs.
                        // For example, 500 returns false without calling CheckMaxDecimalPrecision.
                        if (double.TryParse(tb_PTRatio.Text.ToString(), out dValue))
                        {
                            //Does TB_PTRatio contain a valid Double?
                            if ((dValue < .01) || (dValue > 320)) return false;
                            else if (!CheckMaxDecimalPrecision(dValue, 2, false)) return false;
                            else return true;
                        }
                        else
                        {
                            //Did not transfer to a Double                            
                            return false;
                        }
                    }
                    else
                    {
                        if (bFlagEmptyFields) return false;
                        return true;
                    }

                case (int)CONFIGFIELD.SYSTEMVOLTAGE: //TB_SystemVoltage
                    if (tb_SystemVoltage.Text.Length > 0)
                    {
                        // Both boxes have to parse. An empty or non-numeric PT ratio therefore
                        // makes the voltage invalid even when the voltage itself is within bounds.
                        if ((int.TryParse(tb_SystemVoltage.Text.ToString(), out iValue)) && (double.TryParse(tb_PTRatio.Text.ToString(), out dValue)))
                        {
                            //Does TB_SystemVoltage contain a valid Integer and is TB_PTRatio a double?
                            //If so, is TB_Systemvoltage in bounds of 82 to 32000 and is TB_SystemVoltage / TB_PTRatio in bounds of 82 to 660?
                            if ((iValue < 82) || (iValue > 32000)) return false;
                            // The voltage divided by the PT ratio has to land in 82 to 660. 480
                            // with 1.00 gives 480 and passes; 4160 with 1.00 gives 4160 and fails;
                            // 4160 with 35 gives about 118.9 and passes. A ratio of 0 gives an
                            // infinite quotient, which is above 660, so it fails.
                            if (((double)iValue / dValue < 82) || ((double)iValue/dValue > 660)) return false;
                            else return true;
                        }
                        else
                        {
                            //Did not transfer to an Int/Double                            
                            return false;
                        }
                    }
                    else
                    {
                        if (bFlagEmptyFields) return false;
                        return true;
                    }

                case (int)CONFIGFIELD.PHASELOSSVOLTAGE: //TB_PhaseLossVoltage
                    if (tb_PhaseLossVoltage.Text.Length > 0)
                    {
                        if (int.TryParse(tb_PhaseLossVoltage.Text.ToString(), out iValue))
                        {
                            //Does TB_PhaseLossVoltage contain a valid Integer?
                            //If so is it in bounds of 1 to 99 percent?
                            if ((iValue < 1) || (iValue > 99)) return false;
                            else return true;
                        }
                        else
                        {
                            //Did not transfer to an Int                            
                            return false;
                        }
                    }
                    else
                    {
                        if (bFlagEmptyFields) return false;
                        return true;
                    }

                case (int)CONFIGFIELD.PHASELOSSIMBALANCE: //TB_PhaseLossImbalance
                    if (tb_PhaseLossImbalance.Text.Length > 0)
                    {
                        if (int.TryParse(tb_PhaseLossImbalance.Text.ToString(), out iValue))
                        {
                            //Does TB_PhaseLossImbalance contain a valid Integer?
                            //If so is it in bounds of 1 to 99?
                            if ((iValue < 1) || (iValue > 99)) return false;
                            else return true;
                        }
                        else
                        {
                            //Did not transfer to an Int                            
                            return false;
                        }
                    }
                    else
                    {
                        if (bFlagEmptyFields) return false;
                        return true;
                    }
                                       

                case (int)CONFIGFIELD.NUMDEMANDSUBINTERVALS: //CB_DemandSubinterval_Count
                    //If Index Number is 0 or Greater It Is a Valid Selection
                    if (cb_DemandSubinteral_Count.SelectedIndex >= 0) return true;
                    else return false;                    

                case (int)CONFIGFIELD.DEMANDSUBINTERVALLENGTH: //TB_DemandSubinterval_Length
                    if (tb_DemandSubinterval_Length.Text.Length > 0)
                    {
                        if (int.TryParse(tb_DemandSubinterval_Length.Text.ToString(), out iValue))
                        {
                            //Does TB_DemandSubinterval_Length contain a valid Integer?                            
                            //If so is it equal to 0 -OR- in bounds of 10 to 32767 seconds?
                            if ((iValue < 10 && iValue != 0) || (iValue > 32767)) return false;
                            else return true;
                        }
                        else
                        {
                            //Did not transfer to an Int                      
                            return false;
                        }
                    }
                    else
                    {
                        if (bFlagEmptyFields) return false;
                        return true;
                    }                    

                case (int)CONFIGFIELD.DISPLAYUNITS: //CB_DisplayUnits
                    //If Index Number is 0 or Greater It Is a Valid Selection
                    if (cb_displayUnits.SelectedIndex >= 0) return true;
                    else return false;

                // A field number with no case here is always reported as invalid.
                default:
                    return false;
            }

        }

        //This function calls ValidateConfigField for all fields
        //if any or all are invalid the fields are highlighted accordingly
        private bool CheckIfAllConfigFieldsReady()
        {
            // Every field is checked with no early return, so all bad fields turn red in a single
            // pass. This method only sets red; fields go white again through their own change
            // handlers or the loaders.
            bool bAnyFieldInvalid = false;

            if (!ValidateConfigField((int)CONFIGFIELD.SYSTEMTYPE, true))
            {
                cb_SystemType.BackColor = Color.LightCoral;
                bAnyFieldInvalid = true;
            }
            if (!ValidateConfigField((int)CONFIGFIELD.CTPRIMARYAMPS, true))
            {
                tb_CTPrimaryAmps.BackColor = Color.LightCoral;
                bAnyFieldInvalid = true;
            }
            if (!ValidateConfigField((int)CONFIGFIELD.CTSECONDARY, true))
            {
                cb_CTSecondary.BackColor = Color.LightCoral;
                bAnyFieldInvalid = true;
            }
            if (!ValidateConfigField((int)CONFIGFIELD.PTRATIO, true))
            {
                tb_PTRatio.BackColor = Color.LightCoral;
                bAnyFieldInvalid = true;
            }
            if (!ValidateConfigField((int)CONFIGFIELD.SYSTEMVOLTAGE, true))
            {
                tb_SystemVoltage.BackColor = Color.LightCoral;
                bAnyFieldInvalid = true;
            }
            if (!ValidateConfigField((int)CONFIGFIELD.PHASELOSSVOLTAGE, true))
            {
                tb_PhaseLossVoltage.BackColor = Color.LightCoral;
                bAnyFieldInvalid = true;
            }
            if (!ValidateConfigField((int)CONFIGFIELD.PHASELOSSIMBALANCE, true))
            {
                tb_PhaseLossImbalance.BackColor = Color.LightCoral;
                bAnyFieldInvalid = true;
            }
            if (!ValidateConfigField((int)CONFIGFIELD.NUMDEMANDSUBINTERVALS, true))
            {
                cb_DemandSubinteral_Count.BackColor = Color.LightCoral;
                bAnyFieldInvalid = true;
            }
            if (!ValidateConfigField((int)CONFIGFIELD.DEMANDSUBINTERVALLENGTH, true))
            {
                tb_DemandSubinterval_Length.BackColor = Color.LightCoral;
                bAnyFieldInvalid = true;
            }
            if (!ValidateConfigField((int)CONFIGFIELD.DISPLAYUNITS, true))
            {
                cb_displayUnits.BackColor = Color.LightCoral;
                bAnyFieldInvalid = true;
            }

            // True only when none of the ten checks failed.
            if (bAnyFieldInvalid) return false;
            else return true;
        }

        /// <summary>
        /// Asks for an existing XML file, deserializes it into a LonConfigStruct and copies each
        /// value into its control. A cancelled dialog, a structure mismatch or any other error
        /// leaves the controls unchanged, except for fields already filled before the failure.
        /// </summary>
        private void LoadConfigFromXML()
        {
            string sFolderAndFileName = "";

            SetStatusText1("Loading Configuration From XML Template...", -1);

            try
            {
                OpenFileDialog ChooseTemplateFolderAndFileName = new OpenFileDialog();
                ChooseTemplateFolderAndFileName.InitialDirectory = "c:\\";
                ChooseTemplateFolderAndFileName.Filter = "XML Files (*.xml)|*.xml";
                ChooseTemplateFolderAndFileName.FilterIndex = 2;
                ChooseTemplateFolderAndFileName.RestoreDirectory = true;
                // With CheckFileExists and CheckPathExists set, the dialog returns only a file
                // that exists, though it can still fail to read later.
                ChooseTemplateFolderAndFileName.CheckFileExists = true;
                ChooseTemplateFolderAndFileName.CheckPathExists = true;

                // Cancel returns before any file is read and before any control changes.
                if (ChooseTemplateFolderAndFileName.ShowDialog() == DialogResult.OK)
                {
                    sFolderAndFileName = ChooseTemplateFolderAndFileName.FileName;
                }
                else
                {
                    SetStatusText1("Load From Template File Canceled.", 10);
                    return;
                }

                XmlSerializer xmlSerializer = new XmlSerializer(typeof(LonConfigStruct));
                // The whole file is read into memory first, so an unreadable file throws here and
                // lands in the outer catch.
                StringReader TemplateFileReader = new StringReader(File.ReadAllText(sFolderAndFileName));
                LonConfigStruct lcsFileContents = new LonConfigStruct();
                //The following .Deserialize can give a "Inner Exception" error if the XML file chosen does not match the fields present in LonConfigStruct
                //But it seems there is no way to catch the inner exception. Catching invalid operation exception for other structure mismatches
                try{ lcsFileContents = (LonConfigStruct)xmlSerializer.Deserialize(XmlReader.Create(TemplateFileReader, new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null }));}
                catch (InvalidOperationException ioe)
                {
                    MessageBox.Show(this, "The structure of the source .xml file does not match the fields in Meter Setup." + System.Environment.NewLine + "Please choose a compatible .xml file.", "LOAD FROM TEMPLATE FAILED", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                
                //Fill fields from the file data
                cb_SystemType.SelectedIndex = lcsFileContents.SystemType_fieldIndex;
                cb_SystemType_SelectionChangeCommitted(null, null); //When the index of SystemType changes, the CTPrimary and PTsecondary/CTsecondary ratio fields need to be updated                
                cb_SystemType.BackColor = Color.White; //clear status highlight color
                // Each Text assignment raises that box's TextChanged handler, so loaded values are
                // checked and coloured as they are filled in. The lists get no such check, which
                // is why their colours are reset by hand.
                tb_CTPrimaryAmps.Text = lcsFileContents.CTPrimaryAmps.ToString();
                cb_CTSecondary.SelectedIndex = lcsFileContents.CTSecondary_fieldIndex;
                cb_CTSecondary.BackColor = Color.White; //clear status highlight color
                // The default ToString gives the shortest form, so a stored 1.5 appears as "1.5",
                // not "1.50". It also replaces the "1.00" set by the system type handler above.
                tb_PTRatio.Text = lcsFileContents.PTRatio.ToString();
                tb_SystemVoltage.Text = lcsFileContents.SystemVoltage.ToString();
                tb_PhaseLossVoltage.Text = lcsFileContents.PhaselossVoltage.ToString();
                tb_PhaseLossImbalance.Text = lcsFileContents.PhaseLossImbalance.ToString();
                cb_DemandSubinteral_Count.SelectedIndex = lcsFileContents.NumDemandSubIntervals_fieldIndex;
                cb_DemandSubinteral_Count.BackColor = Color.White; //clear status highlight color
                tb_DemandSubinterval_Length.Text = lcsFileContents.DemandSubintervalLength.ToString();
                cb_displayUnits.SelectedIndex = lcsFileContents.DisplayUnits_fieldIndex;
                cb_displayUnits.BackColor = Color.White; //clear status highlight color

                SetStatusText1("Successfully Loaded Configuration From File.", 10);
                TraceVerbose("Configuration loaded from XML file", true);
            }
            catch (Exception ex)
            {
                // Covers a failed read, an out-of-range index and any other error, and shows the
                // full exception text both in the trace and in the box.
                TraceError("Failed to Load Configuration From File:" + ex.ToString(), true);
                MessageBox.Show(this, "Failed to Load Configuration From File:" + System.Environment.NewLine + ex.ToString(), "", MessageBoxButtons.OK, MessageBoxIcon.Error);                
            }
        }

        //This function saves the current configuration settings (from the fields) to an XML file
        private void SaveConfigToXML()
        {
            // Stays empty unless the dialog returns OK; the method returns before it is used
            // otherwise.
            string sFolderAndFileName = "";            

            try
            {
                SetStatusText1("Saving Configuration to XML Template...", -1);


                // The save dialog opens only after every field passes the full check with empty
                // fields rejected. A failed check leaves the bad fields red for the user.
                if (CheckIfAllConfigFieldsReady())
                {
                    //Ready to save Config to file

                    SaveFileDialog ChooseTemplateFolderAndFileName = new SaveFileDialog();
                    ChooseTemplateFolderAndFileName.InitialDirectory = "c:\\";
                    ChooseTemplateFolderAndFileName.Filter = "XML Files (*.xml)|*.xml";
                    ChooseTemplateFolderAndFileName.FilterIndex = 2;
                    ChooseTemplateFolderAndFileName.RestoreDirectory = true;

                    if (ChooseTemplateFolderAndFileName.ShowDialog() == DialogResult.OK)
                    {
                        sFolderAndFileName = ChooseTemplateFolderAndFileName.FileName;
                    }
                    else
                    {
                        SetStatusText1("Save to Template File Canceled.", 10);
                        return;
                    }

                    //Load Config Values into a structure
                    LonConfigStruct lcsTemp = new LonConfigStruct();              

                    lcsTemp.SystemType_fieldIndex = cb_SystemType.SelectedIndex;

                    // The TryParse results are not tested here because CheckIfAllConfigFieldsReady
                    // has just parsed the same text successfully. The out arguments write straight
                    // into the struct's fields.
                    int.TryParse(tb_CTPrimaryAmps.Text.ToString(), out lcsTemp.CTPrimaryAmps);

                    lcsTemp.CTSecondary_fieldIndex = cb_CTSecondary.SelectedIndex;

                    // The PT ratio is saved as the parsed double, not as the box text, so "1.20"
                    // is written as 1.2.
                    double.TryParse(tb_PTRatio.Text.ToString(), out lcsTemp.PTRatio);

                    int.TryParse(tb_SystemVoltage.Text.ToString(), out lcsTemp.SystemVoltage);

                    int.TryParse(tb_PhaseLossVoltage.Text.ToString(), out lcsTemp.PhaselossVoltage);

                    int.TryParse(tb_PhaseLossImbalance.Text.ToString(), out lcsTemp.PhaseLossImbalance);                    

                    lcsTemp.NumDemandSubIntervals_fieldIndex = cb_DemandSubinteral_Count.SelectedIndex;

                    int.TryParse(tb_DemandSubinterval_Length.Text.ToString(), out lcsTemp.DemandSubintervalLength);

                    lcsTemp.DisplayUnits_fieldIndex = cb_displayUnits.SelectedIndex;

                    //Save Config to a file
                    XmlSerializer xmlSerializer = new XmlSerializer(typeof(LonConfigStruct));
                    // StreamWriter with only a path creates the file or overwrites an existing
                    // one. The dialog's own overwrite prompt is the only guard against replacing a
                    // template.
                    StreamWriter xmlWriter = new StreamWriter(sFolderAndFileName);
                    xmlSerializer.Serialize(xmlWriter, lcsTemp);
                    xmlWriter.Close();

                    TraceVerbose("Configuration saved to XML file", true);
                    SetStatusText1("Successfully Saved Configuration Settings To File.", 10);
                    MessageBox.Show(this, "Settings Successfully Saved To XML File.");
                }
                else
                {
                    // Reached when CheckIfAllConfigFieldsReady reports a bad field; the
                    // highlighted controls show which ones.
                    MessageBox.Show(this, "Some Required Fields Contain Invalid Values. Please Address the Highlighted Fields .", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    SetStatusText1("Failed To Save Configuration File. Address The Highlighted Fields.",10);
                    return;
                }
            }
            catch (Exception ex)
            {
                // Failures while creating, serializing to or writing the file end up here, with
                // the full exception text shown.
                TraceError("Configuration File Save Was Unsuccessful. Details:" + ex.ToString(),true);
                MessageBox.Show(this, "Configuration File Save Was Unsuccessful. Details:" + System.Environment.NewLine + ex.ToString(),"",MessageBoxButtons.OK,MessageBoxIcon.Error);
            }                      
        }

        /// <summary>
        /// Starts a background read of the setup. A click is refused while a read or a write is
        /// already running, and each refusal is reported in the status bar.
        /// </summary>
        private void button_Config_getSettings_Click(object sender, EventArgs e)
        {
            //Check that a setting change process is not already in progress (from another button click)
            if (!bGettingCurrentConfig)
            {
                if (!bSendingConfigToDevice)
                {
                    // The flag is set on the UI thread before the work is queued, so a second
                    // click that arrives before the worker starts is refused. GetCurrentConfig
                    // clears the flag in its finally block.
                    bGettingCurrentConfig = true;
                    // The read runs on a thread-pool thread so the form keeps responding while the
                    // device and database are queried.
                    ThreadPool.QueueUserWorkItem(GetCurrentConfig, null);
                }
                else SetStatusText1("Ignoring request to get settings since settings are being written.", 10);
            }
            else SetStatusText1("Ignoring duplicate request to get settings.", 10);
        }

        /// <summary>
        /// Reads the ten setup properties from the database, and from the device too when it
        /// responds. It picks one source, asking the user if the two differ, and fills the controls
        /// on the UI thread. Every exit clears bGettingCurrentConfig and may queue a retry.
        /// </summary>
        private void GetCurrentConfig(Object StateInfo)
        {
            int iSysType, iCTPriA, iCTSecRatio, iPTR;
            int iSysVolt, iPhLoss, iPhlossPerc, iNumSubs, iSubLen, iDispUnits;
            int iSysType_DB, iCTPriA_DB, iCTSecRatio_DB, iPTR_DB, iSysVolt_DB, iPhLoss_DB, iPhLossPerc_DB, iNumSubs_DB, iSubLen_DB, iDispUnits_DB;
            double dPTR;
            string sTemp;
            bool bDeviceIsResponsive;
            bool bUseDatabaseValues;

            //Declare LonMaker API Variables
            LcaConfigProperties propCollection;
            LcaConfigProperty confProp;
            LcaDataPoint dataPoint;
            LcaAppDevice dev;
            LcaInterface theLcaInterface;
            LcaLonMarkObjects lmObjColl;
            LcaLonMarkObject lmObj;

            //Declare Delegates for Device Failed Connection Dialog
            int iDeviceResponsiveStatus;
            DialogResult dlr, dlr2;
            // Stays null unless the user picks Retry after a communication failure. The finally
            // block uses a non-null value as the signal to start a new read.
            Del retryDelegate = null;

            try
            {
                TraceVerbose("User Requesting to get setup (config settings).",true);

                //Check that plugin is completely initialized then allow user to set values
                if (this.evPluginStarted.WaitOne(0, false))
                {
                    //Initialize Device Setting Variables
                    iCTSecRatio = iSysVolt = iPhLoss = iPhlossPerc = iNumSubs = iSubLen = iDispUnits = iCTPriA = iSysType = iPTR = 0;
                    iCTSecRatio_DB = iSysVolt_DB = iPhLoss_DB = iPhLossPerc_DB = iNumSubs_DB = iSubLen_DB = iDispUnits_DB = iCTPriA_DB = iSysType_DB = iPTR_DB = 0;

                    iDeviceResponsiveStatus = IsDeviceResponsive();

                    // IsDeviceResponsive results of 4 and 12 are both treated as a reachable
                    // device. Any other result means only the database values are read.
                    if ((iDeviceResponsiveStatus == 4) || (iDeviceResponsiveStatus == 12))
                    {
                        bDeviceIsResponsive = true;

                        InvokeSetStatusText1("Getting Setup From The Device and Database...", 10);
                    }
                    else
                    {
                        bDeviceIsResponsive = false;

                        InvokeSetStatusText1("Getting Setup From The Database...", 10);
                    }

                    //Get Settings From LonMaker
                    lock (Locker_Device)
                    {
                        // Only the read of the shared theDevice reference is locked; every later
                        // call on dev runs outside the lock.
                        dev = theDevice;
                    }
                    theLcaInterface = (LcaInterface)dev.Interface;

                    lmObjColl = theLcaInterface.LonMarkObjects;

                    // Every property below comes from the LonMark object named "Meter" on the
                    // device's interface.
                    lmObj = lmObjColl["Meter"];

                    propCollection = lmObj.ConfigProperties;

                    confProp = propCollection["UCPTsystemType"];
                    // In this method the second argument 2 fills the _DB variables and 1 fills the
                    // device variables. Each property is read from the database first and from the
                    // device only when it responded.
                    dataPoint = confProp.GetDataPoint(0, 2);
                    sTemp = dataPoint.FormattedValue;
                    // int.Parse throws on a non-numeric formatted value. That ends the whole read
                    // with an error box, and the finally block still releases the flag.
                    iSysType_DB = int.Parse(sTemp);
                    if (bDeviceIsResponsive)
                    {
                        dataPoint = confProp.GetDataPoint(0, 1);
                        sTemp = dataPoint.FormattedValue;
                        iSysType = int.Parse(sTemp);
                    }

                    confProp = propCollection["UCPTctPriRatio"];
                    dataPoint = confProp.GetDataPoint(0, 2);
                    sTemp = dataPoint.FormattedValue;
                    iCTPriA_DB = int.Parse(sTemp);
                    if (bDeviceIsResponsive)
                    {
                        dataPoint = confProp.GetDataPoint(0, 1);
                        sTemp = dataPoint.FormattedValue;
                        iCTPriA = int.Parse(sTemp);
                    }

                    confProp = propCollection["UCPTctSecRatio"];
                    dataPoint = confProp.GetDataPoint(0, 2);
                    sTemp = dataPoint.FormattedValue;
                    iCTSecRatio_DB = int.Parse(sTemp);
                    if (bDeviceIsResponsive)
                    {
                        dataPoint = confProp.GetDataPoint(0, 1);
                        sTemp = dataPoint.FormattedValue;
                        iCTSecRatio = int.Parse(sTemp);
                    }

                    confProp = propCollection["UCPTptRatio"];
                    dataPoint = confProp.GetDataPoint(0, 2);
                    sTemp = dataPoint.FormattedValue;
                    // The PT ratio is stored as a whole number, and the fill code below divides it
                    // by 100 for display.
                    iPTR_DB = int.Parse(sTemp);
                    if (bDeviceIsResponsive)
                    {
                        dataPoint = confProp.GetDataPoint(0, 1);
                        sTemp = dataPoint.FormattedValue;
                        iPTR = int.Parse(sTemp);
                    }

                    confProp = propCollection["UCPTsysVoltage"];
                    dataPoint = confProp.GetDataPoint(0, 2);
                    sTemp = dataPoint.FormattedValue;
                    iSysVolt_DB = int.Parse(sTemp);
                    if (bDeviceIsResponsive)
                    {
                        dataPoint = confProp.GetDataPoint(0, 1);
                        sTemp = dataPoint.FormattedValue;
                        iSysVolt = int.Parse(sTemp);
                    }

                    confProp = propCollection["UCPTphLossVolt"];
                    dataPoint = confProp.GetDataPoint(0, 2);
                    sTemp = dataPoint.FormattedValue;
                    iPhLoss_DB = int.Parse(sTemp);
                    if (bDeviceIsResponsive)
                    {
                        dataPoint = confProp.GetDataPoint(0, 1);
                        sTemp = dataPoint.FormattedValue;
                        iPhLoss = int.Parse(sTemp);
                    }

                    confProp = propCollection["UCPTphLossImbal"];
                    dataPoint = confProp.GetDataPoint(0, 2);
                    sTemp = dataPoint.FormattedValue;
                    iPhLossPerc_DB = int.Parse(sTemp);
                    if (bDeviceIsResponsive)
                    {
                        dataPoint = confProp.GetDataPoint(0, 1);
                        sTemp = dataPoint.FormattedValue;
                        iPhlossPerc = int.Parse(sTemp);
                    }

                    confProp = propCollection["UCPTDemSubintCnt"];
                    dataPoint = confProp.GetDataPoint(0, 2);
                    sTemp = dataPoint.FormattedValue;
                    iNumSubs_DB = int.Parse(sTemp);
                    if (bDeviceIsResponsive)
                    {
                        dataPoint = confProp.GetDataPoint(0, 1);
                        sTemp = dataPoint.FormattedValue;
                        iNumSubs = int.Parse(sTemp);
                    }

                    confProp = propCollection["UCPTDemSubintLen"];
                    dataPoint = confProp.GetDataPoint(0, 2);
                    sTemp = dataPoint.FormattedValue;
                    iSubLen_DB = int.Parse(sTemp);
                    if (bDeviceIsResponsive)
                    {
                        dataPoint = confProp.GetDataPoint(0, 1);
                        sTemp = dataPoint.FormattedValue;
                        iSubLen = int.Parse(sTemp);
                    }

                    confProp = propCollection["UCPTdisplayUnits"];
                    dataPoint = confProp.GetDataPoint(0, 2);
                    sTemp = dataPoint.FormattedValue;
                    iDispUnits_DB = int.Parse(sTemp);
                    if (bDeviceIsResponsive)
                    {
                        dataPoint = confProp.GetDataPoint(0, 1);
                        sTemp = dataPoint.FormattedValue;
                        iDispUnits = int.Parse(sTemp);
                    }
                                       

                    //Compare the database values with the device
                    if (bDeviceIsResponsive)
                    {

                        // The CT secondary value counts as matching whenever the device reports
                        // 32768, whatever the database holds. For example, a device value of 32768
                        // against a database value of 1 raises no prompt on its own.
                        if ((iCTPriA != iCTPriA_DB) || (iCTSecRatio != iCTSecRatio_DB && iCTSecRatio != 32768)
                            || (iNumSubs != iNumSubs_DB) || (iSubLen != iSubLen_DB) || (iDispUnits != iDispUnits_DB)
                            || (iPhlossPerc != iPhLossPerc_DB) || (iPhLoss != iPhLoss_DB) || (iPTR != iPTR_DB)
                            || (iSysType != iSysType_DB) || (iSysVolt != iSysVolt_DB))
                        {
                            //The above remap of CT Sec Ratio 32768 to 1 seems to differ between version 2.21 of the device and 3.21 of the device.
                            //The above CTsecRatio value of 32768 is the updated 3.21 value.
                            //If not then show popup dialog to determine what to do
                            dlr = InvokeMessageBox("Values From The Device Do No Match The Database. Fill in Fields With Device Values?" + System.Environment.NewLine + System.Environment.NewLine + "Press YES to use Device Values" + System.Environment.NewLine + "Press NO to use Database Values", "SELECT SOURCE", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                            // Yes keeps the device values; any other answer uses the database
                            // values.
                            if (dlr == DialogResult.Yes) bUseDatabaseValues = false;
                            else bUseDatabaseValues = true;
                        }
                        else bUseDatabaseValues = false;
                    }
                    else bUseDatabaseValues = true;



                    //Fill fields according to the bUseDatabaseValues flag
                    if(bUseDatabaseValues)  
                    {
                        // Invoke runs the fill on the UI thread and waits for it to finish. An
                        // exception inside the delegate, such as an out-of-range index, is thrown
                        // again here and reaches the general catch.
                        Invoke(new Del(delegate {
                        //Fill Fields with Database Values                        
                        if (iSysType_DB == 10) cb_SystemType.SelectedIndex = 0;
                        else if (iSysType_DB == 11) cb_SystemType.SelectedIndex = 1;
                        else if (iSysType_DB == 12) cb_SystemType.SelectedIndex = 2;
                        else if (iSysType_DB == 31) cb_SystemType.SelectedIndex = 3;
                        else if (iPTR_DB == 100) cb_SystemType.SelectedIndex = 4; //Single Phase With Voltage Doubler
                        else cb_SystemType.SelectedIndex = 5; //Not Valid

                        // This runs before the PT ratio is written, so the ratio assignment below
                        // replaces any "1.00" the handler sets.
                        cb_SystemType_SelectionChangeCommitted(null, null); //When the index of SystemType changes, the CTPrimary and PTsecondary/CTsecondary ratio fields need to be updated
                        
                        tb_CTPrimaryAmps.Text = iCTPriA_DB.ToString();

                        // A stored 32768 selects item 2, a stored 3 selects item 0, and any other
                        // value selects item 1.
                        if (iCTSecRatio_DB == 32768) cb_CTSecondary.SelectedIndex = 2;
                        else if (iCTSecRatio_DB == 3) cb_CTSecondary.SelectedIndex = 0;
                        else cb_CTSecondary.SelectedIndex = 1;

                        // A stored value of 120 becomes 1.2, which "F2" shows as "1.20", and 33
                        // shows as "0.33". The result is always two decimals, unlike the XML
                        // loader.
                        dPTR = iPTR_DB; //This approach avoids precision losses on the conversion of dPTR to a decimal value 
                        dPTR = dPTR / 100;
                        tb_PTRatio.Text = dPTR.ToString("F2");
                        tb_SystemVoltage.Text = iSysVolt_DB.ToString();
                        tb_PhaseLossVoltage.Text = iPhLoss_DB.ToString();
                        tb_PhaseLossImbalance.Text = iPhLossPerc_DB.ToString();
                        
                        // The stored units value is used directly as the list index, so 1 selects
                        // the second item. An index past the end of the list throws.
                        cb_displayUnits.SelectedIndex = iDispUnits_DB;
                        // A stored count of 3 selects index 2. A count of 0 gives -1, which clears
                        // the selection and leaves the field to fail the full check later.
                        cb_DemandSubinteral_Count.SelectedIndex = iNumSubs_DB - 1; //Subtract 1 since sub interval 1 is the first possible selection.
                        tb_DemandSubinterval_Length.Text = iSubLen_DB.ToString();

                        cb_SystemType.BackColor = Color.White; //clear status highlight color
                        cb_CTSecondary.BackColor = Color.White; //clear status highlight color
                        cb_DemandSubinteral_Count.BackColor = Color.White; //clear status highlight color
                        cb_displayUnits.BackColor = Color.White; //clear status highlight color
                        }));

                        // Set only after Invoke has returned, so the fields are already filled
                        // when this status appears.
                        InvokeSetStatusText1("Setup Successfully Loaded From The Database.", 10);
                        TraceVerbose("Setup successfully loaded from the database.", true);
                    }
                    else
                    {
                        // Same fill as the database branch, using the values read from the device.
                        Invoke(new Del(delegate {
                        //Fill Fields with Device Values
                        if (iSysType == 10) cb_SystemType.SelectedIndex = 0;
                        else if (iSysType == 11) cb_SystemType.SelectedIndex = 1;
                        else if (iSysType == 12) cb_SystemType.SelectedIndex = 2;
                        else if (iSysType == 31) cb_SystemType.SelectedIndex = 3;
                        else if (iPTR == 100) cb_SystemType.SelectedIndex = 4; //Single Phase With Voltage Doubler
                        else cb_SystemType.SelectedIndex = 5; //Not Valid

                        cb_SystemType_SelectionChangeCommitted(null, null); //When the index of SystemType changes, the CTPrimary and PTsecondary/CTsecondary ratio fields need to be updated
                        tb_CTPrimaryAmps.Text = iCTPriA.ToString();

                        // Maps the device's CT secondary value the same way as the database value,
                        // with 32768 selecting item 2.
                        if (iCTSecRatio == 32768) cb_CTSecondary.SelectedIndex = 2;
                        else if (iCTSecRatio == 3) cb_CTSecondary.SelectedIndex = 0;
                        else cb_CTSecondary.SelectedIndex = 1;

                        dPTR = iPTR; //This approach avoids precision losses on the conversion of dPTR to a decimal value 
                        // The device also reports the PT ratio in hundredths, for example 250
                        // shows as "2.50".
                        dPTR = dPTR / 100;
                        tb_PTRatio.Text = dPTR.ToString("F2");
                        tb_SystemVoltage.Text = iSysVolt.ToString();
                        tb_PhaseLossVoltage.Text = iPhLoss.ToString();
                        tb_PhaseLossImbalance.Text = iPhlossPerc.ToString();


                        cb_displayUnits.SelectedIndex = iDispUnits;
                        // Same offset as the database branch: a device count of 1 selects the
                        // first item.
                        cb_DemandSubinteral_Count.SelectedIndex = iNumSubs - 1; //Subtract 1 since sub interval 1 is the first possible selection.
                        tb_DemandSubinterval_Length.Text = iSubLen.ToString();

                        cb_SystemType.BackColor = Color.White; //clear status highlight color
                        cb_CTSecondary.BackColor = Color.White; //clear status highlight color
                        cb_DemandSubinteral_Count.BackColor = Color.White; //clear status highlight color
                        cb_displayUnits.BackColor = Color.White; //clear status highlight color
                        }));

                        // As in the database branch, this status follows a completed Invoke.
                        InvokeSetStatusText1("Setup Successfully Loaded From The Device.", 10);
                        TraceVerbose("Setup Successfully Loaded From The Device.", true);
                    }                    
                }
                else TraceVerbose("Not getting settings since plugin has not been completely activated yet.",true);                
            }            
            catch (COMException cex)
            {
                // Only a COM error whose message contains this text offers Retry. Any other COM
                // error is just traced and shown.
                if (cex.Message.Contains("Cannot communicate with the device"))
                {
                    TraceError("Loading of Current Configuration Settings Unsuccessful because plugin could not communicate with the device. Details:" + cex.ToString(),true);
                    // Retry only creates the delegate. The new read starts from the finally block,
                    // after the busy flag has been cleared.
                    dlr2 = InvokeMessageBox("Failed to load curent Configuration Settings. Could not communicated with the device.", "UNSUCCESSFUL SETTING LOAD", MessageBoxButtons.RetryCancel, MessageBoxIcon.Error);
                    if (dlr2 == DialogResult.Retry)
                    {
                        if (retryDelegate == null)
                        {
                            // The delegate goes back through the click handler, so both busy flags
                            // are checked again before a new read is queued.
                            retryDelegate = delegate()
                            {
                                button_Config_getSettings_Click(null, null);
                            };
                        }
                        // The finally block queues the retry on the UI thread once it has cleared
                        // bGettingCurrentConfig. Otherwise the retry would be refused as a
                        // duplicate.
                    }
                }
                else
                {
                    // Other COM failures end the read with the details shown and offer no retry.
                    TraceError("Loading of Current Configuration Settings Unsuccessful. Details:" + cex.ToString(), true);
                    InvokeMessageBox("Loading of Current Configuration Settings Unsuccessful. Details:" + System.Environment.NewLine + cex.ToString(), "", MessageBoxButtons.OK, MessageBoxIcon.None);
                }
            }            
            catch (Exception ex)
            {
                // A value that does not parse or does not fit its field ends the read here, not
                // the process.
                TraceError("Loading of Current Configuration Settings Unsuccessful. Details:" + ex.ToString(), true);
                // The finally block still runs after this, so a failed read never leaves the
                // button blocked.
                InvokeMessageBox("Loading of Current Configuration Settings Unsuccessful. Details:" + System.Environment.NewLine + ex.ToString(), "", MessageBoxButtons.OK, MessageBoxIcon.None);
            }
            finally
            {
                //Release the Activate button so it can be processed again.
                bGettingCurrentConfig = false;
                // BeginInvoke posts the retry to the UI thread without waiting, so this pool
                // thread finishes first. The click handler then sees the flag already cleared and
                // accepts the new request.
                if (retryDelegate != null)
                    this.BeginInvoke(retryDelegate);
            }                     
        }
    }
}
