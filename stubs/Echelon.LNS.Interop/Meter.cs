// Stand-in for the meters on the LonWorks network: what a simulated E50 meter does with the values
// written to its inputs, and the outputs it computes (its clock; its log is in MeterLog.cs).
using System;
using System.Globalization;
using System.Xml.Linq;

namespace Echelon.LNS.Interop
{
    static class Meter
    {
        const string TimeFormat = "yyyy'/'M'/'d H':'mm':'ss";

        static readonly string[] EnergyOutputs = { "nvoRealEnergy", "nvoRealEnergyPhA", "nvoRealEnergyPhB", "nvoRealEnergyPhC", "nvoReactEnergy", "nvoAppEnergy" };

        /// <summary>The present value of an output; the meter's clock runs on from the time last set.</summary>
        internal static string Read(LcaNetworkVariable nv)
        {
            if (nv.Name == "nvoMeterTime")
                return Now(nv.Device).ToString(TimeFormat, CultureInfo.InvariantCulture);
            return MeterLog.Read(nv) ?? nv.Get("Value", "");
        }

        internal static DateTime Now(LcaAppDevice device)
        {
            return DateTime.Now.AddSeconds(double.Parse(device.Get("ClockOffset", "0"), CultureInfo.InvariantCulture));
        }

        /// <summary>Acts on a value written to an input of the meter.</summary>
        internal static void Written(LcaNetworkVariable nv, string sValue)
        {
            LcaAppDevice device = nv.Device;
            switch (nv.Name)
            {
                case "nviTimeSet":
                    DateTime dtSet = DateTime.ParseExact(sValue.Trim(), "yyyy'/'M'/'d H':'m':'s", CultureInfo.InvariantCulture);
                    device.Set("ClockOffset", (dtSet - DateTime.Now).TotalSeconds.ToString("R", CultureInfo.InvariantCulture));
                    break;
                case "nviPulseCntReset":
                    if (SwitchOn(sValue))
                    {
                        SetOutput(device, "nvoPulseCount1", "0");
                        SetOutput(device, "nvoPulseCount2", "0");
                    }
                    break;
                case "nviMaxDemReset":
                    if (SwitchOn(sValue))
                    {
                        SetOutput(device, "nvoMaxRealDmnd", Output(device, "nvoPresRealDmnd"));
                        SetOutput(device, "nvoMaxReactDmnd", Output(device, "nvoPresReactDmnd"));
                        SetOutput(device, "nvoMaxAppDmnd", Output(device, "nvoPresAppDmnd"));
                    }
                    break;
                case "nviEnergyReset":
                    if (SwitchOn(sValue))
                    {
                        foreach (string sName in EnergyOutputs)
                            SetOutput(device, sName, "0");
                        SetOutput(device, "nvoEnrgyResetCnt", (int.Parse(Output(device, "nvoEnrgyResetCnt")) + 1).ToString());
                    }
                    break;
                default:
                    MeterLog.Written(nv, sValue);
                    break;
            }
        }

        // A switch value is "<level> <state>"; the meter acts when the state is 1.
        internal static bool SwitchOn(string sValue)
        {
            string[] parts = sValue.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            return parts.Length == 2 && parts[1] == "1";
        }

        internal static string Output(LcaAppDevice device, string sName)
        {
            return device.Interface.NetworkVariables[sName].Get("Value", "");
        }

        internal static void SetOutput(LcaAppDevice device, string sName, string sValue)
        {
            device.Interface.NetworkVariables[sName].Set("Value", sValue);
        }
    }
}
