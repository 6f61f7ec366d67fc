// Stand-in for LCADRF32Lib, the LonWorks resource file catalog library (declarations only so far).
using System;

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
        public void OpenCatalog(string sCatalogDirectory, int iMode, out int hCatalog) { throw new NotImplementedException(); }
        public void CatalogRefresh(int hCatalog) { throw new NotImplementedException(); }
        public int SearchCatalog(int hCatalog, string sProgramId, int iScope, int iPrimaryKey, int iSecondaryKey, out string sFileName, out int iCount, out int iActual) { throw new NotImplementedException(); }
        public int CatalogRmvDir(int hCatalog, string sDirectory) { throw new NotImplementedException(); }
        public int CatalogAddDir(int hCatalog, string sDirectory) { throw new NotImplementedException(); }
        public void CloseCatalog(int hCatalog) { throw new NotImplementedException(); }
    }
}
