/*
 * Holds downloaded log data and writes it to text or CSV files. LogRecord stores two records per
 * entry; the second record's time is kept as a 16-bit offset back from the first, and both times
 * are counted in seconds from the start of 2000. LogSettings is a plain carrier for the user's
 * file choices. LogFile wraps a StreamWriter: the constructors and StartAgain open it, the Add
 * methods write values with a trailing comma in CSV mode, and Write or WriteAndClose flush. While
 * the stream is not open, the write methods do nothing.
 */
using System;
using System.IO;

namespace PELRARO.E50LON
{
    /// <summary>
    /// Point values are typed as object, so any boxed value can be stored; only the time fields are
    /// interpreted by this class.
    /// </summary>
    public class LogRecord
    {
        public object Record1Pt1;
        public object Record1Pt2;
        public object Record1Pt3;
        public int Record1Time;
        public object Record2Pt1;
        public object Record2Pt2;
        public object Record2Pt3;
        public UInt16 Record2TimeDiff;

        public int Record2Time
        {
            // Record2TimeDiff is widened to int before the subtraction; with Record1Time 1000 and
            // a diff of 900 the result is 100, and a diff larger than Record1Time gives a negative
            // time.
            get { return (this.Record1Time - this.Record2TimeDiff); }
        }
        public DateTime Record1_DateTime
        {
            get
            {
                return GetDateTimeFromMilleniumSeconds(Record1Time);
            }
        }
        public DateTime Record2_DateTime
        {
            get
            {
                return GetDateTimeFromMilleniumSeconds(this.Record1Time - this.Record2TimeDiff);
            }
        }

        /// <summary>
        /// Treats the value as seconds after midnight at the start of 2000 and returns a DateTime
        /// of unspecified kind, so no time-zone conversion is applied; 86400 gives exactly one day
        /// after that point, and a negative value gives a time before it.
        /// </summary>
        public static DateTime GetDateTimeFromMilleniumSeconds(Int32 seconds)
        {
            TimeSpan ts = new TimeSpan(0, 0, 0, seconds);
            DateTime milleniumDT = new DateTime(2000, 1, 1, 0, 0, 0);
            return milleniumDT.Add(ts);
        }
    }


    public class LogSettings
    {
        public bool bNewFile;
        public String NewFileName;
        /// <summary>
        /// Ends in a backslash because LogFile joins the folder and the subject directly, with no
        /// separator.
        /// </summary>
        public String NewFolderPath = @"c:\Pelraro E50 Log Downloads\";
        public String ExistingFileNameAndPath;
        public int lastRegToGet;
        public bool bAppendDate;
        public DateTime DTLastExisting;
    }

    class LogFile
    {
        private String m_FilePath;
        private System.IO.StreamWriter strWriter;
        private bool bCSV;
        /// <summary>
        /// Gates every write: while this is false, the Add and NewLine methods write nothing, and
        /// Write and WriteAndClose return false without touching strWriter.
        /// </summary>
        private bool bStreamOpen;

        public bool IsOpen
        {
            get { return (bStreamOpen); }
        }

        /// <summary>
        /// With bAppend true, new output goes after any existing content; a failure to open the
        /// file is caught and shows only as IsOpen being false, so callers must check IsOpen.
        /// </summary>
        public LogFile(String FilePath, bool bAppend, bool IsCSV)
        {
            try
            {
                this.bCSV = IsCSV;
                this.strWriter = new System.IO.StreamWriter(FilePath, bAppend);
                this.m_FilePath = FilePath;
                this.bStreamOpen = true;
            }
            catch
            {
                this.bStreamOpen = false;
            }
        }

        /// <summary>
        /// Names the file "&lt;folder&gt;&lt;subject&gt; Y-M-D H.M.S" with a .csv or .txt
        /// extension; the numbers are not zero-padded, so a time of 9:05:03 becomes "9.5.3", and
        /// any existing file of that name is overwritten.
        /// </summary>
        public LogFile(String Subject, String FolderPath, bool IsCSV)
        {


            System.DateTime now = System.DateTime.Now;

            this.bCSV = IsCSV;

            String FilePath;
            if (bCSV == true)
            {
                FilePath = String.Format("{0}{1} {2}-{3}-{4} {5}.{6}.{7}.csv", FolderPath, Subject, now.Year, now.Month, now.Day, now.Hour, now.Minute, now.Second);
            }
            else
            {
                FilePath = String.Format("{0}{1} {2}-{3}-{4} {5}.{6}.{7}.txt", FolderPath, Subject, now.Year, now.Month, now.Day, now.Hour, now.Minute, now.Second);
            }
            try
            {
                strWriter = new System.IO.StreamWriter(FilePath, false);
                m_FilePath = FilePath;
                bStreamOpen = true;
            }
            catch
            {
                bStreamOpen = false;
            }

        }

        public void NewLine()
        {
            if (this.bStreamOpen == true)
            {
                this.strWriter.WriteLine("");
            }
        }
        public void NewLine(int numLines)
        {
            if (this.bStreamOpen == true)
            {
                for (int i = 0; i < numLines; i++)
                {
                    this.strWriter.WriteLine("");
                }
            }
        }

        /// <summary>
        /// In CSV mode each call becomes one cell by appending a comma, so a row of three values
        /// ends as "a,b,c,"; the text is not quoted, so a comma inside input splits it into two
        /// cells.
        /// </summary>
        public void AddString(String input)
        {
            if (this.bStreamOpen == true)
            {
                if (this.bCSV == true)
                {
                    input=MakeCell(input);
                }
                this.strWriter.Write(input);
            }
        }

        /// <summary>
        /// Writes the text unchanged even in CSV mode and adds no cell separator.
        /// </summary>
        public void AppendString(String input)
        {
            if (this.bStreamOpen == true)
            {
                this.strWriter.Write(input);
            }
        }

        /// <summary>
        /// Flushes buffered text to the file without closing it; returns false if the stream isn't
        /// open or if the flush throws.
        /// </summary>
        public bool Write()
        {
            if (bStreamOpen == true)
            {
                try
                {
                    this.strWriter.Flush();
                    return true;
                }
                catch
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        private String MakeCell(String content)
        {
            return content + ",";
        }

        /// <summary>
        /// The previous stream is closed before the new one opens; if the new one can't be opened,
        /// IsOpen is false. The new file always overwrites any existing file of the same name.
        /// </summary>
        public bool StartAgain(String Subject, String FolderPath, bool IsCSV)
        {
            try
            {
                this.bCSV = IsCSV;
                System.DateTime now = System.DateTime.Now;

                String FilePath;
                if (bCSV == true)
                {
                 FilePath = String.Format("{0}{1} {2}-{3}-{4} {5}.{6}.{7}.csv", FolderPath, Subject, now.Year, now.Month, now.Day, now.Hour, now.Minute, now.Second);
                }
                else
                {
                    FilePath = String.Format("{0}{1} {2}-{3}-{4} {5}.{6}.{7}.txt", FolderPath, Subject, now.Year, now.Month, now.Day, now.Hour, now.Minute, now.Second);
                }
                
                if (this.bStreamOpen == true)
                {
                    this.strWriter.Close();
                    this.bStreamOpen = false;
                }

                this.strWriter = new System.IO.StreamWriter(FilePath);
                this.m_FilePath = FilePath;
                this.bStreamOpen = true;

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Unlike the other overload, bCSV is updated only after the new file opens, so on failure
        /// the mode stays as it was; an existing file at filepath is overwritten.
        /// </summary>
        public bool StartAgain(String filepath,  bool IsCSV)
        {
            try
            {
                if (this.bStreamOpen == true)
                {
                    this.strWriter.Close();
                    this.bStreamOpen = false;
                }
                this.strWriter = new System.IO.StreamWriter(filepath);
                this.m_FilePath = filepath;
                this.bStreamOpen = true;
                this.bCSV = IsCSV;
                return true;
            }
            catch
            {
                return false;
            }
        }

        public void AddNumber(float number)
        {
            if (this.bStreamOpen == true)
            {
                string str;
                // NaN is written as "NaN" and positive infinity as "-----"; negative infinity
                // falls through to String.Format, which, like every other value here, uses the
                // current culture's number format.
                if (float.IsNaN(number))
                {
                    str = "NaN";
                }
                else if (float.IsPositiveInfinity(number))
                {
                    str = "-----";
                }
                else
                {
                    str = String.Format("{0}", number);
                }
                
                if (this.bCSV == true)
                {
                    str = MakeCell(str);
                }
                this.strWriter.Write(str);
            }
        }

        /// <summary>
        /// Applies the same rules as the float overload to a double value.
        /// </summary>
        public void AddNumber(double number)
        {
            if (this.bStreamOpen == true)
            {
                string str;
                if (double.IsNaN(number))
                {
                    str = "NaN";
                }
                else if (double.IsPositiveInfinity(number))
                {
                    str = "-----";
                }
                else
                {
                    str = String.Format("{0}", number);
                }

                if (this.bCSV == true)
                {
                    str = MakeCell(str);
                }

                this.strWriter.Write(str);
            }
        }

        public void AddNumber(int number)
        {
            if (this.bStreamOpen == true)
            {
                string str = String.Format("{0}", number);
                if (this.bCSV == true)
                {
                    str = MakeCell(str);
                }
                this.strWriter.Write(str);
            }
        }

        /// <summary>
        /// Writes DateTime.Now in the current culture's default format, followed by a comma in CSV
        /// mode.
        /// </summary>
        public void AddCurrentTime()
        {
            if (this.bStreamOpen == true)
            {
                if (this.bCSV == true)
                {
                    this.strWriter.Write(System.DateTime.Now + ",");
                }
                else
                {
                    this.strWriter.Write(System.DateTime.Now);
                }
            }
        }

        public void Close()
        {
            if (this.bStreamOpen == true)
            {
                this.strWriter.Close();
            }
        }

        /// <summary>
        /// Returns true only if both the flush and the close succeed; a closed-state stream or an
        /// exception returns false.
        /// </summary>
        public bool WriteAndClose()
        {
            if (bStreamOpen == true)
            {
                try
                {
                    this.strWriter.Flush();
                    this.strWriter.Close();
                    return true;
                }
                catch
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Builds the same timestamped name as the second constructor and the first StartAgain
        /// without opening or creating anything, so a caller can learn the name before writing.
        /// </summary>
        public static string CreateUniqueFilename(string Subject, string Folderpath, bool IsCSV)
        {
            System.DateTime now = System.DateTime.Now;
            String FilePath;

            if (IsCSV == true)
            {
                FilePath = String.Format("{0}{1} {2}-{3}-{4} {5}.{6}.{7}.csv", Folderpath, Subject, now.Year, now.Month, now.Day, now.Hour, now.Minute, now.Second);
            }
            else
            {
                FilePath = String.Format("{0}{1} {2}-{3}-{4} {5}.{6}.{7}.txt", Folderpath, Subject, now.Year, now.Month, now.Day, now.Hour, now.Minute, now.Second);
            }
            return FilePath;
        }
    }
}
