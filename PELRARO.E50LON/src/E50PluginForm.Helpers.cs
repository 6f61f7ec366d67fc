using System;
using System.Drawing;
using System.Collections;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Xml.XPath;
using Echelon.LNS.Interop;
using Echelon.LNS.Plugin;
using LCADRF32Lib;
using PELRARO.E50LON.Properties;
using OVT.CustomControls;

namespace PELRARO.E50LON
{
    #region Helper structures
    /// <summary>
    /// Helper Structure for the device's Config Properties
    /// </summary>
    public class LonConfigStruct
    {
        public int SystemType_fieldIndex;
        public int CTPrimaryAmps;
        public int CTSecondary_fieldIndex;
        public double PTRatio;
        public int SystemVoltage;
        public int PhaselossVoltage;
        public int PhaseLossImbalance;
        public int NumDemandSubIntervals_fieldIndex;
        public int DemandSubintervalLength;
        public int DisplayUnits_fieldIndex;
    }

    /// <summary>
    /// Save Propogation Settings Struct
    /// </summary>
    public class LonPropogationSettings
    {
        /// <summary>
        /// Field names match the text box names without their tb_ prefix; CheckPropField picks each
        /// box's range and precision by that prefix.
        /// </summary>
        public double cpMaxNvSntPerSec;

        public double cpAllEnergy;
        public double cpAllPower;
        public double cpAllVoltage;
        public double cpAllCurrent;
        public double cpAllPowerFactor;
        public double cpFrequency;

        public double cpAlert;
        public double cpStartupCount;
        public double cpEnrgyResetCnt;
        public double cpPulseCount;

        public int cpLoggedDataIndex;
    }
    #endregion

    internal partial class E50PluginForm : PluginFormBase
    {
        #region Enumerations
        public enum CATFILETYPES : int
        {
            WildCard = 0,
            Catalog = 1,
            Lang = 2,
            Type = 3,
            FPT = 4,
            Format = 5
        }

        public enum CATRETURNCODE : int
        {
            LDRF_ERR_NONE = 0,
            LDRF_ERR_PARAM = 1,
            LDRF_ERR_FILE_TYPE = 2,
            LDRF_ERR_CRC = 3,
            LDRF_ERR_NOT_FOUND = 4,
            LDRF_ERR_FILE_INFO = 5,
            LDRF_ERR_SYS = 6,
            LDRF_ERR_TRUNC = 7,
            LDRF_ERR_STALE = 8,
            LDRF_ERR_VERSION = 9,
            LDRF_ERR_FMT_VERSION = 10,
            LDRF_ERR_NEW = 11,
            LDRF_ERR_WRITE = 12,
            LDRF_ERR_NO_ACCESS = 13,
            LDRF_ERR_FULL = 14,
            LDRF_ERR_DUPLICATE = 15,
            LDRF_ERR_NOT_CATALOG = 16,
            LDRF_ERR_NOT_RESOURCE = 17,
            LDRF_ERR_NOT_TYPE = 18,
            LDRF_ERR_NOT_FPT = 19,
            LDRF_ERR_NOT_FORMAT = 20,
            LDRF_ERR_TYPE_TREE = 21,
            LDRF_ERR_INCOMPLETE = 22,
            LDRF_ERR_SEQUENCE = 23,
            LDRF_ERR_NOT_SELECTED = 24,
            LDRF_ERR_NO_MORE_NODES = 25,
            LDRF_ERR_INTERNAL = 26,
            LDRF_ERR_UNIMPL = 27,
            LDRF_ERR_STRING_SERVICE = 28,
            LDRF_ERR_EMPTY_RECORD = 29
        }
        #endregion

        #region Local Variables
        /// <summary>
        /// Static, so every form instance in the process shares this sync point and these lock
        /// objects.
        /// </summary>
        private static int pollTimerSyncPoint = 0;

        public static Object Locker_EndingPollInterval = new Object();
        public static Object Locker_Status = new Object();
        public static Object Locker_LogCancel = new Object();
        public static Object Locker_Polling = new Object();
        public static Object Locker_UpdateTimerStatus = new Object();
        public static Object Locker_Device = new Object();
        private delegate void Del();
        #endregion

        #region Menu Item Event Handlers
        /// <summary>
        /// General method for validating property settings when
        /// they change. Will validate or invalidate the fields
        /// based on the values of the properties and if the
        /// properties can be sent to the node.
        /// </summary>
        private void PropTb_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Empty text passes here, so a cleared box stays white. An error while checking
                // lands in the catch below.
                if (CheckPropField((TextBox)sender, false))
                {
                    ((Control)sender).BackColor = Color.White;
                }
                else
                {
                    ((Control)sender).BackColor = Color.LightCoral;
                }
            }
            catch (Exception excep)
            {
                TraceError("An Error Occurred While Checking Cell Value. Details:" + Environment.NewLine + excep.ToString(), true);
                MessageBox.Show(this, "An Error Occurred While Checking Cell Value. Details:" + Environment.NewLine + excep.ToString(), "", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region Utility Functions
        /// <summary>
        /// Checks if the given txtbox has the proper format and values.
        /// </summary>
        /// <param name="c">TextBox</param>
        /// <returns>bool true if valid</returns>
        private bool CheckPropField(TextBox c, bool bFlagEmptyFields)
        {
            bool bValid = true;
            if (c.Text.Length > 0)
            {
                double value = 0;

                // Parsing follows the current culture, so the accepted decimal and thousands
                // separators depend on regional settings.
                if (Double.TryParse(c.Text, out value))
                {
                    // The rule is picked by name prefix, and any other name gets the three-decimal
                    // rule, so renaming a control changes its limits.
                    if (c.Name.StartsWith("tb_cpPulseCount"))
                    {//need to check for at most zero decimal places
                        // Whole numbers from 0 to 429496729. The range test runs before the
                        // precision check, so an input too large for the scaled Int64 fails
                        // instead of throwing.
                        if (value < 0 || value > 429496729 || !CheckMaxDecimalPrecision(value, 0, false))
                            bValid = false;
                    }
                    else if (c.Name.StartsWith("tb_cpMaxNvSntPerSec"))
                    {//need to check for at most zero decimal places
                        if (value < 0 || value > 65535 || !CheckMaxDecimalPrecision(value, 0, false))
                            bValid = false;
                    }
                    else if (c.Name.StartsWith("tb_cpAlert") ||
                        c.Name.StartsWith("tb_cpStartupCount") ||
                        c.Name.StartsWith("tb_cpEnrgyResetCnt"))
                    {//need to check for at most 1 decimal place
                        // One decimal place, 0 to 6553.4, plus values within 0.5 of 65535, which
                        // DoublesEqual with zero places treats as equal: 65534.5 passes, 6553.5
                        // fails.
                        if ((value < 0 || (value > 6553.4 && !DoublesEqual(value,65535,0))) ||
                            !CheckMaxDecimalPrecision(value, 1, false))
                            bValid = false;
                    }
                    else
                    {//need to check for at most 3 decimal places
                        // Up to three decimals, 0 to 6553.5 inclusive: 12.345 passes, 12.3456
                        // fails.
                        if (value < 0 || value > 6553.5 || !CheckMaxDecimalPrecision(value, 3, false))
                            bValid = false;
                    }
                }
                else
                {
                    bValid = false;
                }
            }
            else if (bFlagEmptyFields)
            {
                bValid = false;
            }

            return bValid;
        }

        /// <summary>
        /// Checks if the given combobox has the proper format and values.
        /// </summary>
        /// <param name="c">ComboBox</param>
        /// <returns>bool true if valid</returns>
        private bool CheckPropField(ComboBox c)
        {
            if (c.SelectedIndex == -1)
                return false;

            return true;
        }
        #endregion

        #region Initialization
        /// <summary>
        /// Only direct children of the three panels are scanned. Hashtable.Add throws
        /// ArgumentException on a repeated name, so names must be unique across all three panels.
        /// </summary>
        private void CreateControlHashTables()
        {
            propControlHash = new Hashtable();

            foreach (Control c in colpan_prop_heartbeat.Controls)
            {
                //Heart Beat Table
                if (c.Name.Contains("tb_cp"))
                {
                    propControlHash.Add(c.Name, c);
                }
            }

            foreach (Control c in colpan_prop_throttle.Controls)
            {
                //Throttle Table
                if (c.Name.Contains("tb_cp") ||
                    c.Name.Contains("cb_cp"))
                {
                    propControlHash.Add(c.Name, c);
                }
            }

            foreach (Control c in colpan_prop_other.Controls)
            {
                //Default Values
                if (c.Name.Contains("tb_cp"))
                {
                    propControlHash.Add(c.Name, c);
                }
            }
        }

        private Control GetPropControlByName(String name)
        {
            // Null when the name is absent. propControlHash is null until CreateControlHashTables
            // has run.
            return propControlHash[name] as Control;
        }

        private bool IsControlInPropHash(String name)
        {
            return propControlHash.Contains(name);
        }
        #endregion

        private void tb_Enter(object sender, EventArgs e)
        {
            TextBox txtBox = (TextBox)sender;
            txtBox.SelectAll();
        }

        private void tab_Control_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabControl_Main.SelectedTab == tab_Setup || tabControl_Main.SelectedTab == tab_Prop)
            {
                templateToolStripMenuItem.Visible = true;
            }
            else
            {
                templateToolStripMenuItem.Visible = false;
            }
        }

        /// <summary>
        /// Checks if the given double value does not exceed the given number of 
        /// decimal places. The value is checked against 1e-5 resolution.
        /// Finally, it checks if the least significant must be a five or zero
        /// based on the bLastDigitHalf flag.
        /// </summary>
        /// <param name="value">The value to check precision of</param>
        /// <param name="iNumDecimalPlaces">
        /// Max number of decimal places the value can have
        /// </param>
        /// <returns>True if value has at most given number of decimal places</returns>
        private bool CheckMaxDecimalPrecision(
            double value,
            int iNumDecimalPlaces,
            bool bLastDigitHalf)
        {
            // iPlaceValue = 10^(5 - iNumDecimalPlaces), the step the value must be a multiple of
            // at 1e-5 scale: 3 places gives 100.
            long iPlaceValue = 1;
            for (int iPlace = 0; iPlace < 5 - iNumDecimalPlaces; iPlace++)
                iPlaceValue *= 10;

            double dTestValue = value * 100000;
            // Convert.ToInt64 rounds (halves to even), so digits past the fifth decimal are
            // rounded, not rejected: 1.000004 becomes 100000 and passes as a whole number. NaN,
            // infinity or an out-of-range product throws OverflowException.
            Int64 iTestValue = Convert.ToInt64(dTestValue);

            // Divide then multiply drops the disallowed digits: 12.345 gives 1234500, unchanged,
            // so it is valid. 12.3456 gives 1234560, which becomes 1234500, so it is invalid.
            Int64 iShiftedPlaceValue = iTestValue / iPlaceValue;
            iShiftedPlaceValue *= iPlaceValue;

            //If the number does not equal the shifted number, there is a decimal place error
            if (iTestValue != iShiftedPlaceValue)
                return false;

            if (bLastDigitHalf)
            {
                // iTestValue is now in units of the last allowed place, and its last digit must be
                // 0 or 5. With 1 place, 2.5 gives 25 = 20 + 5 and is valid, while 2.3 gives 23 and
                // is invalid.
                iShiftedPlaceValue = iTestValue = iTestValue / iPlaceValue;
                iShiftedPlaceValue /= 10;
                iShiftedPlaceValue *= 10;

                //If the number does not equal either the shiftedvalue or value+5, there is a decimal place error.
                if (iTestValue != iShiftedPlaceValue && iTestValue != iShiftedPlaceValue + 5)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Returns true if two doubles are nearly identical.
        /// Look iNumDecimalPlacesEqual to the right of the decimal point
        /// to determine that the doubles are equal
        /// </summary>
        /// <param name="value1">double value 1</param>
        /// <param name="value2">double value 2</param>
        /// <param name="iNumDecimalPlacesEqual">
        /// number of decimal places to 
        /// look at to determine if the numbers are nearly identical
        /// </param>
        /// <returns>True if the values are equal to the given number of decimal places</returns>
        private bool DoublesEqual(double value1, double value2, int iNumDecimalPlacesEqual)
        {
            Int64 iPlaceValue = 1;
            for (int iPlace = 0; iPlace < iNumDecimalPlacesEqual; iPlace++)
                iPlaceValue *= 10;

            // A difference that rounds to 0 counts as equal. With 0 places any difference up to
            // 0.5 qualifies, halves rounding to even, so 65534.5 equals 65535.
            double dTestValue = System.Math.Abs(value1 - value2);

            dTestValue *= iPlaceValue;
            // A difference too large for Int64 is no match; Convert.ToInt64 would throw on it.
            if (dTestValue >= Int64.MaxValue)
                return false;
            Int64 iTestValue = Convert.ToInt64(dTestValue);

            if (iTestValue == 0)
                return true;

            return false;
        }
        private bool IsLogPointAFloat(int iLoggingPoint)
        {
            if (iLoggingPoint > 52)
                return true;
            else
                return false;
        }
    }
}
