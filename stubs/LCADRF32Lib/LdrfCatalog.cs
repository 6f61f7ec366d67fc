// Stand-in for LCADRF32Lib, the LonWorks resource file catalog library. The catalog is LDRF.CAT in
// the folder given to OpenCatalog, a plain text file with one catalogued folder a line. After the
// folder come, each behind a '|', the type files that the last refresh found in it, as
// "<file name>=<program id>":
//     /srv/lonworks/oldtypes\|E50 Specific.typ=8000ED15000A0400
// A type file (*.typ) is a text file that names the program id of its resource set on a line
// "ProgramId=8000ED15000A0401". CatalogRefresh reads the folders again and writes the file back;
// CatalogAddDir and CatalogRmvDir add and remove a folder line at once, and the added folder's type
// files are catalogued by the next refresh. A search of scope 5 finds the first catalogued type file
// whose program id matches in all but the model number (the last two digits) and gives back the
// folder text + '\' + the file name. Return codes are those of CATRETURNCODE: 0 none, 1 bad
// parameter, 4 not found, 15 duplicate.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace LCADRF32Lib
{
    public interface LdrfCatalog
    {
        void OpenCatalog(string sCatalogDirectory, int iMode, out int hCatalog);
        void CatalogRefresh(int hCatalog);
        int SearchCatalog(int hCatalog, string sProgramId, int iScope, int iPrimaryKey, int iSecondaryKey, out string sFileName, out int iCount, out int iActual);
        void CloseCatalog(int hCatalog);
    }

    public class LdrfCatalogClass : LdrfCatalog
    {
        const int ErrNone = 0, ErrParam = 1, ErrNotFound = 4, ErrDuplicate = 15;
        const int ScopeProgramIdNoModel = 5;

        static readonly Dictionary<int, string> Catalogs = new Dictionary<int, string>();
        static int iLastHandle;

        // The mode is not used by the stand-in: every open catalog can be read and changed.
        public void OpenCatalog(string sCatalogDirectory, int iMode, out int hCatalog)
        {
            string sCatalog = Path.Combine(sCatalogDirectory, "LDRF.CAT");
            if (!File.Exists(sCatalog))
                throw new FileNotFoundException("No resource file catalog", sCatalog);
            hCatalog = ++iLastHandle;
            Catalogs[hCatalog] = sCatalog;
        }

        public void CatalogRefresh(int hCatalog)
        {
            List<string> lines = new List<string>();
            foreach (string sLine in Lines(hCatalog))
            {
                string sFolder = sLine.Split('|')[0];
                string sTypes = "";
                if (Directory.Exists(sFolder))
                {
                    foreach (string sFile in Directory.GetFiles(sFolder).Where(s => s.EndsWith(".typ", StringComparison.OrdinalIgnoreCase)).OrderBy(s => s, StringComparer.OrdinalIgnoreCase))
                    {
                        string sId = File.ReadAllLines(sFile).Select(s => s.Trim()).FirstOrDefault(s => s.StartsWith("ProgramId=", StringComparison.OrdinalIgnoreCase));
                        if (sId != null)
                            sTypes += "|" + Path.GetFileName(sFile) + "=" + sId.Substring("ProgramId=".Length).Trim();
                    }
                }
                lines.Add(sFolder + sTypes);
            }
            File.WriteAllLines(Catalogs[hCatalog], lines);
        }

        public int SearchCatalog(int hCatalog, string sProgramId, int iScope, int iPrimaryKey, int iSecondaryKey, out string sFileName, out int iCount, out int iActual)
        {
            sFileName = null;
            iCount = iActual = 0;
            if (iScope != ScopeProgramIdNoModel || sProgramId == null || sProgramId.Length != 16)
                return ErrParam;
            List<string> found = new List<string>();
            foreach (string[] parts in Lines(hCatalog).Select(s => s.Split('|')))
            {
                foreach (string sType in parts.Skip(1))
                {
                    string sId = sType.Substring(sType.LastIndexOf('=') + 1);
                    if (sId.Length == 16 && string.Compare(sId, 0, sProgramId, 0, 14, StringComparison.OrdinalIgnoreCase) == 0)
                        found.Add(parts[0].TrimEnd('\\', '/') + "\\" + sType.Remove(sType.LastIndexOf('=')));
                }
            }
            if (found.Count == 0)
                return ErrNotFound;
            sFileName = found[0];
            iCount = found.Count;
            iActual = sFileName.Length;
            return ErrNone;
        }

        public int CatalogRmvDir(int hCatalog, string sDirectory)
        {
            List<string> lines = Lines(hCatalog);
            int iIndex = lines.FindIndex(s => SameFolder(s.Split('|')[0], sDirectory));
            if (iIndex < 0)
                return ErrNotFound;
            lines.RemoveAt(iIndex);
            File.WriteAllLines(Catalogs[hCatalog], lines);
            return ErrNone;
        }

        public int CatalogAddDir(int hCatalog, string sDirectory)
        {
            List<string> lines = Lines(hCatalog);
            if (lines.Any(s => SameFolder(s.Split('|')[0], sDirectory)))
                return ErrDuplicate;
            if (!Directory.Exists(sDirectory))
                return ErrNotFound;
            lines.Add(sDirectory);
            File.WriteAllLines(Catalogs[hCatalog], lines);
            return ErrNone;
        }

        public void CloseCatalog(int hCatalog)
        {
            Catalogs.Remove(hCatalog);
        }

        static List<string> Lines(int hCatalog)
        {
            return File.ReadAllLines(Catalogs[hCatalog]).Select(s => s.Trim()).Where(s => s != "").ToList();
        }

        // Folder names are compared as Windows does: in any letter case, with or without the
        // closing separator, '/' and '\' alike.
        static bool SameFolder(string sA, string sB)
        {
            return string.Equals(sA.Replace('/', '\\').TrimEnd('\\'), sB.Replace('/', '\\').TrimEnd('\\'), StringComparison.OrdinalIgnoreCase);
        }
    }
}
