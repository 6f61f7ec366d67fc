// Stand-in for the data log of an E50F5 meter on the LonWorks network: what the meter logs, how it
// answers a log request, and its log outputs.
//
// The log is the meter's <Log> element in Network.xml: one record a line, oldest first,
// "<time> <value1> <value2> <value3>", the time in seconds since 2000-01-01 00:00 of the meter's
// clock. Time is the meter time up to which the meter has logged, Logging whether it was logging
// then, Overflow the number of records that did not fit, Points the points logged (the meter starts
// its log again when they change). While logging is on the meter takes a record at each multiple
// of its logging interval (UCPTDemSubintLen, the demand subinterval); it catches up on the records
// due whenever its log is used. It holds 5760 records: a circular log drops its oldest record, a
// single shot log takes no more.
//
// UCPTlogConfig, as the meter holds it: fields bit0..bit7, point1, point2, point3. bit7 = 1 logs,
// bit6 = 1 single shot, 0 circular; bit0-bit5 are unused. A point is the E50's code of the value
// logged (its register number): up to 52 an integer register, logged as a whole number, above that
// a float register.
//
// Registers 8000-13759 are the 5760 records, 8000 the newest. nviLogRequestLen sets the number of
// records (1-125), a write to nviRequestSample the first register; the meter answers with
// nvoLoggedData updates, one every min send time (SCPTminSendTime), packet 1, 2, ... of two records
// each, the second one older by its time difference: 65535 when the request has no second record,
// 0 when it is not written yet. A record not written yet has time 0 and values 0. A write of
// "<level> 1" to nviLogReset empties the log.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml.Linq;

namespace Echelon.LNS.Interop
{
    static class MeterLog
    {
        const int Size = 5760;
        const int FirstRegister = 8000;
        const string TimeFormat = "yyyy'/'M'/'d H':'mm':'ss";
        static readonly DateTime Millennium = new DateTime(2000, 1, 1);
        static readonly Regex FieldSeparators = new Regex(@"[,/:\s]+");
        static readonly object Locker = new object();
        static readonly Dictionary<XElement, int> Answers = new Dictionary<XElement, int>();
        static int iAnswers;

        // The E50's log point codes and the outputs whose values they log.
        static readonly Dictionary<int, string> Points = new Dictionary<int, string>();

        static MeterLog()
        {
            string[] pairs = (
                "1 nvoRealEnergy 27 nvoAppEnergy 29 nvoReactEnergy 47 nvoRealEnergyPhA 49 nvoRealEnergyPhB 51 nvoRealEnergyPhC " +
                "257 nvoRealEnergy 261 nvoRealPower 263 nvoReactivePower 265 nvoApparentPower 267 nvoAvgPwrFactor " +
                "269 nvoAvgLLVoltage 271 nvoAvgLNVoltage 273 nvoAvgCurrent 275 nvoRealPowerPhA 277 nvoRealPowerPhB " +
                "279 nvoRealPowerPhC 281 nvoPwrFactorPhA 283 nvoPwrFactorPhB 285 nvoPwrFactorPhC 287 nvoLLVoltageAB " +
                "289 nvoLLVoltageBC 291 nvoLLVoltageAC 293 nvoLNVoltagePhA 295 nvoLNVoltagePhB 297 nvoLNVoltagePhC " +
                "299 nvoCurrentPhA 301 nvoCurrentPhB 303 nvoCurrentPhC 307 nvoFrequency 309 nvoAppEnergy " +
                "311 nvoReactEnergy 313 nvoAppPowerPhA 315 nvoAppPowerPhB 317 nvoAppPowerPhC 319 nvoReactPowerPhA " +
                "321 nvoReactPowerPhB 323 nvoReactPowerPhC 325 nvoPresRealDmnd 327 nvoPresReactDmnd 329 nvoPresAppDmnd " +
                "331 nvoMaxRealDmnd 333 nvoMaxReactDmnd 335 nvoMaxAppDmnd 341 nvoRealEnergyPhA 343 nvoRealEnergyPhB " +
                "345 nvoRealEnergyPhC").Split(' ');
            for (int i = 0; i < pairs.Length; i += 2)
                Points[int.Parse(pairs[i])] = pairs[i + 1];
        }

        /// <summary>The present value of a log output of the meter; null for any other output.</summary>
        internal static string Read(LcaNetworkVariable nv)
        {
            if (!nv.Name.StartsWith("nvoLog"))
                return null;
            LcaAppDevice device = nv.Device;
            XElement log = device.X.Element("Log");
            if (log == null)
                return null;
            lock (Locker)
            {
                List<string> records = Records(device, log);
                switch (nv.Name)
                {
                    case "nvoLogEntries":
                        return records.Count.ToString(CultureInfo.InvariantCulture);
                    case "nvoLogDays":
                        return (Size * long.Parse(CpValue(device.Interface.LonMarkObjects["Meter"].ConfigProperties["UCPTDemSubintLen"])) / 86400).ToString(CultureInfo.InvariantCulture);
                    case "nvoLogOverflwCnt":
                        return (string)log.Attribute("Overflow");
                    case "nvoLogNewestTime":
                        return NewestTime(records);
                    default:
                        return null;
                }
            }
        }

        /// <summary>Acts on a value written to a log input of the meter.</summary>
        internal static void Written(LcaNetworkVariable nv, string sValue)
        {
            if (nv.Name != "nviRequestSample" && nv.Name != "nviLogReset")
                return;
            LcaAppDevice device = nv.Device;
            XElement log = device.X.Element("Log");
            if (log == null)
                return;
            if (nv.Name == "nviLogReset")
            {
                if (Meter.SwitchOn(sValue))
                {
                    lock (Locker)
                    {
                        Records(device, log);
                        log.Value = "";
                        log.SetAttributeValue("Overflow", 0);
                    }
                }
                return;
            }

            int iStart = int.Parse(sValue, CultureInfo.InvariantCulture);
            int iCount = int.Parse(Meter.Output(device, "nviLogRequestLen"), CultureInfo.InvariantCulture);
            if (iCount < 1 || iCount > 125 || iStart < FirstRegister || iStart + iCount - 1 >= FirstRegister + Size)
                return;
            List<string> packets = new List<string>();
            int iAnswer;
            lock (Locker)
            {
                List<string> records = Records(device, log);
                for (int k = 0; 2 * k < iCount; k++)
                {
                    string[] record1 = Register(records, iStart + 2 * k);
                    string[] record2 = 2 * k + 1 < iCount ? Register(records, iStart + 2 * k + 1) : null;
                    string sDiff = record2 == null ? "65535" : record2[0] == "0" ? "0" : (long.Parse(record1[0]) - long.Parse(record2[0])).ToString(CultureInfo.InvariantCulture);
                    record2 = record2 ?? new[] { "0", "0", "0", "0" };
                    packets.Add(string.Join(",", record1[1], record1[2], record1[3], record1[0], record2[1], record2[2], record2[3], sDiff, (k + 1).ToString(CultureInfo.InvariantCulture)));
                }
                // A new request ends the answer to the one before.
                iAnswer = ++iAnswers;
                Answers[log] = iAnswer;
            }

            LcaNetworkVariable nvData = device.Interface.NetworkVariables["nvoLoggedData"];
            int iMinSendTime = (int)(1000 * double.Parse(CpValue(nvData.ConfigProperties["SCPTminSendTime"]), CultureInfo.InvariantCulture));
            Thread answer = new Thread(() =>
            {
                for (int i = 0; i < packets.Count; i++)
                {
                    if (i > 0)
                        Thread.Sleep(iMinSendTime);
                    lock (Locker)
                    {
                        if (Answers[log] != iAnswer)
                            return;
                        nvData.Set("Value", packets[i]);
                    }
                    LcaMonitorSet.Update(nvData, packets[i]);
                }
            });
            answer.IsBackground = true;
            answer.Start();
        }

        // The log's records, oldest first, after the meter has taken the records due.
        static List<string> Records(LcaAppDevice device, XElement log)
        {
            List<string> records = log.Value.Split('\n').Select(s => s.Trim()).Where(s => s.Length > 0).ToList();
            string[] config = FieldSeparators.Split(CpValue(device.Interface.LonMarkObjects["Meter"].ConfigProperties["UCPTlogConfig"]).Trim());
            bool bLogging = config[7] == "1";
            bool bSingleShot = config[6] == "1";
            string sPoints = string.Join(" ", config, 8, 3);
            if ((string)log.Attribute("Points") != sPoints)
            {
                records.Clear();
                log.Value = "";
                log.SetAttributeValue("Overflow", 0);
                log.SetAttributeValue("Points", sPoints);
            }
            long now = (long)(Meter.Now(device) - Millennium).TotalSeconds;
            long last = long.Parse((string)log.Attribute("Time"), CultureInfo.InvariantCulture);
            long interval = long.Parse(CpValue(device.Interface.LonMarkObjects["Meter"].ConfigProperties["UCPTDemSubintLen"]), CultureInfo.InvariantCulture);
            bool bWasLogging = (string)log.Attribute("Logging") == "1";
            log.SetAttributeValue("Time", now);
            log.SetAttributeValue("Logging", bLogging ? 1 : 0);
            // Logging switched on starts from now; no record is taken for the time it was off.
            if (!bLogging || !bWasLogging || interval <= 0 || last >= now)
                return records;

            long first = (last / interval + 1) * interval;
            long due = first > now ? 0 : (now - first) / interval + 1;
            if (due == 0)
                return records;
            long taken = bSingleShot ? Math.Min(due, Math.Max(0, Size - records.Count)) : Math.Min(due, Size);
            long lost = bSingleShot ? due - taken : Math.Max(0, records.Count + due - Size);
            long start = bSingleShot ? first : first + (due - taken) * interval;
            for (long k = 0; k < taken; k++)
                records.Add(Record(device, config, start + k * interval));
            if (records.Count > Size)
                records.RemoveRange(0, records.Count - Size);
            log.Value = "\n" + string.Join("\n", records) + "\n";
            log.SetAttributeValue("Overflow", long.Parse((string)log.Attribute("Overflow"), CultureInfo.InvariantCulture) + lost);
            if (taken > 0)
            {
                LcaNetworkVariable nvNewest = device.Interface.NetworkVariables["nvoLogNewestTime"];
                string sNewest = NewestTime(records);
                ThreadPool.QueueUserWorkItem(state => LcaMonitorSet.Update(nvNewest, sNewest));
            }
            return records;
        }

        static string Record(LcaAppDevice device, string[] config, long time)
        {
            string sRecord = time.ToString(CultureInfo.InvariantCulture);
            for (int i = 8; i < 11; i++)
            {
                int iPoint = int.Parse(config[i], CultureInfo.InvariantCulture);
                string sName;
                double value = Points.TryGetValue(iPoint, out sName) ? double.Parse(Meter.Output(device, sName), CultureInfo.InvariantCulture) : 0;
                sRecord += " " + (iPoint > 52 ? ((float)value).ToString(CultureInfo.InvariantCulture) : Math.Round(value).ToString(CultureInfo.InvariantCulture));
            }
            return sRecord;
        }

        // The record at a register: time and three values.
        static string[] Register(List<string> records, int iRegister)
        {
            int i = records.Count - 1 - (iRegister - FirstRegister);
            return i >= 0 ? records[i].Split(' ') : new[] { "0", "0", "0", "0" };
        }

        static string NewestTime(List<string> records)
        {
            long newest = records.Count > 0 ? long.Parse(records[records.Count - 1].Split(' ')[0], CultureInfo.InvariantCulture) : 0;
            return Millennium.AddSeconds(newest).ToString(TimeFormat, CultureInfo.InvariantCulture);
        }

        // The value the meter holds: the one last written to the device, else the database's.
        static string CpValue(LcaConfigProperty cp)
        {
            return cp.Get("Device") ?? cp.Get("Value", "0");
        }
    }
}
