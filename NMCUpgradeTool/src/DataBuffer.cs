using System.Collections;
using SearchAPI;

namespace NMCUpgradeTool
{
    /// <summary>
    /// Shared between the main window, SearchDialog and SearchImpl: the IP of each grid row, in row
    /// order, and the one SearchData of the dialog and the search.
    /// </summary>
    public static class DataBuffer
    {
        public static ArrayList deviceKeys = new ArrayList();

        private static SearchData searchData = new SearchData();

        public static SearchData getSearchData()
        {
            return searchData;
        }

        public static void saveSearchData(SearchData sdata)
        {
            searchData = sdata;
        }
    }
}
